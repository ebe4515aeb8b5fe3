/*
 * Requires an OwnedStateByLegalPersonLegalEntity to have a non-blank ConstitutionDate, the only
 * field this kind is checked for.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.LegalEntities
{
    public class OwnedStateByLegalPersonLegalEntityValidator : AbstractValidator<OwnedStateByLegalPersonLegalEntity>
    {
        public OwnedStateByLegalPersonLegalEntityValidator()
        {
            // As a string rule, it accepts any non-blank text as a date.
            RuleFor(p => p.ConstitutionDate)
                .NotNullOrEmpty(nameof(OwnedStateByLegalPersonLegalEntity.ConstitutionDate));
        }
    }

}
