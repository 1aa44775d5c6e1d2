/*
 * Looks up and removes an employee's access level within one business vertical. The vertical ID
 * lives on the access-level table, so each method joins the employee's access-level rows to that
 * table. Each method opens its own database context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLUserAccesslevels : Repository<PI_EmployeeAccessLevels>,IDLUserAccessLevel
    {
        /// <summary>
        /// Get Access Level By UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="BusinessVerticalId"></param>
        /// <returns></returns>
        public PI_EmployeeAccessLevels GetAccessLevelByUserID(int UserID, long BusinessVerticalId)
        {
            using (var dbContext = new pidevEntities())
            {
                // Matches on employee and vertical, then projects back to the employee's own row,
                // or null when nothing matches. Example: an employee holding levels in verticals 1
                // and 2 gets, for vertical 2, the row pointing at that vertical's level.
                var accesslevel = dbContext.PI_EmployeeAccessLevels.Join(dbContext.CH_tblAccessLevel, a => a.AccesslevelId_ch_tblAccesslevel, b => b.AccessLevelId, (a, b) => new { a, b }).Where(h => h.a.EmployeeId_ch_tblEmployeeBasics == UserID && h.b.ID_BusinessVerticals == BusinessVerticalId).Select(h => h.a).FirstOrDefault();
                return accesslevel;
            }
        }

        /// <summary>
        /// Get Access Level Description By UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="BusinessVerticalId"></param>
        /// <returns></returns>
        public string GetAccessLevelDescriptionByUserID(int UserID, long BusinessVerticalId)
        {
            using (var dbContext = new pidevEntities())
            {
                // Same join as the lookup above, but it returns the access level's description
                // instead, or null when nothing matches.
                string accessleveldescription = dbContext.PI_EmployeeAccessLevels.Join(dbContext.CH_tblAccessLevel, a => a.AccesslevelId_ch_tblAccesslevel, b => b.AccessLevelId, (a, b) => new { a, b }).Where(h => h.a.EmployeeId_ch_tblEmployeeBasics == UserID && h.b.ID_BusinessVerticals == BusinessVerticalId).Select(h => h.b.Description).FirstOrDefault();
                return accessleveldescription;
            }
        }

        /// <summary>
        /// Delete Access Level by UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="BusinessVerticalID"></param>
        /// <returns></returns>
        public int DeleteAccessLevelByUserID(int UserID, long BusinessVerticalID)
        {
            using (var dbContext = new pidevEntities())
            {
                // This fresh object is discarded at once, because the query result replaces it.
                var accesslevel = new PI_EmployeeAccessLevels();
                accesslevel= dbContext.PI_EmployeeAccessLevels.Join(dbContext.CH_tblAccessLevel, a => a.AccesslevelId_ch_tblAccesslevel, b => b.AccessLevelId, (a, b) => new { a, b }).Where(h => h.a.EmployeeId_ch_tblEmployeeBasics == UserID && h.b.ID_BusinessVerticals == BusinessVerticalID).Select(h => h.a).FirstOrDefault();
                // With no matching row nothing is removed, and SaveChanges then writes nothing and
                // returns 0 instead of failing.
                if(accesslevel!=null)
                {
                    dbContext.PI_EmployeeAccessLevels.Remove(accesslevel);
                }
                return dbContext.SaveChanges();
            }
        }
    }
}
