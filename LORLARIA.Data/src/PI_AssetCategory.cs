/*
 * Groups assets into a coded, described category that may belong to a BUSINESSVERTICAL through the
 * nullable ID_BusinessVerticals key. The constructor starts the PI_AssetMaster collection empty.
 * Active is nullable, so code that reads it must handle null as well as true and false.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_AssetCategory
    {
        public PI_AssetCategory()
        {
            this.PI_AssetMaster = new HashSet<PI_AssetMaster>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<PI_AssetMaster> PI_AssetMaster { get; set; }
    }
}
