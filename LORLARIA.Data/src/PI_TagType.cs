/*
 * Holds a tag type's TagTypeCode and description with audit fields, plus a PI_Tag collection that
 * the constructor starts as an empty HashSet.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_TagType
    {
        public PI_TagType()
        {
            this.PI_Tag = new HashSet<PI_Tag>();
        }
    
        public long ID { get; set; }
        public string TagTypeCode { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        /// <summary>
        /// Adding a tag to this set does not set that tag's PI_TagType or ID_PI_TagType in this
        /// code.
        /// </summary>
        public virtual ICollection<PI_Tag> PI_Tag { get; set; }
    }
    
}
