/*
 * Carries one asset record as plain properties: nullable long links to category, entity,
 * establishment, contract assets, brand and vertical, plus descriptive strings, URLs, a validity
 * window and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class AssetMaster
    {
        public long ID { get; set; }
        public long? ID_PI_AssetCategory { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public long? ID_PI_Entity { get; set; }
        public long? ID_PI_Establishment { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Active is a nullable bool, so a missing value is kept apart from false and the reader
        /// must decide how to treat null.
        /// </summary>
        public bool? Active { get; set; }
        public long? ID_PI_ContractAssets { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        /// <summary>
        /// ClientID and VerticalID are not nullable, so on an unfilled record they read 0 rather
        /// than null.
        /// </summary>
        public int ClientID { get; set; }
        public long VerticalID { get; set; }
        public string PriceFork { get; set; }
        public string Segments { get; set; }
        public string URLProductPicture { get; set; }
        public string URLProductSheet { get; set; }
        public int? CreatedUserId { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public long? ID_PI_Brand { get; set; }
        public long? ID_BusinessVerticals { get; set; }
    }
}
