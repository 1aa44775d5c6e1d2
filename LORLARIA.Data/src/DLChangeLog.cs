/*
 * Serves one page of change-log entries. All rows are loaded newest first by id and projected to
 * ChangeLog. They are then narrowed in memory by table name and search text, and RecordCount gets
 * the filtered total before Skip and Take cut the page.
 */
using LORLARIA.Entity;
using LORLARIA.Entity.Model;
using PI.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLChangeLog : Repository<PI_Change_log>, IDLChangeLog
    {
        /// <summary>
        /// To Get change Log
        /// </summary>
        public List<ChangeLog> GetAllChangeLogPaging(int clientId, string search, string tableName, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                List<ChangeLog> Logvalues = new List<ChangeLog>();
                Logvalues = db.PI_Change_log.OrderByDescending(a => a.id).Select(a => new ChangeLog()
                {
                    id = a.id,
                    tablename = a.tablename,
                    userName = a.userName,
                    userid = a.userid,
                    updateTime = a.updatedTime,
                    data = a.data
                }).ToList();

                if (!String.IsNullOrEmpty(tableName))
                {
                    // Table names are compared after trimming both sides, and the comparison is
                    // case-sensitive.
                    Logvalues = Logvalues.Where(a => a.tablename != null && a.tablename.Trim() == tableName.Trim()).ToList();
                }
                if (!String.IsNullOrEmpty(search))
                {
                    // A row is kept if the trimmed search text appears, ignoring case, in its
                    // table name, user name or data.
                    Logvalues = Logvalues.Where(a => ((a.tablename != null && a.tablename.ToLower().Contains(search.Trim().ToLower())) || (a.userName != null && a.userName.ToLower().Contains(search.Trim().ToLower()))) || (a.data != null && a.data.ToLower().Contains(search.Trim().ToLower()))).ToList();
                }

                RecordCount = Logvalues.Count();
                // For example, 35 matches with jtStartIndex 30 and jtPageSize 10 give RecordCount
                // 35 and return five rows.
                return Logvalues.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
    }
}
