/*
 * Adds to the PI_TaskType repository insert, update, delete and lookup by id, a paged listing,
 * existence checks for a task type name or code within an optional business vertical, a default
 * reset and a dependency check.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLTaskType : IRepository<PI_TaskType>
    {
        long InsertData(PI_TaskType objTaskType);

        bool IsTaskTypeExists(long ID, string TaskType, long? ID_BusinessVerticals);
        bool IsTaskCodeExists(long ID, string Code, long? ID_BusinessVerticals);
        /// <summary>
        /// RecordCount is out, so the implementation must assign it. The business vertical may be
        /// null.
        /// </summary>
        List<PI_TaskType> GetAllTaskTypePaging(long? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);

        PI_TaskType GetTaskTypebyID(long ID);

        long UpdateData(PI_TaskType objTaskType);

        long DeleteData(long ID);

        /// <summary>
        /// Clears the default among the task types of one business vertical.
        /// </summary>
        bool UpdateExistingDefaultStatus(long? businessVerticalId);

        /// <summary>
        /// Returns a bool, not an int like the dependency checks of other interfaces here.
        /// </summary>
        bool CheckDependencyRecords(long ID);
    }
}
