/*
 * Request that pairs one legal entity with its final beneficiaries; the list has no initializer,
 * so it is null unless set.
 */
using System.Collections.Generic;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FinalBeneficiaryLoader.Models.LegalEntities;

namespace FinalBeneficiaryLoader.Models
{
    public class CreateLegalEntityRequest
    {
        public BaseLegalEntity LegalEntity { get; set; }
        public List<BaseFinalBeneficiary> FinalBeneficiaries { get; set; }
    }
}
