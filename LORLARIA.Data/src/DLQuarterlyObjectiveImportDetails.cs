/*
 * Reads, adds, pages and deletes the detail rows of quarterly objective imports, each tied to its
 * import through ID_PI_QuaterlyObjectiveImport. New rows go through the inherited repository's
 * Add, while each query or delete opens and disposes its own pidevEntities context. Paging and
 * deletion work on all rows of one import, while the single-row lookup uses the detail's own ID. A
 * separate count by establishment shows whether any detail still refers to it.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLQuarterlyObjectiveImportDetails : Repository<PI_QuaterlyObjectiveDetails>, IDLQuarterlyObjectiveImportDetail
    {
        #region Import Details

        /// <summary>   Gets a quarterly objective detail by its ID. </summary>
        /// <param name="ID">   The detail ID. </param>
        /// <returns></returns>
        public PI_QuaterlyObjectiveDetails GetQuarterlyObjectiveImportDetailbyID(long ID)

        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // Returns null when no detail has this ID.
                return dbEntities.PI_QuaterlyObjectiveDetails.Where(a => a.ID == ID).FirstOrDefault();

            }
        }
        /// <summary>
        /// Import Data
        /// </summary>
        /// <param name="objQuarterlyObjective"></param>
        /// <returns></returns>
        public long InsertData(PI_QuaterlyObjectiveDetails objQuarterlyObjective)
        {
            this.Add(objQuarterlyObjective);
            // The ID is read after Add, since this method does not assign it.
            return objQuarterlyObjective.ID;
        }
        /// <summary>
        /// Get Quaterly Objective details with paging
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="recordcount"></param>
        /// <returns></returns>
        public List<PI_QuaterlyObjectiveDetails> GetImportDetailsPaging(long ID, string Search, int jtStartIndex, int jtPageSize, ref long recordcount)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {

                // Here ID is the parent import's ID. All of its rows are loaded oldest first by
                // CreationDate, so filtering and paging run in memory.
                var objData = dbEntities.PI_QuaterlyObjectiveDetails.Where(a => a.ID_PI_QuaterlyObjectiveImport == ID).OrderBy(a => a.CreationDate).ToList();
                if (Search.Trim() != string.Empty)
                {
                    // A row matches when its ERP_Code contains the term, ignoring case, or when
                    // the text form of RealPoints contains it, so a search for 12 also matches
                    // 112.
                    objData = objData.Where(a => a.ERP_Code.ToLower().Contains(Search.ToLower()) || Convert.ToString(a.RealPoints).Contains(Search.ToLower())).OrderBy(a => a.CreationDate).ToList();
                }
                // The count is taken before Skip and Take, so it is the total number of matches
                // for the pager and not the page size.
                recordcount = objData.Count();
                return objData.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Delete imported Quaterly Objective details
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteQuarterlyObjectiveDetails(long ID)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                List<PI_QuaterlyObjectiveDetails> objData = new List<PI_QuaterlyObjectiveDetails>();
                objData = dbEntities.PI_QuaterlyObjectiveDetails.Where(a => a.ID_PI_QuaterlyObjectiveImport == ID).ToList();
                dbEntities.PI_QuaterlyObjectiveDetails.RemoveRange(objData);
                dbEntities.SaveChanges();
                return true;
            }
        }
        /// <summary>
        /// Check Dependencies
        /// </summary>
        /// <param name="establishmentID"></param>
        /// <returns></returns>
        public int CheckDependencyRecordsWhenObjectDeleted(long establishmentID)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // A result above zero means some detail rows still refer to this establishment.
                return dbEntities.PI_QuaterlyObjectiveDetails.Where(a => a.ID_PI_ESTABLISHMENT == establishmentID).Count();
            }
        }


        #endregion
    }
}
