using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for user notifications.
    /// </summary>
    public interface IDLNotifications : IRepository<PI_Notifications>
    {

        /// <summary>
        /// Gets all notifications list.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        /// <param name="UserID">The user identifier.</param>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <param name="Status">The status.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="recordCount">The record count.</param>
        /// <param name="unRead">The un read.</param>
        /// <returns>Return Notification list of Employee</returns>
        List<LORLARIA.Entity.Notifications> GetAllNotificationsList(long businessVerticalId, long UserID, Nullable<System.DateTime> dateFrom, Nullable<System.DateTime> dateTo, string Status, int startIndex, int pageSize, ref int recordCount, ref int unRead);

        /// <summary>
        /// Gets all notifications paging.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param> <param name="searchText">search text.</param>
        /// <param name="status">status.</param><param name="startIndex">Start Index.</param>
        /// <param name="pageSize">page size.</param><param name="recordCount">Record Count.</param>
        /// <returns>Notification list of Employee.</returns>
        List<LORLARIA.Entity.Notifications> GetAllNotificationsPaging(long businessVerticalId, Nullable<DateTime> fromDate, Nullable<DateTime> toDate, string searchText, string status, int startIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// Fetches a single notification by its key.
        /// </summary>
        PI_Notifications GetNotificationbyId(long Id);
    }
}
