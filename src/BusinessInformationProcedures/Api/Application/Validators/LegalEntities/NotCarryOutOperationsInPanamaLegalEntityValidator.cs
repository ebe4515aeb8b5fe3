/*
 * Requires a NotCarryOutOperationsInPanamaLegalEntity to have a non-blank folio number, enrollment
 * date, direction, principal activity and jurisdiction, the same set as the entities that do
 * operate in Panama.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.LegalEntities
{
    public class NotCarryOutOperationsInPanamaLegalEntityValidator : AbstractValidator<NotCarryOutOperationsInPanamaLegalEntity>
    {
        public NotCarryOutOperationsInPanamaLegalEntityValidator()
        {
            // Name and LegalEntityType are not checked by this validator; BaseLegalEntityValidator
            // holds those rules.
            RuleFor(p => p.FolioNumber)
                .NotNullOrEmpty(nameof(NotCarryOutOperationsInPanamaLegalEntity.FolioNumber));

            RuleFor(p => p.EnrollmentDate)
                .NotNullOrEmpty(nameof(NotCarryOutOperationsInPanamaLegalEntity.EnrollmentDate));

            RuleFor(p => p.Direction)
                .NotNullOrEmpty(nameof(NotCarryOutOperationsInPanamaLegalEntity.Direction));

            RuleFor(p => p.PrincipalActivity)
                .NotNullOrEmpty(nameof(NotCarryOutOperationsInPanamaLegalEntity.PrincipalActivity));

            RuleFor(p => p.Jurisdiction)
                .NotNullOrEmpty(nameof(NotCarryOutOperationsInPanamaLegalEntity.Jurisdiction));
        }
    }
}
