/*
 * Legal entity models: a base with a name and an int type code, and concrete kinds whose
 * constructors set that code and start with an empty beneficiary list. The carry-out and mixed
 * kinds share the same folio, enrollment, direction, activity, jurisdiction and society fields and
 * hold complete beneficiaries. The state-owned kind has only a constitution date and holds simple
 * beneficiaries.
 */
using System.Collections.Generic;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;

namespace FinalBeneficiaryLoader.Models.LegalEntities
{
    // Legal Entities
    public abstract class BaseLegalEntity
    {
        // REQUIRED
        public string Name { get; set; }
        /// <summary>
        /// PdfService switches on this code before casting, so it must match the runtime class or
        /// the cast there throws.
        /// </summary>
        public int LegalEntityType { get; set; }
    }

    public class CarryOutOperationsInPanamaLegalEntity : BaseLegalEntity
    {
        // ADDITIONAL
        public string FolioNumber { get; set; }
        public string EnrollmentDate { get; set; }
        public string Direction { get; set; }
        public string PrincipalActivity { get; set; }
        public string Jurisdiction { get; set; }
        public string SocietyType { get; set; }
        public List<CompleteFinalBeneficiary> FinalBeneficiaries { get; set; }
        /// <summary>
        /// Setting the code in the constructor keeps it in step with the class, and the initial
        /// empty list keeps FinalBeneficiaries non-null unless it is reassigned.
        /// </summary>
        public CarryOutOperationsInPanamaLegalEntity()
        {
            LegalEntityType = Models.LegalEntities.LegalEntityType.CarryOutOperationsInPanamaLegalEntity;
            FinalBeneficiaries = new List<CompleteFinalBeneficiary>();
        }
    }

    public class MixedOperationsLegalEntity : BaseLegalEntity
    {
        // ADDITIONAL
        public string FolioNumber { get; set; }
        public string EnrollmentDate { get; set; }
        public string Direction { get; set; }
        public string PrincipalActivity { get; set; }
        public string Jurisdiction { get; set; }
        public string SocietyType { get; set; }
        public List<CompleteFinalBeneficiary> FinalBeneficiaries { get; set; }
        public MixedOperationsLegalEntity()
        {
            LegalEntityType = Models.LegalEntities.LegalEntityType.MixedOperationsLegalEntity;
            FinalBeneficiaries = new List<CompleteFinalBeneficiary>();
        }
    }

    public class OwnedStateByLegalPersonLegalEntity : BaseLegalEntity
    {
        // ADDITIONAL
        public string ConstitutionDate { get; set; }
        public List<SimpleFinalBeneficiary> FinalBeneficiaries { get; set; }
        /// <summary>
        /// Gets the StateOwnedLegalEntity code; it has no FolioNumber, so the report shows "-" in
        /// its folio column.
        /// </summary>
        public OwnedStateByLegalPersonLegalEntity()
        {
            LegalEntityType = Models.LegalEntities.LegalEntityType.StateOwnedLegalEntity;
            FinalBeneficiaries = new List<SimpleFinalBeneficiary>();
        }
    }
}
