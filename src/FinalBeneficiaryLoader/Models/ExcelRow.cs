/*
 * One flat spreadsheet row that holds a legal entity's fields and one final beneficiary's fields
 * (the FB-suffixed ones). All values are kept as raw strings, and nothing here parses or checks
 * them.
 */
namespace FinalBeneficiaryLoader.Models
{
    public class ExcelRow
    {
        public string CompanyType { get; set; }
        public string EntityCompleteName { get; set; }
        public string FolioNumber { get; set; }
        /// <summary>
        /// Dates here and in BirthDateFB and StatusAcquiredDateFB stay plain strings, so no date
        /// format is enforced at this level.
        /// </summary>
        public string EnrollmentDate { get; set; }
        public string Direction { get; set; }
        public string PrincipalActivity { get; set; }
        public string Jurisdiction { get; set; }
        public string SocietyStype { get; set; }
        public string NameFB { get; set; }
        public string CedulaFB { get; set; }
        public string BirthDateFB { get; set; }
        public string NationalityFB { get; set; }
        public string DirectionFB { get; set; }
        public string StatusAcquiredDateFB { get; set; }
        public string CountryFB { get; set; }

        // OwnedStateByLegalPersonLegalEntity
        public string LegalRepresentantCompleteNameFB { get; set; }

        // ListedOnStockExchangeLegalEntity
        public string StockexchangenameFB { get; set; }
        public string StockexchangejurisditionFB { get; set; }

    }
}
