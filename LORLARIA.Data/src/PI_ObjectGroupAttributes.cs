/*
 * Entity record linking an ATTRIBUTE id, a long, to a PI_ObjectGroup id, an int; only the
 * ATTRIBUTE side has a navigation.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectGroupAttributes
    {
        public long ID { get; set; }
        public Nullable<long> ID_ATTRIBUTES { get; set; }
        public Nullable<int> ID_PI_ObjectGroup { get; set; }
    
        public virtual ATTRIBUTE ATTRIBUTE { get; set; }
    }
}
