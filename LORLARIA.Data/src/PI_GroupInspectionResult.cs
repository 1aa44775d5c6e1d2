/*
 * Result record keyed by a long ID, with a virtual navigation to one master service type.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_GroupInspectionResult
    {
        public long ID { get; set; }
    
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
