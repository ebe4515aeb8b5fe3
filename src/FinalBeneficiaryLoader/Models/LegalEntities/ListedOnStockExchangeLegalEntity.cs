/*
 * Legal entity record for a company listed on a stock exchange, with folio, address, country of
 * constitution, exchange and exchange jurisdiction, plus a list of simple beneficiaries.
 */
using System.Collections.Generic;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;

namespace FinalBeneficiaryLoader.Models.LegalEntities
{
    public class ListedOnStockExchangeLegalEntity : BaseLegalEntity
    {
        public string FolioNumber { get; set; }
        public string Direction { get; set; }
        public string CountryOfConstitution { get; set; }
        public string StockExchangeWhereIsPublished { get; set; }
        public string StockExchangeJurisdictionWhereIsPublished { get; set; }
        /// <summary>
        /// Holds company-style beneficiaries rather than natural persons.
        /// </summary>
        public List<SimpleFinalBeneficiary> FinalBeneficiaries { get; set; }
        public ListedOnStockExchangeLegalEntity()
        {
            LegalEntityType = (int)LegalEntityTypeEnum.ListedOnStockExchange;
            // Starts as an empty list so callers can add beneficiaries without a null check.
            FinalBeneficiaries = new List<SimpleFinalBeneficiary>();
        }
    }
}
