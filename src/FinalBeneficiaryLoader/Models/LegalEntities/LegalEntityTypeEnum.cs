/*
 * Reuses three LegalEntityType codes: Local is 0, ListedOnStockExchange 2, StateOrMultilateral 3.
 * Codes 1, 4 and 5 have no member here.
 */
namespace FinalBeneficiaryLoader.Models.LegalEntities
{
    public enum LegalEntityTypeEnum
    {
        Local = LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity,
        ListedOnStockExchange = LegalEntityType.PublicListedLegalEntity,
        StateOrMultilateral = LegalEntityType.MultilateralLegalEntity
    }
}
