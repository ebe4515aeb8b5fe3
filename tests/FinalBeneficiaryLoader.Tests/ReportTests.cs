/*
 * Checks PdfService's two report lists against one entity of each of the six company types, named
 * Entidad 0 to Entidad 5. Both inserted and notInserted keep the input order and carry each
 * entity's folio number. notInserted also keeps the entity object itself and its error text
 * unchanged.
 */
using System.Linq;
using FinalBeneficiaryLoader.Models;
using FinalBeneficiaryLoader.Services;
using Xunit;

namespace FinalBeneficiaryLoader.Tests
{
    public class ReportTests
    {
        [Fact]
        public void EachKindIsReportedWithItsNameAndFolioAndEachErrorKeepsItsText()
        {
            var legalEntities = new LegalEntityParser(Workbook.CompanyTypes.Select((type, i) => Workbook.Row(type, "Entidad " + i)).ToList()).LegalEntities;
            // Entry 4, the state-owned kind, is reported with "-" instead of a folio, even though
            // its row has a folio.
            var folios = new[] { "Folio Entidad 0", "Folio Entidad 1", "Folio Entidad 2", "Folio Entidad 3", "-", "Folio Entidad 5" };
            var pdfService = new PdfService();

            var inserted = pdfService.inserted(legalEntities);
            Assert.Equal(legalEntities.Select(le => le.Name), inserted.Select(i => i.Name));
            Assert.Equal(folios, inserted.Select(i => i.FolioNumber));

            var notInserted = pdfService.notInserted(legalEntities.Select(le => new ErrorLegalEntity { LegalEntity = le, Error = "Error en " + le.Name }).ToList());
            Assert.Equal(legalEntities, notInserted.Select(e => e.LegalEntity));
            Assert.Equal(folios, notInserted.Select(e => e.FolioNumber));
            Assert.Equal(legalEntities.Select(le => "Error en " + le.Name), notInserted.Select(e => e.Error));
        }
    }
}
