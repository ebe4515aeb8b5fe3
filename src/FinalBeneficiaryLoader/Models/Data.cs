/*
 * Four string fields (text, password, access token, error), each initialised to an empty string
 * instead of null.
 */
namespace FinalBeneficiaryLoader.Models
{
    public class Data
    {
        public string Text { get; set; } = "";
        public string Password { get; set; } = "";
        public string AccessToken { get; set; } = "";
        public string Error { get; set; } = "";
    }
}
