using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business access to change-log entries.
    /// </summary>
    public class BLChangeLog
    {
        private readonly LORLARIA.Data.IDLChangeLog _IDLChangeLog;

        /// <summary>
        /// BL Constructor
        /// </summary>
        public BLChangeLog()
        {
            this._IDLChangeLog = new LORLARIA.Data.DLChangeLog();
        }

        /// <summary>
        /// To Get All changelog in page wise
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="search">Search Content</param>
        /// <param name="tableName">Table Name</param>
        /// <param name="jtStartIndex">current page no</param>
        /// <param name="jtPageSize">no of Rows per page</param>
        /// <param name="jtSorting">sort expression</param>
        /// <param name="RecordCount">total record count</param>
        /// <returns></returns>
        public List<ChangeLog> GetAllChangeLogPaging(int clientId, string search, string tableName, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLChangeLog.GetAllChangeLogPaging(clientId, search, tableName, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> exUnitInfo)
            {
                throw exUnitInfo;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllChangeLogPaging");
            }
        }

        /// <summary>
        /// Adds a change-log entry with the server's UTC time, ignoring any time sent by the
        /// caller. The id starts at 0, and the returned value is the key if Add fills it in.
        /// </summary>
        public long SaveChangeLog(LORLARIA.Entity.ChangeLog data)
        {
            LORLARIA.Data.PI_Change_log changeLog = new LORLARIA.Data.PI_Change_log();
            changeLog.id = 0;
            changeLog.userid = data.userid;
            changeLog.userName = data.userName;
            changeLog.tablename = data.tablename;
            changeLog.data = data.data;
            changeLog.updatedTime = DateTime.UtcNow;
            _IDLChangeLog.Add(changeLog);
            return changeLog.id;
        }

    }
}
