/*
 * Natural-person beneficiary record with identity and address fields, all kept as strings, dates
 * included.
 */
namespace FinalBeneficiaryLoader.Models.FinalBeneficiaries
{
    public class CompleteFinalBeneficiary : BaseFinalBeneficiary
    {
        public string Name { get; set; }
        public string Cedula { get; set; }
        public string BirthDate { get; set; }
        public string Nationality { get; set; }
        public string Direction { get; set; }
        public string StatusAcquireDate { get; set; }

        public CompleteFinalBeneficiary()
        {
            // Casts the enum to int so the base integer type code marks a new record as a natural
            // person; an object initializer can still overwrite it.
            FinalBeneficiaryType = (int)FinalBeneficiaryTypeEnum.NaturalPerson;
        }
    }
}
