/*
 * Stores one asset category record: a code and description, an optional active flag, creation and
 * modification stamps, and the client, vertical and optional contract keys it belongs to.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class AssetCategory
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Active has three states, so null stays distinct from false and a reader must decide how
        /// to treat an unset value.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public int ClientID { get; set; }
        public long VerticalID { get; set; }
        public Nullable<long> ContractID { get; set; }
    }
}
