/*
 * Entity record holding a Password string for a user name and an employee id, with a creation date
 * and an IsExternalUser flag.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PasswordHistory
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public Nullable<bool> IsExternalUser { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
    }
}
