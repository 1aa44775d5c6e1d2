/*
 * Component type entry with a long ID, a Description and a nullable, lowercase isActive flag.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ComponentType
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<bool> isActive { get; set; }
    }
}
