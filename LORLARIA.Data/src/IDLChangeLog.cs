namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    /// <summary>
    /// Contains all DL functions of Change Log
    /// </summary>
    public interface IDLChangeLog : IRepository<PI_Change_log>
    {
        /// <summary>
        /// Paged change-log listing for one client, optionally narrowed by search text and table
        /// name. RecordCount is passed by ref so the implementation can assign it, and the caller
        /// reads it after the call.
        /// </summary>
        List<ChangeLog> GetAllChangeLogPaging(int clientId, string search, string tableName, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
    }
}
