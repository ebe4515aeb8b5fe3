/*
 * Legal entity record whose beneficiaries are natural persons with full identity data; the
 * constructor sets the Local type code and starts an empty beneficiary list.
 */
using System.Collections.Generic;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;

namespace FinalBeneficiaryLoader.Models.LegalEntities
{
    public class NotCarryOutOperationsInPanamaLegalEntity : BaseLegalEntity
    {
        public string FolioNumber { get; set; }
        /// <summary>
        /// The enrollment date is stored as raw text, with no parsing or format check here.
        /// </summary>
        public string EnrollmentDate { get; set; }
        public string Direction { get; set; }
        public string PrincipalActivity { get; set; }
        public string Jurisdiction { get; set; }
        public string SocietyType { get; set; }

        public List<CompleteFinalBeneficiary> FinalBeneficiaries { get; set; }
        public NotCarryOutOperationsInPanamaLegalEntity()
        {
            // The entity gets the Local code, not a value named after this class.
            LegalEntityType = (int)LegalEntityTypeEnum.Local;
            FinalBeneficiaries = new List<CompleteFinalBeneficiary>();
        }
    }
}
