/*
 * Builds ExcelRow inputs for the tests. CompanyTypes supplies the six company-type texts and Row
 * fills every column, with only the type, the entity name and the beneficiary name varying.
 */
using FinalBeneficiaryLoader.Models;

namespace FinalBeneficiaryLoader.Tests
{
    // Rows as MainWindow.cargarFichero reads them from a workbook, every column filled.
    static class Workbook
    {
        // The CompanyType texts, in the order of their LegalEntityType values.
        public static readonly string[] CompanyTypes =
        {
            "Persona jurídica que no realiza operaciones en Panamá",
            "Persona jurídica que realiza operaciones en Panamá",
            "Persona jurídica listada en bolsas de valores",
            "Entidad Estatal o Multilateral",
            "Persona jurídica propiedad de un estado",
            "Persona jurídica operando en varias jurisdicciones incluyendo Panamá"
        };

        /// <summary>
        /// The folio is derived from the entity name, so Row(CompanyTypes[1], "Alfa", "Ana") has
        /// folio "Folio Alfa". An empty entity name gives "Folio ", which is not blank, so only the
        /// name goes missing.
        /// </summary>
        public static ExcelRow Row(string companyType, string entity = "Entidad", string beneficiary = "Beneficiario") => new ExcelRow
        {
            CompanyType = companyType,
            EntityCompleteName = entity,
            FolioNumber = "Folio " + entity,
            EnrollmentDate = "2020-01-31",
            Direction = "Calle 50",
            PrincipalActivity = "Comercio",
            Jurisdiction = "Panamá",
            SocietyStype = "S.A.",
            NameFB = beneficiary,
            CedulaFB = "8-123-456",
            BirthDateFB = "1980-05-01",
            NationalityFB = "Panameña",
            DirectionFB = "Calle 1",
            StatusAcquiredDateFB = "2021-02-01",
            CountryFB = "Panamá",
            LegalRepresentantCompleteNameFB = "Ana Pérez",
            StockexchangenameFB = "Bolsa de Valores de Panamá",
            StockexchangejurisditionFB = "Panamá"
        };
    }
}
