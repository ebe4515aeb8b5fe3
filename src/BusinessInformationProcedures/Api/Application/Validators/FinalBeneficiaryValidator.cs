/*
 * Requires every final beneficiary, whatever its kind, to carry a non-null FinalBeneficiaryType,
 * with a fixed message when it is null.
 */
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators
{
    public class FinalBeneficiaryValidator : AbstractValidator<BaseFinalBeneficiary>
    {
        public FinalBeneficiaryValidator()
        {
            RuleFor(fb => fb.FinalBeneficiaryType)
            .NotNull()
            .WithMessage("The FinalBeneficiaryType is null");
        }
    }
}
