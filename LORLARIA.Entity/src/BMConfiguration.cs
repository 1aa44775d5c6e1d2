/*
 * Holds day-count settings, audit fields and optional ID_PI_Entity_Owner and ID_PI_ContractType
 * links.
 */
using System;


namespace LORLARIA.Entity
{
    public class BMConfiguration
    {
        public long ID { get; set; }
        /// <summary>
        /// The day counts are plain ints that default to 0, and nothing here rejects negative
        /// values.
        /// </summary>
        public int SignaturePossibleDays { get; set; }
        public int CandidaturePossibleDays { get; set; }
        public int? CreatorUserId { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifierUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public int ContractValidDays { get; set; }
        public int SealRemovalDays { get; set; }
        public long? ID_PI_Entity_Owner { get; set; }
        public long? ID_PI_ContractType { get; set; }

    }
}
