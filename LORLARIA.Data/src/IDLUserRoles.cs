/*
 * Adds to the PI_EmployeeUserGroups repository a role list by user, a delete scoped to a business
 * vertical, and a save of a list.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUserRoles : IRepository<PI_EmployeeUserGroups>
    {
        List<PI_EmployeeUserGroups> GetRolesByUserID(int UserID);
        int DeleteAllRolesByUserID(int UserID, long BusinessVerticalId);
        bool SaveRolesByUserID(List<PI_EmployeeUserGroups> data);
    }
}
