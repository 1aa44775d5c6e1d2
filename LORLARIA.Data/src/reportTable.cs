/*
 * A record keyed by a long ID, with no navigation properties.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class reportTable
    {
        public long ID { get; set; }
    }
}
