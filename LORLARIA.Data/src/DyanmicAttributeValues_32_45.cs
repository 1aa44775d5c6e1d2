/*
 * Entity row identified by its long key ID.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DyanmicAttributeValues_32_45
    {
        public long ID { get; set; }
    }
}
