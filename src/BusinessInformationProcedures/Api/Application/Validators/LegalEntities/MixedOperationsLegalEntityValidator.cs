/*
 * Requires a MixedOperationsLegalEntity to have the same five non-blank fields as
 * CarryOutOperationsInPanamaLegalEntityValidator: folio number, enrollment date, direction,
 * principal activity and jurisdiction.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.LegalEntities
{
    public class MixedOperationsLegalEntityValidator : AbstractValidator<MixedOperationsLegalEntity>
    {
        public MixedOperationsLegalEntityValidator()
        {
            // A null FolioNumber yields both "The FolioNumber is null" and "The FolioNumber is
            // empty", because NotEmpty also fails on null; an empty string yields only the second.
            RuleFor(p => p.FolioNumber)
                .NotNullOrEmpty(nameof(MixedOperationsLegalEntity.FolioNumber));

            RuleFor(p => p.EnrollmentDate)
                .NotNullOrEmpty(nameof(MixedOperationsLegalEntity.EnrollmentDate));

            RuleFor(p => p.Direction)
                .NotNullOrEmpty(nameof(MixedOperationsLegalEntity.Direction));

            RuleFor(p => p.PrincipalActivity)
                .NotNullOrEmpty(nameof(MixedOperationsLegalEntity.PrincipalActivity));

            RuleFor(p => p.Jurisdiction)
                .NotNullOrEmpty(nameof(MixedOperationsLegalEntity.Jurisdiction));
        }
    }
}
