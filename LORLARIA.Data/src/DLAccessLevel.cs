using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLAccessLevel : Repository<CH_tblAccessLevel>, IDLAccessLevel
    {
        #region Interface Implemenation  
        /// <summary>
        /// Gets all access level paging.
        /// </summary>
        /// <param name="businessVerticalID">The business vertical identifier.</param>
        /// <param name="Search">The search.</param>
        /// <param name="jtStartIndex">Index of the jt start.</param>
        /// <param name="jtPageSize">Size of the jt page.</param>
        /// <param name="RecordCount">The record count.</param>
        /// <returns></returns>
        public List<CH_tblAccessLevel> GetAllAccessLevelPaging(long businessVerticalID, string Search, int jtStartIndex, int jtPageSize, ref long RecordCount)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The rows are loaded into memory and then searched and paged there. There is no
                // sort parameter, so the order is always by description.
                List<CH_tblAccessLevel> objAccessLevelList = dbContext.CH_tblAccessLevel.Where(a => a.ID_BusinessVerticals == businessVerticalID).OrderBy(a => a.Description).ToList();
                // Throws if Search is null. Whitespace alone means no filter.
                if (Search.Trim() != string.Empty)
                {
                    objAccessLevelList = objAccessLevelList.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // The count is taken after the search and before paging.
                RecordCount = objAccessLevelList.Count();

                return objAccessLevelList.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Gets the access levelbyID.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public CH_tblAccessLevel GetAccessLevelbyID(int ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The key here is AccessLevelId, an int, not ID.
                return dbContext.CH_tblAccessLevel.Where(a => a.AccessLevelId == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Checks the duplicate access level.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        /// <param name="ID">The identifier.</param>
        /// <param name="Description">The description.</param>
        /// <returns></returns>
        public int CheckDuplicateAccessLevel(long businessVerticalId, int ID, string Description)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Description is compared without regard to case, within the vertical, leaving out
                // the access level being edited.
                return dbContext.CH_tblAccessLevel.Where(a => a.ID_BusinessVerticals == businessVerticalId && a.Description.ToLower() == Description.ToLower() && a.AccessLevelId != ID).Count();
            }
        }
        #endregion
    }
}
