/*
 * Legal entity record for state or multilateral bodies, with folio, enrollment date, address,
 * activity and jurisdiction fields and a list of simple beneficiaries.
 */
using System.Collections.Generic;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;

namespace FinalBeneficiaryLoader.Models.LegalEntities
{
    public class StateOrMultilateralLegalEntity : BaseLegalEntity
    {
        public string FolioNumber { get; set; }
        public string EnrollmentDate { get; set; }
        public string Direction { get; set; }
        public string PrincipalActivity { get; set; }
        public string Jurisdiction { get; set; }
        public List<SimpleFinalBeneficiary> FinalBeneficiaries { get; set; }

        public StateOrMultilateralLegalEntity()
        {
            LegalEntityType = (int)LegalEntityTypeEnum.StateOrMultilateral;
            // Starts as an empty list so beneficiaries can be added at once; the setter still
            // allows replacing it, even with null.
            FinalBeneficiaries = new List<SimpleFinalBeneficiary>();
        }
    }
}
