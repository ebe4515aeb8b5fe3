/*
 * Checks the fields common to all legal entities: Name must be neither null nor blank, and
 * LegalEntityType must not be null.
 */
using FinalBeneficiaryLoader.Models.LegalEntities;

using FluentValidation;


namespace BusinessInformationProcedures.Api.Application.Validators
{
    public class BaseLegalEntityValidator : AbstractValidator<BaseLegalEntity>
    {
        public BaseLegalEntityValidator()
        {
            RuleFor(le => le.Name)
           .NotNullOrEmpty(nameof(BaseLegalEntity.Name));

            RuleFor(le => le.LegalEntityType)
           .NotNull()
           .WithMessage("The LegalEntityType is null");
        }
    }
}
