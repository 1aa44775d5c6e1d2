/*
 * Device record keyed by a long ID, with a virtual navigation to one employee.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_DeviceInfo
    {
        public long ID { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}
