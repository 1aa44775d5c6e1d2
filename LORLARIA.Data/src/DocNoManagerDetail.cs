/*
 * Entity row identified by its long key ID.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DocNoManagerDetail
    {
        public long ID { get; set; }
    }
}
