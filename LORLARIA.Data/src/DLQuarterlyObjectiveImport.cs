/*
 * Stores and queries the header records of quarterly objective imports. Writes go through the
 * inherited repository's Add and Update, while each read or delete opens its own pidevEntities
 * context and disposes it before returning. An import whose IsRollBack is false or null counts as
 * active; the paged listing and the latest-import lookup skip the others. Year and quarter are not
 * read from the import itself but from a detail row joined through ID_PI_QuaterlyObjectiveImport,
 * so they come back null until at least one detail row exists.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLQuarterlyObjectiveImport : Repository<PI_QuaterlyObjectiveImport>, IDLImportQuarterlyObjective
    {
        #region Import Details
        /// <summary>
        /// Save Quarterly Objective Import
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long SaveQuaterlyObjectiveImport(PI_QuaterlyObjectiveImport objData)
        {
            // An ID above zero is taken as an existing row and updated; zero or a negative ID is
            // added as new. The ID returned is read after the repository call, since this method
            // does not assign it.
            if (objData.ID > 0)
            {
                this.Update(objData);
                return objData.ID;
            }
            else
            {
                this.Add(objData);
                return objData.ID;
            }
        }

        /// <summary>
        /// Get Import Details with paging
        /// </summary>
        /// <param name="Search"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="recordcount"></param>
        /// <returns></returns>
        public List<PI_QuaterlyObjectiveImport> GetImportDetailsPaging(string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // A toDate at midnight becomes 23:59:00 of that same day, so the inclusive upper
                // bound covers the day up to that minute.
                toDate = toDate.AddHours(23).AddMinutes(59);
                // Moving fromDate to 00:01 leaves out imports created in the first minute of the
                // start day.
                fromDate = fromDate.AddMinutes(01);
                // The whole date-filtered set is loaded newest first by ID, so the search and
                // paging below run in memory.
                var objData = dbEntities.PI_QuaterlyObjectiveImport.Where(a => a.CreatedDate >= fromDate && a.CreatedDate <= toDate && (a.IsRollBack == false || a.IsRollBack == null)).OrderByDescending(a => a.ID).ToList();
                // Search must not be null; the search keeps the newest-first order.
                if (Search.Trim() != string.Empty)
                {
                    objData = objData.Where(a => a.FileCode.ToLower().Contains(Search.ToLower())).ToList();
                }
                // recordcount is the total after filtering and before paging. For example, 25
                // matches with jtStartIndex 20 and jtPageSize 10 give recordcount 25 and a page of
                // 5 rows.
                recordcount = objData.Count();
                return objData.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Get Existing Count
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public int GetImportFileExistCount(string filename)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // Both sides are lowered and trimmed, so " Q1.XLSX" matches "q1.xlsx". Rolled-back
                // imports are counted too.
                return dbEntities.PI_QuaterlyObjectiveImport.Where(a => a.FileCode.ToLower().Trim() == filename.ToLower().Trim()).Count();
            }
        }
        /// <summary>
        /// Removes only the import row with this ID and returns true even when no row matched. Its
        /// detail rows are removed by DeleteQuarterlyObjectiveDetails, which takes this same import
        /// ID.
        /// </summary>
        public bool DeleteImportDetailsRecords(long ID)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                List<PI_QuaterlyObjectiveImport> objData = new List<PI_QuaterlyObjectiveImport>();
                objData = dbEntities.PI_QuaterlyObjectiveImport.Where(a => a.ID == ID).ToList();
                dbEntities.PI_QuaterlyObjectiveImport.RemoveRange(objData);
                dbEntities.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Roll Back Active
        /// </summary>
        /// <returns></returns>
        public long RollBackActive()
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // Gives the highest ID among active imports, or 0 when there are none.
                return dbEntities.PI_QuaterlyObjectiveImport.Where(a => a.IsRollBack == false || a.IsRollBack == null).OrderByDescending(a => a.ID).Select(a => a.ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get Import Record By Id
        /// </summary>
        /// <param name="importId"></param>
        /// <returns></returns>
        public PI_QuaterlyObjectiveImport GetImportRecordById(long importId)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // Returns null when no import has this ID.
                return dbEntities.PI_QuaterlyObjectiveImport.Where(a => a.ID == importId).FirstOrDefault();

            }
        }
        /// <summary>
        /// Save Import Record
        /// </summary>
        /// <param name="objImport"></param>
        /// <returns></returns>
        public long InsertData(PI_QuaterlyObjectiveImport objImport)
        {
            // Always adds, even when an ID is already set, unlike SaveQuaterlyObjectiveImport.
            this.Add(objImport);
            return objImport.ID;
        }
        /// <summary>
        /// Get Year
        /// </summary>
        /// <param name="importId"></param>
        /// <returns></returns>
        public string GetYear(long importId)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // The join gives one pair per detail row, and with no ordering the Year is taken
                // from whichever pair comes first.
                return dbEntities.PI_QuaterlyObjectiveImport.Join(dbEntities.PI_QuaterlyObjectiveDetails, a => a.ID, b => b.ID_PI_QuaterlyObjectiveImport, (a, b) => new { a, b }).Where(h => h.a.ID == importId).Select(h => h.b.Year).FirstOrDefault();
            }
        }
        /// <summary>
        /// Get Quater
        /// </summary>
        /// <param name="importId"></param>
        /// <returns></returns>
        public string GetQuarter(long importId)
        {
            using (pidevEntities dbEntities = new pidevEntities())
            {
                // Works the same way as GetYear, reading Quarter instead, and returns null when
                // the import has no detail rows.
                return dbEntities.PI_QuaterlyObjectiveImport.Join(dbEntities.PI_QuaterlyObjectiveDetails, a => a.ID, b => b.ID_PI_QuaterlyObjectiveImport, (a, b) => new { a, b }).Where(h => h.a.ID == importId).Select(h => h.b.Quarter).FirstOrDefault();
            }
        }
        #endregion
    }
}
