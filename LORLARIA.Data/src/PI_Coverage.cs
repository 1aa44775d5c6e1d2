/*
 * Holds only a long ID, which is 0 on a new object.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Coverage
    {
        public long ID { get; set; }
    }
}
