/*
 * Requires a CompleteFinalBeneficiary to have a non-blank Name, Cedula, BirthDate, Nationality and
 * Direction, each failing with messages that name the property.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.FinalBeneficiaries
{
    public class CompleteFinalBeneficiaryValidator : AbstractValidator<CompleteFinalBeneficiary>
    {
        public CompleteFinalBeneficiaryValidator()
        {
            RuleFor(fb => fb.Name)
            .NotNullOrEmpty(nameof(CompleteFinalBeneficiary.Name));

            RuleFor(fb => fb.Cedula)
            .NotNullOrEmpty(nameof(CompleteFinalBeneficiary.Cedula));

            // BirthDate is a string rule, so only its presence is checked; any non-blank text
            // passes, not just a valid date.
            RuleFor(fb => fb.BirthDate)
            .NotNullOrEmpty(nameof(CompleteFinalBeneficiary.BirthDate));

            RuleFor(fb => fb.Nationality)
            .NotNullOrEmpty(nameof(CompleteFinalBeneficiary.Nationality));

            RuleFor(fb => fb.Direction)
            .NotNullOrEmpty(nameof(CompleteFinalBeneficiary.Direction));
        }
    }
}
