/*
 * Beneficiary record for a public holding company, holding entity name, address, country and legal
 * representative name as strings.
 */
namespace FinalBeneficiaryLoader.Models.FinalBeneficiaries
{
    public class SimpleFinalBeneficiary : BaseFinalBeneficiary
    {

        public string EntityCompleteName { get; set; }
        public string Direction { get; set; }
        public string Country { get; set; }
        public string LegalRepresentantCompleteName { get; set; }
       public SimpleFinalBeneficiary()
        {
            // The constructor sets the public holding company type code, which stays settable
            // afterward.
            FinalBeneficiaryType = (int)FinalBeneficiaryTypeEnum.PublicHoldingCompany;
        }

    }
}
