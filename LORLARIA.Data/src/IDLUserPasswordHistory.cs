/*
 * Adds to the PI_PasswordHistory repository a history list for one employee, a periodic check and
 * a delete of one employee's history.
 */
using CH.Business;
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUserPasswordHistory : IRepository<PI_PasswordHistory>
    {
        /// <summary>
        /// IsExternalUser defaults to false, so callers may leave it out.
        /// </summary>
        List<UserPasswordHistory> GetEmployeePasswordHistory(int EmployeeID, bool IsExternalUser = false);
        bool GetPasswordPeriodic(int EmployeeID, bool IsExternalUser, bool ISExternalV2User);
        void DeletePasswordHistory(int employeeID);
    }
}
