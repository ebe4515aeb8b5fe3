/*
 * Holds the contact fields shared by beneficiary kinds, plus an integer type code that each
 * subclass sets.
 */
namespace FinalBeneficiaryLoader.Models.FinalBeneficiaries
{
    public abstract class BaseFinalBeneficiary
    {
        public string Email { get; set; }
        public string Phone { get; set; }
        public int FinalBeneficiaryType { get; set; }
    }
}
