/*
 * Integer codes 0 to 5 for the six legal entity kinds. The tests expect each parsed entity's
 * LegalEntityType to hold one of these, in the order of Workbook.CompanyTypes.
 */
namespace FinalBeneficiaryLoader.Models.LegalEntities
{
    public static class LegalEntityType
    {
        public const int NotCarryOutOperationsInPanamaLegalEntity = 0;
        public const int CarryOutOperationsInPanamaLegalEntity = 1;
        public const int PublicListedLegalEntity = 2;
        public const int MultilateralLegalEntity = 3;
        public const int StateOwnedLegalEntity = 4;
        public const int MixedOperationsLegalEntity = 5;
    }
}
