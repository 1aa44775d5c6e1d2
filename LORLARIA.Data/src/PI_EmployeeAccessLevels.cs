/*
 * Links an employee to an access level through nullable keys and matching references.
 * CreatorUserId is a long here, while several sibling classes use int for it.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EmployeeAccessLevels
    {
        public long ID { get; set; }
        public Nullable<int> EmployeeId_ch_tblEmployeeBasics { get; set; }
        public Nullable<int> AccesslevelId_ch_tblAccesslevel { get; set; }
        public Nullable<long> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
    
        public virtual CH_tblAccessLevel CH_tblAccessLevel { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}
