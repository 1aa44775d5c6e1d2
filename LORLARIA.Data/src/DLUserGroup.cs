using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLUserGroup : Repository<PI_UserGroup>, IDLUserGroup
    {
        /// <summary>
        /// Gets the user group byID.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public PI_UserGroup GetUserGroupbyID(long ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_UserGroup.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Gets all user group paging.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        /// <param name="Search">The search.</param>
        /// <param name="jtStartIndex">Index of the jt start.</param>
        /// <param name="jtPageSize">Size of the jt page.</param>
        /// <param name="jtSorting">The jt sorting.</param>
        /// <param name="RecordCount">The record count.</param>
        /// <returns></returns>
        public List<PI_UserGroup> GetAllUserGroupPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The rows are loaded in full and then filtered, sorted and paged in memory, in
                // the same way as task status paging.
                List<PI_UserGroup> objUserGroup = dbContext.PI_UserGroup.Where(a => a.ID_BusinessVerticals == businessVerticalId).OrderBy(a => a.Description).ToList();
                // A null Search throws here.
                if (Search.Trim() != string.Empty)
                {
                    objUserGroup = objUserGroup.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // An unknown sort key sorts ascending by description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        objUserGroup = objUserGroup.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        objUserGroup = objUserGroup.OrderByDescending(a => a.Description).ToList();
                        break;

                    default:
                        objUserGroup = objUserGroup.OrderBy(a => a.Description).ToList();
                        break;
                }
                // This is the total after the search, before paging.
                RecordCount = objUserGroup.Count();
                return objUserGroup.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Deletes the user group.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        public void DeleteUserGroup(long ID)
        {
            PI_UserGroup objUserGroup = new PI_UserGroup();
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The row is loaded in a context that is disposed before Remove is called.
                objUserGroup = dbContext.PI_UserGroup.Where(l => l.ID == ID).FirstOrDefault();
            }
            // If the ID is not found, a null is passed to Remove.
            Remove(objUserGroup);
        }
        /// <summary>
        /// Checks the duplicate record.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <param name="Description">The description.</param>
        /// <returns></returns>
        public int CheckDuplicateRecord(long ID, string Description,long BusinessVerticalID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Names are compared without regard to case, within one vertical, leaving out the
                // group's own ID.
                return dbContext.PI_UserGroup.Where(l => l.Description.ToLower() == Description.ToLower() && l.ID_BusinessVerticals==BusinessVerticalID && l.ID!=ID).Count();
            }
        }
        /// <summary>
        /// Checks the dependency record.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public int CheckDependencyRecord(long ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // A group counts as in use while any employee record points to it. A value above
                // zero means the group is referenced.
                return dbContext.CH_tblEmployeeBasics.Where(l => l.ID_PI_UserGroup== ID).Count();
            }
        }
    }
}
