/*
 * Name of a created beneficiary and of its legal entity, shown as one row of the report's
 * beneficiary table.
 */
using FinalBeneficiaryLoader.Models.LegalEntities;

namespace FinalBeneficiaryLoader.Models
{
    public class InsertedBeneficiary
    {
        public string Name { get; set; }
        public string LegalEntityName { get; set; }
        
    }
}
