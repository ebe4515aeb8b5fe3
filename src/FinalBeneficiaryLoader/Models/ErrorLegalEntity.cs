/*
 * A legal entity that failed, with its folio number and error message; PdfService lists these in
 * its errors table.
 */
using FinalBeneficiaryLoader.Models.LegalEntities;

namespace FinalBeneficiaryLoader.Models
{
    public class ErrorLegalEntity
    {
        public BaseLegalEntity LegalEntity { get; set; }
        public string FolioNumber { get; set; }
        public string Error { get; set; }
    }
}
