/*
 * Name, folio number and error text for one legal entity row of the report.
 */
using FinalBeneficiaryLoader.Models.LegalEntities;

namespace FinalBeneficiaryLoader.Models
{
    public class InsertedLegalEntity
    {
        public string Name { get; set; }
        public string FolioNumber { get; set; }
        public string Error { get; set; }
    }
}
