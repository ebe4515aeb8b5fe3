/*
 * Reply to creating a legal entity: a success flag and the new id.
 */
namespace FinalBeneficiaryLoader.Models
{
    public class CreateLegalEntityResponse
    {
        public bool Success { get; set; }
        public string LegalEntityId { get; set; }
    }
}
