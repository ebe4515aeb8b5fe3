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
    public class NotCarryOutOperationsInPanamaLegalEntityoValidator : AbstractValidator<NotCarryOutOperationsInPanamaLegalEntity>
    {
        public NotCarryOutOperationsInPanamaLegalEntityoValidator()
        {
            // Name and LegalEntityType are not checked by this validator; BaseLegalEntityValidator
            // holds those rules.
            RuleFor(p => p.FolioNumber)
                .NotNullOrEmpty(nameof(p.FolioNumber));

            RuleFor(p => p.EnrollmentDate)
                .NotNullOrEmpty(nameof(p.EnrollmentDate));

            RuleFor(p => p.Direction)
                .NotNullOrEmpty(nameof(p.Direction));

            RuleFor(p => p.PrincipalActivity)
                .NotNullOrEmpty(nameof(p.PrincipalActivity));

            RuleFor(p => p.Jurisdiction)
                .NotNullOrEmpty(nameof(p.Jurisdiction));
        }
    }
}
