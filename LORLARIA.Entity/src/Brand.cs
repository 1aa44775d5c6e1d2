/*
 * Describes a brand. It has optional keys for entity, client, business vertical, contract and
 * asset category, plus the required VerticalID, an EntityName string and a producer-active flag.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class Brand
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        /// <summary>
        /// VerticalID cannot be null and reads 0 when unset, while ID_BusinessVerticals can be
        /// null. Nothing here keeps the two in step.
        /// </summary>
        public long VerticalID { get; set; }
        public string EntityName { get; set; }
        public Nullable<long> ContractID { get; set; }
        public Nullable<long> AssetCategoryID { get; set; }
        public Nullable<bool> IsProducerActive { get; set; }
    }
}
