/*
 * Entity record with a long ID and a virtual navigation to PI_Establishment.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectAttributes
    {
        public long ID { get; set; }
    
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}
