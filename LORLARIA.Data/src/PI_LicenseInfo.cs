/*
 * Entity record for a license tied to a CH_tblEmployeeBasics employee, with the license text and
 * number, a ValidFrom and ValidThru date pair, and creation and modification stamps. It also has a
 * navigation to CH_tblClientBasic.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_LicenseInfo
    {
        public long ID { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public string License { get; set; }
        public string LicenseNumber { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        /// <summary>
        /// ValidFrom and ValidThru are both nullable and are set independently of each other.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidThru { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}
