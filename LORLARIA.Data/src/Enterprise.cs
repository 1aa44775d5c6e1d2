/*
 * Partial class that declares one settable long ID property.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class Enterprise
    {
        public long ID { get; set; }
    }
}
