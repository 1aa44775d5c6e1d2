/*
 * A record keyed by a long ID that is tied to one CH_tblEmployeeBasics row.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class WELMERIAAlert
    {
        public long ID { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}
