/*
 * A row keyed by an int diagram_id rather than a long ID.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class sysdiagram
    {
        public int diagram_id { get; set; }
    }
}
