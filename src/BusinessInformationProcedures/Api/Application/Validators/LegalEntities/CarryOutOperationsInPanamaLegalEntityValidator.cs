/*
 * Lists the kind-specific fields a CarryOutOperationsInPanamaLegalEntity needs: folio number,
 * enrollment date, direction, principal activity and jurisdiction must each be non-null and
 * non-blank.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.LegalEntities
{
    public class CarryOutOperationsInPanamaLegalEntityValidator : AbstractValidator<CarryOutOperationsInPanamaLegalEntity>
    {
        public CarryOutOperationsInPanamaLegalEntityValidator()
        {
            RuleFor(p => p.FolioNumber)
                .NotNullOrEmpty(nameof(CarryOutOperationsInPanamaLegalEntity.FolioNumber));

            // NotNullOrEmpty only accepts string properties, so EnrollmentDate is text here and
            // any non-blank value passes; its format is not checked.
            RuleFor(p => p.EnrollmentDate)
                .NotNullOrEmpty(nameof(CarryOutOperationsInPanamaLegalEntity.EnrollmentDate));

            RuleFor(p => p.Direction)
                .NotNullOrEmpty(nameof(CarryOutOperationsInPanamaLegalEntity.Direction));

            RuleFor(p => p.PrincipalActivity)
                .NotNullOrEmpty(nameof(CarryOutOperationsInPanamaLegalEntity.PrincipalActivity));

            RuleFor(p => p.Jurisdiction)
                .NotNullOrEmpty(nameof(CarryOutOperationsInPanamaLegalEntity.Jurisdiction));
        }
    }
}
