/*
 * Puts an employee into a user group through nullable keys with matching references, and records
 * who created and last modified the link and when.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EmployeeUserGroups
    {
        public long ID { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_UserGroup PI_UserGroup { get; set; }
    }
}
