/*
 * A record keyed by a long ID, with no navigation properties.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class WelmeriaScreenCustomizer_DynamicHiding
    {
        public long ID { get; set; }
    }
}
