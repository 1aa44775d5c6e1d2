/*
 * Holds a bookmark description that may belong to one client, through ClientID_CH_tblClientBasic
 * and its CH_tblClientBasic navigation, together with creator and modifier audit fields.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_BookMarkMaster
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}
