/*
 * Declares the repository for PI_Jobs_Completed with a read by id and two NotificationHistory
 * lists for a client.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLJobsCompleted : IRepository<PI_Jobs_Completed>
    {
        PI_Jobs_Completed GetJobsCompletedById(long jobsCompletedId);

        List<LORLARIA.Entity.NotificationHistory> GetAllNotificationHistoryPaging(int clientId, string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize,  ref long recordcount);

        /// <summary>
        /// Unlike the list above, this one takes no date range or page bounds, but still takes
        /// recordcount by ref, with jobId last.
        /// </summary>
        List<LORLARIA.Entity.NotificationHistory> GetAllNotificationHistoryDetailsPaging(int clientId, string Search, ref long recordcount, int jobId);
    }
}
