/*
 * Sets the complete final beneficiary type to NaturalPerson, the enum's first member, so 0.
 */
namespace FinalBeneficiaryLoader.Models.FinalBeneficiaries
{
    public static class FinalBeneficiaryType
    {
        public const int CompleteFinalBeneficiary = (int)FinalBeneficiaryTypeEnum.NaturalPerson;
    }
}
