/*
 * Requires a ListedOnStockExchangeLegalEntity to have a non-blank folio number, direction, country
 * of constitution, stock exchange and stock exchange jurisdiction. Unlike the operating kinds, it
 * asks for no enrollment date, principal activity or jurisdiction.
 */
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FluentValidation;

namespace BusinessInformationProcedures.Api.Application.Validators.LegalEntities
{
    public class ListedOnStockExchangeLegalEntityValidator : AbstractValidator<ListedOnStockExchangeLegalEntity>
    {
        public ListedOnStockExchangeLegalEntityValidator()
        {
            // Each rule runs on its own, so every missing field gets its own message in one
            // validation pass.
            RuleFor(p => p.FolioNumber)
                .NotNullOrEmpty(nameof(ListedOnStockExchangeLegalEntity.FolioNumber));

            RuleFor(p => p.Direction)
                .NotNullOrEmpty(nameof(ListedOnStockExchangeLegalEntity.Direction));

            RuleFor(p => p.CountryOfConstitution)
                .NotNullOrEmpty(nameof(ListedOnStockExchangeLegalEntity.CountryOfConstitution));

            RuleFor(p => p.StockExchangeWhereIsPublished)
                .NotNullOrEmpty(nameof(ListedOnStockExchangeLegalEntity.StockExchangeWhereIsPublished));

            RuleFor(p => p.StockExchangeJurisdictionWhereIsPublished)
                .NotNullOrEmpty(nameof(ListedOnStockExchangeLegalEntity.StockExchangeJurisdictionWhereIsPublished));
        }
    }
}
