using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLTaskType : Repository<PI_TaskType>, IDLTaskType
    {
        /// <summary>
        /// Deletes the specified Task type.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public long DeleteData(long ID)
        {
            PI_TaskType objTaskType = new PI_TaskType();
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The row is loaded in a short-lived context and that context is disposed before
                // Remove is called, so Remove gets a detached entity.
                objTaskType = dbContext.PI_TaskType.Where(TT => TT.ID == ID).FirstOrDefault();
            }
            Remove(objTaskType);

            // If no row has this ID, objTaskType is null and this line throws.
            return objTaskType.ID;
        }
        /// <summary>
        /// Gets all task type paging.
        /// </summary>
        /// <param name="BusinessVerticalId">The business vertical identifier.</param>
        /// <param name="Search">The search.</param>
        /// <param name="jtStartIndex">Index of the jt start.</param>
        /// <param name="jtPageSize">Size of the jt page.</param>
        /// <param name="jtSorting">The jt sorting.</param>
        /// <param name="RecordCount">The record count.</param>
        /// <returns></returns>
        public List<PI_TaskType> GetAllTaskTypePaging(long? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Unlike status paging, this stays an IQueryable, so the search, sort, count and
                // paging all run in the database.
                IQueryable<PI_TaskType> objTaskType = dbContext.PI_TaskType.Where(a => a.ID_BusinessVerticals == BusinessVerticalId).AsQueryable<PI_TaskType>();
                // Only an exact empty string skips the search. Whitespace is still used as a
                // search term, and null is not treated as empty.
                if (Search != "")
                {
                    // Matches text in either the task type name or the code.
                    objTaskType = objTaskType.Where(a => a.TaskType.ToLower().Contains(Search.ToLower()) || a.Code.ToLower().Contains(Search.ToLower())).AsQueryable<PI_TaskType>();
                }
                switch (jtSorting)
                {
                    case "TaskType ASC":
                        objTaskType = objTaskType.OrderBy(a => a.TaskType).AsQueryable<PI_TaskType>();
                        break;
                    case "TaskType DESC":
                        objTaskType = objTaskType.OrderByDescending(a => a.TaskType).AsQueryable<PI_TaskType>();
                        break;
                    case "Code ASC":
                        objTaskType = objTaskType.OrderBy(a => a.Code).AsQueryable<PI_TaskType>();
                        break;
                    case "Code DESC":
                        objTaskType = objTaskType.OrderByDescending(a => a.Code).AsQueryable<PI_TaskType>();
                        break;
                    default:
                        objTaskType = objTaskType.OrderBy(a => a.TaskType).AsQueryable<PI_TaskType>();
                        break;
                }

                // The count is taken after the search and before Skip/Take, so it is the total
                // across all pages.
                RecordCount = objTaskType.Count();
                return objTaskType.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Gets the task typebyID.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public PI_TaskType GetTaskTypebyID(long ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_TaskType.Where(TT => TT.ID == ID).FirstOrDefault();
            }
        }

        public long InsertData(PI_TaskType objTaskType)
        {
            Add(objTaskType);
            return objTaskType.ID;
        }
        /// <summary>
        /// Determines whether [is task type exists] [the specified identifier].
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <param name="TaskType">Type of the task.</param>
        /// <param name="ID_BusinessVerticals">The identifier_ business verticals.</param>
        /// <returns>
        ///   <c>true</c> if [is task type exists] [the specified identifier]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTaskTypeExists(long ID, string TaskType, long? ID_BusinessVerticals)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The name match ignores case, is limited to the same vertical, and leaves out the
                // record being edited.
                return dbContext.PI_TaskType.Where(TT => TT.ID != ID && TT.TaskType.ToLower() == TaskType.ToLower()).Where(TT => TT.ID_BusinessVerticals == ID_BusinessVerticals).Count() > 0 ? true : false;
            }
        }
        public bool IsTaskCodeExists(long ID, string Code, long? ID_BusinessVerticals)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The same rule as the name check, applied to the code.
                return dbContext.PI_TaskType.Where(TT => TT.ID != ID && TT.Code.ToLower() == Code.ToLower()).Where(TT => TT.ID_BusinessVerticals == ID_BusinessVerticals).Count() > 0 ? true : false;
            }
        }


        public long UpdateData(PI_TaskType objTaskType)
        {
            Update(objTaskType);
            return objTaskType.ID;
        }
        /// <summary>
        /// Updates the existing default status.
        /// </summary>
        /// <returns></returns>
        public bool UpdateExistingDefaultStatus(long? businessVerticalId)
        {
            List<PI_TaskType> lstStatus = new List<PI_TaskType>();
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Clears only the defaults of the given vertical. A null vertical matches only rows
                // whose vertical is null.
                lstStatus = dbContext.PI_TaskType.Where(a => a.IsDefault == true && a.ID_BusinessVerticals == businessVerticalId).ToList();
            }

            if (lstStatus.Count > 0)
            {
                foreach (PI_TaskType objTaskType in lstStatus)
                {
                    objTaskType.IsDefault = false;
                    // Each row is saved with its own Update call, so there is one save per former
                    // default.
                    Update(objTaskType);
                }
            }
            return true;
        }

        public bool CheckDependencyRecords(long ID)
        {
            // Always returns false, so callers never see a dependency.
            return false;
        }
    }
}
