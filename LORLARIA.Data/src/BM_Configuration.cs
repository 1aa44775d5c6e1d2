/*
 * Holds one configuration row of day-count settings, a currency, audit values and optional links
 * to an owning entity and a contract type.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class BM_Configuration
    {
        public long ID { get; set; }
        /// <summary>
        /// The day counts are nullable, so an unset setting reads as null rather than zero and
        /// readers must handle both.
        /// </summary>
        public Nullable<int> SignaturePossibleDays { get; set; }
        public Nullable<int> CandidaturePossibleDays { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ContractValidDays { get; set; }
        public Nullable<int> SealRemovalDays { get; set; }
        public Nullable<long> ID_PI_Entity_Owner { get; set; }
        public Nullable<long> ID_PI_ContractType { get; set; }
        public string Currency { get; set; }
    
        public virtual PI_ContractType PI_ContractType { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
    }
}
