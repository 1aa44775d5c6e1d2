using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for employee-to-user-group (role) links.
    /// </summary>
    public class DLUserRoles : Repository<PI_EmployeeUserGroups>, IDLUserRoles
    {
        /// <summary>
        /// Function to Get Roles by User IDs
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<PI_EmployeeUserGroups> GetRolesByUserID(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // All of the user's roles are returned, across every business vertical.
                return DataEntities.PI_EmployeeUserGroups.Where(a => a.EmployeeId_CH_tblEmployeeBasics == UserID).ToList();
            }
        }

        /// <summary>
        /// Function to delete all the roles of a business vertical in database by EmployeeId
        /// </summary>
        /// <returns></returns>		
        public int DeleteAllRolesByUserID(int UserID, long BusinessVerticalID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {

                //Get all roles of User
                List<PI_EmployeeUserGroups> lstUsersRole = new List<PI_EmployeeUserGroups>();
                // The join to PI_UserGroup limits the deletion to groups in the given business
                // vertical. The user's roles in other verticals stay in place.
                lstUsersRole = (from a in DataEntities.PI_EmployeeUserGroups
                                join b in DataEntities.PI_UserGroup on a.ID_PI_UserGroup equals b.ID
                                where a.EmployeeId_CH_tblEmployeeBasics == UserID
                                && b.ID_BusinessVerticals == BusinessVerticalID
                                select a).ToList();


                //Delete all roles of User
                DataEntities.PI_EmployeeUserGroups.RemoveRange(lstUsersRole);

                // Returns the number of role rows deleted. It is 0 when none matched.
                return (DataEntities.SaveChanges());
            }
        }

        /// <summary>
        /// Save Bulk Roles By EmployeeId
        /// </summary>
        /// <returns></returns>		
        public bool SaveRolesByUserID(List<PI_EmployeeUserGroups> data)
        {
         

                // Each role is added one by one through the inherited Add, so an earlier role
                // stays saved if a later one fails. A null list throws here.
                foreach (PI_EmployeeUserGroups o in data)                
                {
                    Add(o);
                }

            return true;
        }

    }
}
