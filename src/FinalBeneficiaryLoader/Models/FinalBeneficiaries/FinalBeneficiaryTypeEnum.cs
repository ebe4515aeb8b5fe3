/*
 * Final beneficiary kinds, numbered in order: NaturalPerson 0, PublicHoldingCompany 1.
 */
namespace FinalBeneficiaryLoader.Models.FinalBeneficiaries
{
    public enum FinalBeneficiaryTypeEnum
    {
        NaturalPerson,
        PublicHoldingCompany
    }
}
