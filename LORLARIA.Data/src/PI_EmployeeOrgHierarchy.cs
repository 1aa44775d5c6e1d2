/*
 * Assigns an employee to one org hierarchy node through nullable keys, each with a reference
 * property, plus a long creator id and a creation date.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EmployeeOrgHierarchy
    {
        public long ID { get; set; }
        public Nullable<int> EmployeeId_ch_tblEmployeeBasics { get; set; }
        public Nullable<long> ID_PI_OrgHierarchy { get; set; }
        public Nullable<long> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_OrgHierarchy PI_OrgHierarchy { get; set; }
    }
}
