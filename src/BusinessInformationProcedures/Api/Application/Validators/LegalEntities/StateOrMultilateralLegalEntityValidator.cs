/*
 * Requires a StateOrMultilateralLegalEntity to have a non-blank folio number, enrollment date,
 * direction, principal activity and jurisdiction.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.LegalEntities
{
    public class StateOrMultilateralLegalEntityValidator : AbstractValidator<StateOrMultilateralLegalEntity>
    {
        public StateOrMultilateralLegalEntityValidator()
        {
            // Whitespace-only values fail too, since NotEmpty treats a string of spaces as empty:
            // a FolioNumber of "  " gives "The FolioNumber is empty".
            RuleFor(p => p.FolioNumber)
                .NotNullOrEmpty(nameof(StateOrMultilateralLegalEntity.FolioNumber));

            RuleFor(p => p.EnrollmentDate)
                .NotNullOrEmpty(nameof(StateOrMultilateralLegalEntity.EnrollmentDate));

            RuleFor(p => p.Direction)
                .NotNullOrEmpty(nameof(StateOrMultilateralLegalEntity.Direction));

            RuleFor(p => p.PrincipalActivity)
                .NotNullOrEmpty(nameof(StateOrMultilateralLegalEntity.PrincipalActivity));

            RuleFor(p => p.Jurisdiction)
                .NotNullOrEmpty(nameof(StateOrMultilateralLegalEntity.Jurisdiction));
        }
    }
}
