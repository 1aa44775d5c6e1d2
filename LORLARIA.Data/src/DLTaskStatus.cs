using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLTaskStatus : Repository<TM_Status>, IDLTaskStatus
    {
        /// <summary>
        /// Gets all task status paging.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        /// <param name="componentType">Type of the component.</param>
        /// <param name="Search">The search.</param>
        /// <param name="jtStartIndex">Index of the jt start.</param>
        /// <param name="jtPageSize">Size of the jt page.</param>
        /// <param name="jtSorting">The jt sorting.</param>
        /// <param name="RecordCount">The record count.</param>
        /// <returns></returns>
        public List<TM_Status> GetAllTaskStatusPaging(long businessVerticalId, string componentType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Rows are filtered by component type and business vertical in the database, then
                // loaded into memory, so the search, sort and paging below run over the whole
                // filtered list.
                List<TM_Status> objTaskStatus = dbContext.TM_Status.Where(a => (a.ComponentType == componentType && a.ID_BusinessVerticals == businessVerticalId)).OrderBy(a => a.Description).ToList();
                // Throws if Search is null. A search of only whitespace is treated as no search.
                if (Search.Trim() != string.Empty)
                {
                    // Matching ignores case and works on part of the description, but the search
                    // text is not trimmed. For example, "open" matches "Reopened".
                    objTaskStatus = objTaskStatus.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

                // Any sort key that is not listed falls back to ascending by description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        objTaskStatus = objTaskStatus.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        objTaskStatus = objTaskStatus.OrderByDescending(a => a.Description).ToList();
                        break;

                    default:
                        objTaskStatus = objTaskStatus.OrderBy(a => a.Description).ToList();
                        break;
                }
                // RecordCount is the number of rows after the search, before paging, so the grid
                // can work out how many pages there are.
                RecordCount = objTaskStatus.Count();
                // For example, a start index of 20 and a page size of 10 return rows 21 to 30. A
                // start index past the end returns an empty list.
                return objTaskStatus.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Gets the task statusbyID.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public TM_Status GetTaskStatusbyID(long ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.TM_Status.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Checks the duplicate records.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <param name="componentType">Type of the component.</param>
        /// <param name="statusType">Type of the status.</param>
        /// <param name="id_BusinessVertical">The id_ business vertical.</param>
        /// <returns></returns>
        public int CheckDuplicateRecords(long ID, string componentType, string statusType, long? id_BusinessVertical)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Counts other statuses that have the same component type, status type and
                // vertical. Passing the record's own ID leaves it out of the count, so an edit is
                // not flagged as a duplicate of itself.
                return dbContext.TM_Status.Where(a => a.ComponentType == componentType && a.StatusType == statusType && a.ID_BusinessVerticals == id_BusinessVertical && a.ID != ID).Count();
            }
        }
        /// <summary>
        /// Updates the existing default status.
        /// </summary>
        /// <param name="componentType">Type of the component.</param>
        /// <returns></returns>
        public bool UpdateExistingDefaultStatus(string componentType, long? businessVerticalId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Only defaults in the same component type and vertical are cleared. A null
                // vertical matches only rows whose vertical is null.
                List<TM_Status> lstStatus = dbContext.TM_Status.Where(a => a.IsDefault == true && a.ComponentType == componentType && a.ID_BusinessVerticals == businessVerticalId).ToList();
                if (lstStatus.Count > 0)
                {
                    lstStatus.ForEach(x => { x.IsDefault = false; });
                    dbContext.SaveChanges();
                }

                // Always returns true, even when there was no default to clear.
                return true;
            }
        }
        /// <summary>
        /// Inserts the data.
        /// </summary>
        /// <param name="objStatus">The object status.</param>
        /// <returns></returns>
        public long InsertData(TM_Status objStatus)
        {
            Add(objStatus);
            // The ID is read after Add, so it holds the key only if Add saves the entity and
            // writes the key back to it.
            return objStatus.ID;
        }
        public long UpdateData(TM_Status objStatus)
        {
            Update(objStatus);
            return objStatus.ID;
        }
    }
}
