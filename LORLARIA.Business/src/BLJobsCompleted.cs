/*
 * Records runs of message jobs and reads their notification history. SaveJobCompleted opens a run
 * row from a service communication template and returns its ID. UpdateJobsCompleted later receives
 * that ID in a JobsCompleted model and stores the status, counts and end time. The two paging
 * methods forward their filters to IDLJobsCompleted, return its list, and pass the total count
 * back through the ref argument.
 */
using System;
using System.Collections.Generic;
using CH.Entity;
using CH.Business;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLJobsCompleted : BaseBusiness
    {
        private readonly IDLJobsCompleted _iDLJobsCompleted;

        /// <summary>
        /// Codes stored in the JobType column: IMS for JobType.Immediate and SCH for every other
        /// JobType value.
        /// </summary>
        private const string Immediate = "IMS";
        private const string Schedule = "SCH";

        public BLJobsCompleted()
        {
            _iDLJobsCompleted = new DLJobsCompleted();
        }


        /// <summary>
        /// Get all Notification History with pagination
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="recordcount"></param>
        /// <param name="Search"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public List<NotificationHistory> GetAllNotificationHistoryPaging(int clientId, int languageId, int verticalId, int jtStartIndex, int jtPageSize, ref long recordcount, string Search, DateTime fromDate, DateTime toDate)
        {
            try
            {
                pidevEntities dbcontext = new pidevEntities();
                List<NotificationHistory> Lolist = new List<NotificationHistory>();
                // recordcount is passed by ref so the data layer can set the total for the grid
                // alongside the returned list.
                Lolist = _iDLJobsCompleted.GetAllNotificationHistoryPaging(clientId, Search, fromDate, toDate, jtStartIndex, jtPageSize, ref recordcount);
                return Lolist;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllNotificationHistoryPaging");
            }
        }


        /// <summary>
        /// Get all Notification History detail with pagination
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="recordcount"></param>
        /// <param name="Search"></param>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public List<NotificationHistory> GetAllNotificationHistoryDetailsPaging(int clientId, int languageId, int verticalId,  ref long recordcount, string Search, int jobId)
        {
            try
            {
                pidevEntities dbcontext = new pidevEntities();
                List<NotificationHistory> Lolist = new List<NotificationHistory>();
                // Unlike the list above, this call forwards no start index or page size. Rows are
                // selected only by clientId, Search and jobId, and recordcount again comes back
                // through ref.
                Lolist = _iDLJobsCompleted.GetAllNotificationHistoryDetailsPaging(clientId, Search, ref recordcount, jobId);
                return Lolist;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllNotificationHistoryDetailsPaging");
            }
        }

        /// <summary>
        /// Save the job for Scheduled Messages
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="userId"></param>
        /// <param name="serviceTemplateId"></param>
        /// <param name="jobType"></param>
        /// <returns></returns>
        public long SaveJobCompleted(int clientId, int userId, long serviceTemplateId, JobType jobType)
        {
            var loData = new BLServiceCommunicationTemplate().GetServiceCommunicationTemplate(serviceTemplateId);

            // An unknown template id returns 0 and adds no row, so 0 means nothing was saved.
            if (loData == null)
            {
                return 0;
            }

            PI_Jobs_Completed loItem = new PI_Jobs_Completed();
            // The row keeps its own copy of the template's settings at start time, so later edits
            // to the template leave this run's row unchanged.
            loItem.IntervalDays = loData.IntervalDays;
            loItem.ID_PI_ServiceCommunicationTemplate = loData.ID;
            loItem.ID_PI_EmailTemplates = loData.ID_PI_EmailTemplates;
            loItem.RelatorioTemplateId_CH_tblRelatorioTemplate = loData.RelatorioTemplateId_CH_tblRelatorioTemplate;
            loItem.ConditionField = loData.ConditionField;
            loItem.ScheduleName = loData.TemplateDescription;
            loItem.IsResend = loData.IsResend;
            // CreatedDate and JobStartDateTime come from two separate GetCurrentDateTime(clientId)
            // calls, so they can differ slightly.
            loItem.CreatedDate = GetCurrentDateTime(clientId);
            loItem.CreatedUserId = userId;
            loItem.JobStartDateTime = GetCurrentDateTime(clientId);
            // Only JobType.Immediate maps to IMS; any other value is stored as SCH. For example,
            // Immediate becomes IMS and Schedule becomes SCH.
            if (jobType == JobType.Immediate)
            {
                loItem.JobType = Immediate;
            }
            else
            {
                loItem.JobType = Schedule;
            }
            _iDLJobsCompleted.Add(loItem);
            // Neither this method nor the update below has a try/catch, so exceptions reach the
            // caller unwrapped.
            return loItem.ID;
        }

        /// <summary>
        /// Update the job status
        /// </summary>
        /// <param name="objJobsCompleted"></param>
        /// <returns></returns>
        public long UpdateJobsCompleted(JobsCompleted objJobsCompleted)
        {
            // An unknown ID returns 0 without an update. Otherwise only the status, counts and end
            // time are replaced, and the data set at save time, including JobStartDateTime, is
            // kept.
            PI_Jobs_Completed lodata = _iDLJobsCompleted.GetJobsCompletedById(objJobsCompleted.ID);
            if (lodata == null)
            {
                return 0;
            }
            lodata.JobStatus = objJobsCompleted.JobStatus;
            lodata.InspectionCount = objJobsCompleted.InspectionCount;
            lodata.SuccessCount = objJobsCompleted.SuccessCount;
            lodata.JobEndDateTime = objJobsCompleted.JobEndDateTime;
            _iDLJobsCompleted.Update(lodata);
            return lodata.ID;
        }

    }
}
