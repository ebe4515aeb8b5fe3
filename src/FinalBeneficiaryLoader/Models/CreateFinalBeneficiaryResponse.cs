/*
 * Result of creating beneficiaries: the inserted entries (an empty list by default) and success
 * and error counters that start at zero.
 */
using System.Collections.Generic;

namespace FinalBeneficiaryLoader.Models
{
    public class CreateFinalBeneficiaryResponse
    {
        public List<InsertedBeneficiary> InsertedBeneficiary { get; set; } = new List<InsertedBeneficiary>();
        public int Success { get; set; } = 0;
        public int Errors { get; set; } = 0;
    }
}
