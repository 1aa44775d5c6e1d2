/*
 * Holds a seal's code and description, a nullable Active flag and audit fields, plus a collection
 * of PI_AssetSeals records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Seals
    {
        public PI_Seals()
        {
            // The constructor seeds the collection with an empty HashSet so it can be used at once
            // on a new instance.
            this.PI_AssetSeals = new HashSet<PI_AssetSeals>();
        }
    
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual ICollection<PI_AssetSeals> PI_AssetSeals { get; set; }
    }
    
}
