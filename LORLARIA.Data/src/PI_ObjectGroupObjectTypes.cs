/*
 * Entity record linking a CH_tblMastNatureza id to a PI_ObjectGroup id, with a navigation to
 * CH_tblMastNatureza only.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectGroupObjectTypes
    {
        public long ID { get; set; }
        public Nullable<int> ID_CH_tblMastNatureza { get; set; }
        public Nullable<long> ID_PI_ObjectGroup { get; set; }
    
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
    }
}
