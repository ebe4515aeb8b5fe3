/*
 * Requires a SimpleFinalBeneficiary to have a non-blank EntityCompleteName, Direction, Country and
 * LegalRepresentantCompleteName; unlike CompleteFinalBeneficiary, it needs no Cedula, birth date
 * or nationality.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.FinalBeneficiaries
{
    public class SimpleFinalBeneficiaryValidator : AbstractValidator<SimpleFinalBeneficiary>
    {
        public SimpleFinalBeneficiaryValidator()
        {
            // nameof supplies the property name for the messages, so renaming a property updates
            // them.
            RuleFor(fb => fb.EntityCompleteName)
            .NotNullOrEmpty(nameof(SimpleFinalBeneficiary.EntityCompleteName));

            RuleFor(fb => fb.Direction)
            .NotNullOrEmpty(nameof(SimpleFinalBeneficiary.Direction));

            RuleFor(fb => fb.Country)
            .NotNullOrEmpty(nameof(SimpleFinalBeneficiary.Country));

            RuleFor(fb => fb.LegalRepresentantCompleteName)
            .NotNullOrEmpty(nameof(SimpleFinalBeneficiary.LegalRepresentantCompleteName));

        }
    }
}
