/*
 * Carries a legal entity id and one final beneficiary to attach to it.
 */
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;

namespace FinalBeneficiaryLoader.Models
{
    public class CreateFinalBeneficiaryRequest
    {
        public string LegalEntityId { get; set; }
        public BaseFinalBeneficiary FinalBeneficiary { get; set; }
    }
}
