/*
 * Lookup entity that pairs a long ID with a free-text Description.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ImportType
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
