/*
 * Reads completed jobs from the database and turns them into NotificationHistory rows for a job
 * list and a per-job detail list. Each method opens and disposes its own context. The two list
 * methods filter by client in the database query, following the communication template's business
 * vertical. They then load the matches into memory and apply the text search and the count there.
 * Only the job list applies Skip/Take paging; the detail list returns every matching row.
 */
using System.Linq;
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    /// <summary>
    /// Read access to completed jobs.
    /// </summary>
    public class DLJobsCompleted : Repository<PI_Jobs_Completed>, IDLJobsCompleted
    {
        /// <summary>
        /// Returns null when no job has the id, since FirstOrDefault replaces the initial empty
        /// object.
        /// </summary>
        public PI_Jobs_Completed GetJobsCompletedById(long jobsCompletedId)
        {
            PI_Jobs_Completed jobsCompletedData = new PI_Jobs_Completed();
            using (var dbContext = new pidevEntities())
            {
                // The query runs inside the using block, so the entity is loaded before the
                // context is disposed.
                jobsCompletedData = dbContext.PI_Jobs_Completed.Where(a => a.ID == jobsCompletedId).FirstOrDefault();
            }
            return jobsCompletedData;
        }

        /// <summary>
        /// The client's notification jobs started between fromDate and the end of toDate, newest
        /// first; recordcount is the total before paging.
        /// </summary>
        public System.Collections.Generic.List<LORLARIA.Entity.NotificationHistory> GetAllNotificationHistoryPaging(int clientId, string Search, System.DateTime fromDate, System.DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount)
        {
            using (var dbContext = new pidevEntities())
            {
                // A toDate at 00:00 becomes 23:59 of the same day, taking in that day's jobs. A
                // toDate that already has a time, such as 06:00, moves to 05:59 of the next day.
                toDate = toDate.AddHours(23).AddMinutes(59);
                // The date and client filters run in SQL, while ToList pulls every match into
                // memory before search and paging. ID is copied into both ID and JobID, and
                // ScheduleStartDate repeats JobStartDateTime.
                var lstHistory = dbContext.PI_Jobs_Completed.Where(a => a.PI_ServiceCommunicationTemplate.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId
                                            && a.JobStartDateTime >= fromDate && a.JobStartDateTime <= toDate)
                                 .OrderByDescending(a => a.ID)
                                 .Select(a => new LORLARIA.Entity.NotificationHistory
                                 {
                                     ID = a.ID,
                                     JobID = a.ID,
                                     ScheduleName = a.ScheduleName,
                                     JobType = a.JobType,
                                     JobStartDateTime = a.JobStartDateTime,
                                     InspectionCount = a.InspectionCount,
                                     SuccessCount = a.SuccessCount,
                                     ScheduleStartDate = a.JobStartDateTime,
                                     ScheduleEndDate = a.JobEndDateTime
                                 }).ToList();
                // A null, empty or whitespace-only Search leaves the list unfiltered.
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string strSearch = Search.Trim().ToLower();
                    // Both sides are lowercased, so the match ignores case, and rows with a null
                    // name or type are skipped rather than throwing.
                    lstHistory = lstHistory.Where(a => (a.ScheduleName != null && a.ScheduleName.ToLower().Contains(strSearch)) || (a.JobType != null && a.JobType.ToLower().Contains(strSearch))).ToList();
                }
                // The count is taken after the search but before Skip/Take, so the caller can size
                // its pager.
                recordcount = lstHistory.Count();
                // For example, jtStartIndex 20 and jtPageSize 10 return the 21st to 30th rows. A
                // start past the end gives an empty list.
                return lstHistory.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// The communications one job sent, with their contract, asset and producer; recordcount
        /// is the number of rows returned.
        /// </summary>
        public System.Collections.Generic.List<LORLARIA.Entity.NotificationHistory> GetAllNotificationHistoryDetailsPaging(int clientId, string Search, ref long recordcount, int jobId)
        {
            using (var dbContext = new pidevEntities())
            {
                // Both the job id and the client must match, so a job belonging to another client
                // yields no rows. Every row repeats the job's schedule name, type and start time.
                var lstHistory = dbContext.PI_ServiceCommunication.Where(a => a.ID_PI_Jobs_Completed == jobId
                                            && a.PI_Jobs_Completed.PI_ServiceCommunicationTemplate.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId)
                                 .OrderByDescending(a => a.ID)
                                 .Select(a => new LORLARIA.Entity.NotificationHistory
                                 {
                                     ID = a.ID,
                                     JobID = jobId,
                                     ScheduleName = a.PI_Jobs_Completed.ScheduleName,
                                     JobType = a.PI_Jobs_Completed.JobType,
                                     JobStartDateTime = a.PI_Jobs_Completed.JobStartDateTime,
                                     ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                                     ContractName = a.PI_ContractMaster.ContractName,
                                     ContractNumber = a.PI_ContractMaster.ContractNumber,
                                     AssetName = a.PI_ContractAssets.PI_AssetMaster.AssetName,
                                     ProducerName = a.PI_Entity.Name,
                                     ProducerEmail = a.tblMail.MAIL_TO,
                                     ContractStatusName = a.Status,
                                     CreationDate = a.CommunicationDate
                                 }).ToList();
                // A blank Search keeps every communication of the job.
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string strSearch = Search.Trim().ToLower();
                    // The search covers contract name, contract number, asset name and producer
                    // name, but not producer email or status.
                    lstHistory = lstHistory.Where(a => (a.ContractName != null && a.ContractName.ToLower().Contains(strSearch))
                                                    || (a.ContractNumber != null && a.ContractNumber.ToLower().Contains(strSearch))
                                                    || (a.AssetName != null && a.AssetName.ToLower().Contains(strSearch))
                                                    || (a.ProducerName != null && a.ProducerName.ToLower().Contains(strSearch))).ToList();
                }
                recordcount = lstHistory.Count();
                // The whole filtered list is returned with no paging, so recordcount equals its
                // length.
                return lstHistory;
            }
        }
    }
}
