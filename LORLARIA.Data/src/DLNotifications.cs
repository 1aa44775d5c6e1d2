/*
 * Reads notifications of one business vertical for two list screens and loads a single
 * notification by ID. GetAllNotificationsList filters by user, calendar-day range and status in
 * the database, and joins each notification to its creator's employee record. It returns one page,
 * newest first, and sets the total and unread counts through ref parameters.
 * GetAllNotificationsPaging joins on the notification's EmployeeId instead and filters dates by
 * exact timestamp and status in the database, then applies a free-text search and paging in
 * memory. Each method opens and disposes its own context, so all results are fully loaded before
 * they are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using LORLARIA.Entity;
using PI.BusinessLogic;
using System.Data.Entity;

namespace LORLARIA.Data
{
    public class DLNotifications : Repository<PI_Notifications>, IDLNotifications
    {       
        /// <summary>
        /// To Get All Notifications
        /// </summary>
        /// <param name="businessVerticalId"></param>
        /// <param name="UserID"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="Status"></param>
        /// <param name="startIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <param name="unRead"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.Notifications> GetAllNotificationsList(long businessVerticalId, long UserID, DateTime? dateFrom, DateTime? dateTo, string Status, int startIndex, int pageSize, ref int recordCount, ref int unRead)
        {
            using (var ent = new pidevEntities())
            {
                // Base filter: only notifications with an employee, not marked deleted (IsDelete
                // null or false), not flagged as system notifications, and in the given business
                // vertical. Nothing runs yet, because the query keeps being composed until Count
                // or ToList.
                var dt = ent.PI_Notifications.Where(data => data.EmployeeId != null && (data.IsDelete == null || data.IsDelete == false) && data.IsSystemNotification != true && data.ID_BusinessVerticals==businessVerticalId).AsQueryable();
                // A UserID of zero or below means notifications of all employees.
                if (UserID > 0)
                {
                    dt = dt.Where(a => a.EmployeeId == UserID);
                }
                // A dateFrom in year 1, such as DateTime.MinValue, turns the date filter off;
                // dateTo is read only inside this branch.
                if (dateFrom.Value.Year > 1)
                {
                    // TruncateTime drops the time part before comparing, so both ends are whole
                    // days. With dateFrom and dateTo on the same day, every notification created
                    // at any time that day is included.
                    dt = dt.Where(a => DbFunctions.TruncateTime(a.CreationDate) >= dateFrom.Value && DbFunctions.TruncateTime(a.CreationDate) <= dateTo.Value);
                }
                // An empty Status means all statuses.
                if (Status != "")
                {
                    dt = dt.Where(a => a.Status == Status);
                }
                // Inner join on CreatorUserId: notifications whose creator has no employee record
                // are left out of both counts and the page.
                var notificationsNotAsQueryable = from data in dt
                                                    join EB in ent.CH_tblEmployeeBasics on data.CreatorUserId equals EB.EmployeeId                                                  
                                                    select new
                                                    {
                                                        data.ID,
                                                        data.CreationDate,
                                                        data.Message,
                                                        data.ReferenceValue,
                                                        data.IsSystemNotification,
                                                        data.NotficationMessage,
                                                        data.NotificationCode,
                                                        data.CreatorUserId,
                                                        data.Status,
                                                        EB.EmployeeName
                                                    };

                var notifications = from data in notificationsNotAsQueryable
                                    select new LORLARIA.Entity.Notifications
                                    {
                                        ID = data.ID,
                                        CreationDate = data.CreationDate,
                                        Message = data.Message,
                                        ReferenceValue = data.ReferenceValue,
                                        IsSystemNotification = data.IsSystemNotification,
                                        NotificationMessage = data.NotficationMessage,
                                        NotificationCode = data.NotificationCode,
                                        CreatorUserId = data.CreatorUserId,
                                        Status = data.Status,
                                        CreatedUser = data.EmployeeName
                                    };
                
                // The ordering has to come before Skip, because Entity Framework accepts Skip only
                // on an ordered query.
                notifications = notifications.OrderByDescending(a => a.CreationDate);

                // Each count runs as its own database query over the whole filtered set, not just
                // the returned page.
                recordCount = notifications.Count();
                // Unread means status N, counted across all matching notifications.
                unRead = notifications.Where(a => a.Status == "N").Count();

                // startIndex is a row offset; for example, 0 with pageSize 25 gives the 25 newest
                // notifications.
                return notifications.Skip(startIndex).Take(pageSize).ToList();
            }
        }
        /// <summary>
        /// To Get All Notifications Pageing
        /// </summary>
        /// <param name="businessVerticalId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="searchText"></param>
        /// <param name="status"></param>
        /// <param name="startIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.Notifications> GetAllNotificationsPaging(long businessVerticalId, DateTime? fromDate, DateTime? toDate, string searchText, string status, int startIndex, int pageSize, ref int recordCount)
        {
            using (var ent = new pidevEntities())
            {
                // Unlike GetAllNotificationsList, this filter keeps notifications marked deleted,
                // as long as they are not system notifications and belong to the business
                // vertical.
                var dt = ent.PI_Notifications.Where(data => data.IsSystemNotification != true && data.ID_BusinessVerticals == businessVerticalId).AsQueryable();

                // Dates filter only when both ends are given, and full timestamps are compared, so
                // a toDate at midnight excludes anything later that day.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dt = dt.Where(a => a.CreationDate >= fromDate && a.CreationDate <= toDate);
                }

                // Joined on EmployeeId, so CreatedUser below holds the name of the employee the
                // notification belongs to, not that of CreatorUserId. Rows without a matching
                // employee are dropped.
                var notificationsNotAsQueryable = from data in dt
                                                  join EB in ent.CH_tblEmployeeBasics on data.EmployeeId equals EB.EmployeeId
                                                  select new
                                                  {
                                                      data.ID,
                                                      data.CreationDate,
                                                      data.Message,
                                                      data.ReferenceValue,
                                                      data.IsSystemNotification,
                                                      data.NotficationMessage,
                                                      data.NotificationCode,
                                                      data.CreatorUserId,
                                                      data.Status,
                                                      EB.EmployeeName
                                                  };

                var notifications = from data in notificationsNotAsQueryable
                                    select new LORLARIA.Entity.Notifications
                                    {
                                        ID = data.ID,
                                        CreationDate = data.CreationDate,
                                        Message = data.Message,
                                        ReferenceValue = data.ReferenceValue,
                                        IsSystemNotification = data.IsSystemNotification,
                                        NotificationMessage = data.NotficationMessage,
                                        NotificationCode = data.NotificationCode,
                                        CreatorUserId = data.CreatorUserId,
                                        Status = data.Status,
                                        CreatedUser = data.EmployeeName
                                    };

                // A null or empty status skips this filter; when set, the status test still runs
                // in the database.
                if (!string.IsNullOrEmpty(status))
                    notifications = notifications.Where(a => a.Status == status);

                // ToList loads every matching notification, newest first. The search and paging
                // after this run in memory, and Where keeps this order.
                var notificationsData = notifications.OrderByDescending(a => a.CreationDate).ToList();

                if(!string.IsNullOrEmpty(searchText))
                {
                                                
                    // The text is lowercased once so that each field is compared ignoring case.
                    // The creation date is matched through its ToString text, which follows the
                    // current culture's format and is not lowercased.
                    searchText = searchText.ToLower();
                    notificationsData = notificationsData.Where(a => a.CreatedUser.ToLower().Contains(searchText)
                                                        || a.CreationDate.Value.ToString().Contains(searchText)
                                                        || a.Message.ToLower().Contains(searchText)
                                                        || a.NotificationMessage.ToString().ToLower().Contains(searchText)
                                                        || a.Status.ToLower().Contains(searchText))
                                                        .ToList();
                }

                // recordCount counts after the search but before paging.
                recordCount = notificationsData.Count();
                notificationsData = notificationsData.Skip(startIndex).Take(pageSize).ToList();
                
                return notificationsData;                
            }
        }
        /// <summary>
        /// To get details of Notifications
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public PI_Notifications GetNotificationbyId(long Id)
        {
            using (var ent = new pidevEntities())
            {
                // Returns null when no notification has this ID.
                return ent.PI_Notifications.Where(a => a.ID == Id).FirstOrDefault();
            }
        }
    }
}
