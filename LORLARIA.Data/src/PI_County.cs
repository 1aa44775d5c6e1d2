/*
 * County keyed by a long ID with two collections, resource allocators and town codes. The
 * constructor sets both to empty HashSets, so neither is null on a new object.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_County
    {
        public PI_County()
        {
            this.PI_RESOURCE_ALLOCATOR = new HashSet<PI_RESOURCE_ALLOCATOR>();
            this.PI_TownCode = new HashSet<PI_TownCode>();
        }
    
        public long ID { get; set; }
    
        public virtual ICollection<PI_RESOURCE_ALLOCATOR> PI_RESOURCE_ALLOCATOR { get; set; }
        public virtual ICollection<PI_TownCode> PI_TownCode { get; set; }
    }
}
