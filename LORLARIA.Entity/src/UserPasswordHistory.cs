/*
 * Holds one past password entry for a user, keyed by employee ID and user name, with its creation
 * date.
 */
using System;

namespace LORLARIA.Entity
{
    public class UserPasswordHistory
    {
        public int? EmployeeId_CH_tblEmployeeBasics { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}
