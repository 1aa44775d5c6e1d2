/*
 * Links a seal to an asset master through nullable IDs and records the seal's dates, price fork
 * and audit fields, with no behaviour of its own.
 */
using System;

namespace LORLARIA.Entity
{
    public class AssetSeals
    {
        public long ID { get; set; }
        public long? ID_Seals { get; set; }
        public string SealDescription { get; set; }
        public long? ID_AssetMaster { get; set; }
        public bool? Active { get; set; }
        public int? CreatorUserId { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifierUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// The dates in this group are all nullable and independent of each other. Nothing here
        /// enforces any order among them.
        /// </summary>
        public DateTime? ProvidedDate { get; set; }
        public DateTime? CandidatureDate { get; set; }
        public DateTime? SignatureDate { get; set; }
        public DateTime? Tested_Publication_Date { get; set; }
        public string PriceFork { get; set; }
    }
}
