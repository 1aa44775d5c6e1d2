/*
 * Business-layer operations for project activities, schedules, report submission, notifications,
 * device tokens and project or product settings. Most methods create a new DLADOConnection per
 * call and either return its DataTable unchanged or map its rows into entity lists by column name.
 * The rest query pidevEntities with LINQ, and updateReportSubmission uses both: it writes through
 * the connection, then reads the project id from the context. Many methods share one error
 * pattern: WebFaultException<ExceptionContainer> is rethrown as is, and other exceptions are
 * wrapped by ExceptionContainer.PIException with the method's name. Connections and contexts are
 * held in locals, so calls do not have to happen in any order.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Web;
using PI.Escalation.Data;
using CH.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// BLBPMDefinition
    /// </summary>
    public partial class BLBPMDefinition
    {
        #region Update report submission
        /// <summary>
        /// Update report submission
        /// </summary>
        /// <returns></returns>
        public int updateReportSubmission(string StatusCode, long ActivityID, string observation, int UserID, long InAuditActivity)
        {
            DLADOConnection Connection = new DLADOConnection();

            // The submission is written first, stamped with the server's local current time. The
            // project lookup and the mail below run only after this call returns without throwing.
            Connection.UpdateReportSubmission(ActivityID, UserID, DateTime.Now, observation, InAuditActivity, StatusCode);

            int ProjectID = 0;
            using (var context = new pidevEntities())
            {
                // Reads the owning project id of the execution row. When no row has this
                // ActivityID, FirstOrDefault yields 0, and that 0 is what the caller receives.
                ProjectID = context.PI_BPMActivitiesExecution.Where(a => a.ID == ActivityID).Select(a => a.ProjectId_CH_tblProjectBasics).FirstOrDefault();
                // The mail call is made whatever the lookup found, including a ProjectID of 0. It
                // is given the activity and user, not the project id.
                ProjectUpdationMail("RSA", "Report Submitted", ActivityID, UserID);
            }
            return ProjectID;
        }
        #endregion 

        /// <summary>
        /// GEt the Scheudle for the given ID
        /// </summary>
        /// <returns></returns>
        public BPMDefinitionActiviteslist GetScheduleById(int ParentScheduleId, long activityId, int clientId, int UserID, bool? reviewAll = false)
        {
            try
            {
                BPMDefinitionActiviteslist AllBPMDefinitionActivites = new BPMDefinitionActiviteslist();

                DLADOConnection Connection = new DLADOConnection();

                System.Data.DataTable Table = new System.Data.DataTable();

                long recordCount = 0;
                bool RiskEnabled = false;
                // reviewAll.Value throws InvalidOperationException if a caller passes null
                // explicitly; the default false covers only an omitted argument. The literals 200
                // and 0 and the empty string are passed as they are, recordCount is filled but not
                // returned, and the third out value is discarded.
                Table = Connection.GetScheduleDetailsByID(clientId, UserID, ParentScheduleId, activityId, reviewAll.Value, 200, 0, out recordCount, out RiskEnabled, out _, "");
                // EnableRisk is set before the row check, so it reaches the caller even when the
                // table has no rows.
                AllBPMDefinitionActivites.EnableRisk = RiskEnabled;
                // With no rows, AllBPMActivities is never assigned and keeps whatever the list
                // object starts with.
                if (Table.Rows.Count >= 1)
                {
                    // hdn_IsLocked, hdn_TechnicoId, hdn_UnlockAccess and
                    // hdn_IsCloneInspectionExported are read as non-nullable types. Field<T>
                    // throws InvalidCastException on a DBNull in any of them, while the nullable
                    // columns map DBNull to null.
                    List<BPMDefinitionActivites> ListDetails = Table.AsEnumerable().Select(item => new BPMDefinitionActivites
                    {
                        ActivityName = item.Field<string>("LTE_INSPDETAILS_Label1"),
                        ServiceTypeId_CH_TblMastServiceType = item.Field<int?>("hdn_ServiceId"),
                        agendamentoreID = item.Field<int?>("hdn_ScheduleID"),
                        statusID = item.Field<int?>("hdn_ShedulestatusID"),
                        ActivityStatus = item.Field<string>("hdn_GroupDescription"),
                        ActivityStatusCode = item.Field<string>("hdn_GroupCode"),
                        IsLocked = item.Field<int>("hdn_IsLocked"),
                        Allocatedto = item.Field<int>("hdn_TechnicoId"),
                        IsUnlockAccess = item.Field<int>("hdn_UnlockAccess"),
                        IsCloneInspectionExported = item.Field<bool>("hdn_IsCloneInspectionExported"),
                    }).ToList<BPMDefinitionActivites>();
                    AllBPMDefinitionActivites.AllBPMActivities = ListDetails;
                }

                return AllBPMDefinitionActivites;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Both handlers rethrow the caught exception without wrapping it, unlike the
                // sibling methods that turn general exceptions into a PIException.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete the schedule for the given id
        /// </summary>
        /// <param name="AgendamentorId"></param>
        /// <returns></returns>
        public bool DeleteSchedule(int AgendamentorId)
        {
            DLADOConnection Connection = new DLADOConnection();
            // Returns the data layer's result directly. There is no exception handling, so
            // failures reach the caller unchanged.
            return Connection.DeleteSchedule(AgendamentorId);
        }

        /// <summary>
        /// Update the Schedule Status
        /// </summary>
        /// <param name="AgendamentorId"></param>
        /// <returns></returns>
        public bool UpdateScheduleStatus(int AgendamentorId, int clientId, int lanagueId, int VerticalId, bool IsBO, ref bool IsChecklistExecuted, ref string ErrorMessage)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();
                // The data layer fills IsChecklistExecuted and ErrorMessage through the ref
                // parameters, so the caller's variables hold them even when this method throws.
                Connection.UpdateScheduleStatus(AgendamentorId, clientId, lanagueId, VerticalId, ref IsChecklistExecuted, ref ErrorMessage);

                // A false flag becomes a PIException carrying ErrorMessage. That throw is caught
                // by the handler below and rethrown as a new PIException with the same message, so
                // the method only ever returns true.
                if (!IsChecklistExecuted)
                {
                    throw ExceptionContainer.PIException(ErrorMessage, "UpdateScheduleStatus");
                }
                return IsChecklistExecuted;

            }
            catch (Exception ex)
            {

                // Every failure, including one raised before the data layer set ErrorMessage, is
                // reported with whatever ErrorMessage holds at that moment, not with the caught
                // exception's text.
                throw ExceptionContainer.PIException(ErrorMessage, "UpdateScheduleStatus");
            }
        }

        /// <summary>
        /// Forwards the unlock to the data layer and returns its result, with no exception handling
        /// here.
        /// </summary>
        public bool unlockSchedule(int AgendamentorId)
        {
            DLADOConnection Connection = new DLADOConnection();
            return Connection.UnlockSchedule(AgendamentorId);
        }

        #region Get Project Activity
        /// <summary>
        /// GEt the Activities for the given project
        /// </summary>
        /// <returns></returns>
        public BPMDefinitionActiviteslist GetBPMProjectActivity(long businessverticalID, int clientId, int userId, int projectId)
        {
            try
            {
                BPMDefinitionActiviteslist AllBPMDefinitionActivites = new BPMDefinitionActiviteslist();

                DLADOConnection Connection = new DLADOConnection();

                System.Data.DataTable Table = new System.Data.DataTable();

                long recordCount = 0;

                // Passes empty strings, the literals 500 and 0, and the fixed "BO" argument.
                // recordCount is filled by ref but used only locally.
                Table = Connection.GetInspectionActivityDetails(clientId, businessverticalID, userId, projectId, "", 500, 0, "BO", "", ref recordCount);
                if (Table.Rows.Count >= 1)
                {
                    // ID, ExecutionID and PhaseID are read as non-nullable long, so a DBNull in
                    // any of those columns throws and comes back wrapped as a PIException. Every
                    // other column maps DBNull to null.
                    List<BPMDefinitionActivites> ListDetails = Table.AsEnumerable().Select(item => new BPMDefinitionActivites
                    {
                        ID = item.Field<long>("hdn_ActivityID"),
                        ActivityName = item.Field<string>("LTE_INSPDETAILS_Label1"),
                        ActivityDescription = item.Field<string>("LTE_INSPDETAILS_Label2"),
                        ServiceTypeId_CH_TblMastServiceType = item.Field<int?>("hdn_ServiceId"),
                        Type = item.Field<string>("hdn_Type"),
                        agendamentoreID = item.Field<int?>("hdn_ScheduleID"),
                        StartDate = item.Field<string>("hdn_StartDate"),
                        IsEnable = item.Field<int?>("hdn_IsEnable"),
                        ExecutionID = item.Field<long>("hdn_BPMExecutionID"),
                        EmployeeId = item.Field<string>("hdn_EmployeeId"),
                        EmployeeName = item.Field<string>("LTE_INSPDETAILS_Label4"),
                        ActivityStatus = item.Field<string>("hdn_ActivityStatus"),
                        ActivityStatusCode = item.Field<string>("hdn_ActivityStatusCode"),
                        Allocatedto = item.Field<int?>("hdn_AllocatedTo"),
                        CreatedUserId = item.Field<int?>("hdn_ProjectCreator"),
                        statusID = item.Field<int?>("hdn_ActivityStatusId"),
                        ActivityType = item.Field<string>("hdn_ActivityType"),
                        ReviewAll = item.Field<bool?>("hdn_IsReviewAll"),
                        IsCancelEnable = item.Field<int?>("hdn_IsCancelEnable"),
                        IsAudit = item.Field<int?>("hdn_IsAudit"),
                        IsShowAlternateText = item.Field<bool?>("hdn_IsShowAlternateText"),
                        PhaseID = item.Field<long>("hdn_PhaseID"),
                        IsAllowClone = item.Field<bool?>("hdn_IsAllowClone"),
                        ActualStartDate = item.Field<DateTime?>("hdn_ActualStartDate"),
                        ActualCompletedDate = item.Field<DateTime?>("hdn_ActualCompletedDate"),
                        DurationInterval = item.Field<int?>("hdn_DurationInterval"),
                        IsLocked = item.Field<int?>("hdn_IsLocked"),
                        IsUnlockAccess = item.Field<int?>("hdn_UnlockAccess"),
                        AllowChangeResponse = item.Field<bool?>("hdn_IsAllowToChangeResponse"),
                        EscalationCommentRequired = item.Field<bool?>("hdn_EscalationCommentRequired"),
                        ParentActivityID = item.Field<long?>("hdn_ParentActivityID"),
                        IsPendingInterface = item.Field<bool?>("hdn_IsPendingInterface")
                    }).ToList<BPMDefinitionActivites>();
                    AllBPMDefinitionActivites.AllBPMActivities = ListDetails;
                }

                return AllBPMDefinitionActivites;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // General exceptions are wrapped with the method name. A
                // WebFaultException<ExceptionContainer> is caught first and passes through
                // untouched, so an already built fault is not wrapped a second time.
                throw ExceptionContainer.PIException(ex, "GetBPMProjectActivity");
            }
        }

        /// <summary>
        /// GEt the Activities for the given project
        /// </summary>
        /// <returns></returns>
        public DataTable GetBPMProjectReviewallActivity(long businessverticalID, int clientId, int projectId, long ActivityID, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();

                // The data layer's table is returned as is. pageSize, pageIndex and ActivityID are
                // forwarded unchanged, and recordCount is written back to the caller by ref.
                return Connection.GetInspectionActivityReviewAll(clientId, businessverticalID, projectId,"", pageSize, pageIndex, ActivityID, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // An exception with a non-empty message is replaced by a PIException built from
                // that message alone. One with an empty message is rethrown unchanged.
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetBPMProjectReviewallActivity");
                }
                else
                {
                    throw ex;
                }

            }
        }
        #endregion
        #region GET LIST OF NOTIFICATIONS
        /// <summary>
        /// GEt the List of Notifications 
        /// </summary>
        /// <returns></returns>
        public NotificationList GetNotificationList(int userID, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                NotificationList AllNotifications = new NotificationList();
                DLADOConnection Connection = new DLADOConnection();

                System.Data.DataTable Table = new System.Data.DataTable();
                // recordCount is passed by ref, so the caller gets the count the data layer writes
                // alongside the returned rows.
                Table = Connection.GetNotificationList(userID, pageSize, pageIndex, ref recordCount);

                // When the page is empty, Notifications is left unassigned on the returned object.
                if (Table.Rows.Count >= 1)
                {
                    // Only ActivityID is nullable here, so a DBNull in ID, ID_PI_Entity,
                    // AgendamentorID, CreationDate or the service type column throws
                    // InvalidCastException. Title is taken from the Message column and Message
                    // from NotficationMessage.
                    List<PushNotifications> ListDetails = Table.AsEnumerable().Select(item => new PushNotifications
                    {
                        ID = item.Field<long>("ID"),
                        Title = item.Field<string>("Message"),
                        Message = item.Field<string>("NotficationMessage"),
                        status = item.Field<string>("status"),
                        NotificationCode = item.Field<string>("NotificationCode"),
                        EntityID = item.Field<long>("ID_PI_Entity"),
                        AgendamentorID = item.Field<int>("AgendamentorID"),
                        ActivityID = item.Field<long?>("ID_PI_BPMDefinitionActivites"),
                        Date = item.Field<DateTime>("CreationDate"),
                        ProductID = item.Field<int>("PIServiceTypeId_PI_TblMasterServiceType"),
                    }).ToList<PushNotifications>();
                    AllNotifications.Notifications = ListDetails;
                }
                return AllNotifications;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetNotificationList");
            }
        }
        #endregion
        #region Get Project Activity Details
        /// <summary>
        /// Get the Activity Details
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="activityId"></param>
        /// <returns></returns>
        public DataTable GetBPMProjectActivityDetails(int projectId, int activityId)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();

                // Returns the data layer's table without reshaping it, so callers depend on the
                // column names it produces.
                return Connection.GetBPMProjectActivityDetails(projectId, activityId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMProjectActivityDetails");
            }
        }
        #endregion

        #region Save deivce token
        /// <summary>
        /// Save User token
        /// </summary>
        /// <returns></returns>
        public long SaveUserToken(int UserID, string UserDeviceToken, string DeviceFamily, string IMEINumber)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();

                // Returns the data layer's long result unchanged; its meaning is decided by the
                // data layer.
                return Connection.SaveUserToken(UserID, UserDeviceToken, DeviceFamily, IMEINumber);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserToken");
            }
        }

        /// <summary>
        /// Delete User device Token
        /// </summary>
        /// <param name="IMEINumber"></param>
        /// <returns></returns>
        public long DeleteUserDeviceToken(string IMEINumber)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();

                // The device is identified only by IMEINumber, and the data layer's long result is
                // passed back unchanged.
                return Connection.DeleteUserDeviceToken(IMEINumber);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUserDeviceToken");
            }
        }
        #endregion
        #region Get Project Activity Start Date
        /// <summary>
        /// Get the Activity Start date
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="activityId"></param>
        /// <returns></returns>
        public DateTime GetBPMProjectActivityStartDate(int projectId, int activityId, int phaseId)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();

                // The date comes straight from the data layer. There is no fallback, so a failure
                // surfaces as a PIException, not as a default DateTime.
                return Connection.GetBPMProjectActivityStartDate(projectId, activityId, phaseId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMProjectActivityStartDate");
            }
        }
        #endregion
        /// <summary>
        /// Get the user groups
        /// </summary>
        /// <returns></returns>
        public List<UserGroup> GetUserGroup(int productID, int ClinetId)
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();
                System.Data.DataTable Table = new System.Data.DataTable();
                Table = Connection.GetUserGroup(productID, ClinetId);

                List<UserGroup> ListDetails = new List<UserGroup>();

                // Unlike the activity methods, the mapping also runs on an empty table, so the
                // caller gets an empty list when there are no rows. ID must be non-null in every
                // row.
                ListDetails = Table.AsEnumerable().Select(item => new UserGroup
                {
                    ID = item.Field<long>("ID"),
                    Description = item.Field<string>("Description"),
                }).ToList<UserGroup>();

                return ListDetails;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUserGroup");
            }
        }

        public bool SaveBPMActivityDetails(int ActivityExecutionId, int ProjectServiceId, int UserId, DateTime StartDate, int ModifiedUserId)
        {
            try
            {

                DLADOConnection Connection = new DLADOConnection();
                // Forwards all five values in the same order and returns the data layer's bool.
                // Any non-fault exception is wrapped with the method name.
                return Connection.SaveBPMActivityDetails(
                    ActivityExecutionId, ProjectServiceId,
                    UserId, StartDate, ModifiedUserId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveBPMActivityDetails");
            }
        }


        public bool getApproverIcon(int ProjectID)
        {

            int AssignedCount, EmployeeCount;
            bool flag = false;
            string ApproverStatus = "";
            int? statusID = Convert.ToInt32(0);
            var context = new pidevEntities();
            // Two separate queries read the same project row. If the project does not exist,
            // ApproverStatus and statusID both come back null, so the status test below fails and
            // the flag stays false.
            ApproverStatus = context.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectID).Select(a => a.ApproverStatus).FirstOrDefault();
            statusID = context.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectID).Select(a => a.StatusID_PI_StatusInformation).FirstOrDefault();
            // AssignedCount counts active, undeleted executions of type "T". EmployeeCount counts
            // the same rows restricted to those with an employee, so it can never exceed
            // AssignedCount.
            AssignedCount = context.PI_BPMActivitiesExecution.Where(a => a.ProjectId_CH_tblProjectBasics == ProjectID && a.Type == "T" && a.IsDeleted == false && a.Active == true).Select(a => a.ID).Count();
            EmployeeCount = context.PI_BPMActivitiesExecution.Where(a => a.ProjectId_CH_tblProjectBasics == ProjectID && a.Type == "T" && a.IsDeleted == false && a.Active == true && a.EmployeeId_CH_tblEmployeeBasics != null).Select(a => a.ID).Count();

            // Equal counts mean every such activity has an employee. For example, 4 matching rows
            // with 4 employees and ApproverStatus "RE" give true, while 4 rows with 3 employees
            // give false. A project with no such rows compares 0 == 0 and passes this test.
            if (AssignedCount == EmployeeCount)
            {
                if (ApproverStatus == "PL" || ApproverStatus == "RE" || ApproverStatus == "SP")
                {
                    flag = true;
                }
            }
            // Cancelled Activities has been removed for Cancelled project
            if (statusID == 16)
            {
                // This overrides the result above regardless of the counts or the approver status.
                flag = false;
            }
            return flag;
        }

        public int getDuration(int projectId)
        {
            DLADOConnection Connection = new DLADOConnection();
            DataTable result;
            int duration = 0;
            // Only the first row's Duration is used. A null table or an empty table yields 0, and
            // a DBNull Duration throws InvalidCastException.
            result = Connection.GetDuration(projectId);
            if (result != null)
                duration = result.AsEnumerable().Select(dr => dr.Field<int>("Duration")).FirstOrDefault();
            return duration;
        }

        public string getApproverStatus(int ProjectID)
        {
            string Status = "";
            using (var context = new pidevEntities())
            {
                // The "" start value is overwritten here. A missing project or a null
                // ApproverStatus leaves Status null, and both return paths then give that null.
                Status = context.CH_tblProjectBasics.Where(PB => PB.ProjectId == ProjectID).Select(PB => PB.ApproverStatus).FirstOrDefault();
                if (Status != null)
                    return Status;
            }
            return Status;
        }

        #region Get Audit Type
        /// <summary>
        /// GEt the Audit Type
        /// </summary>
        /// <returns></returns>
        public List<AuditType> getAuditType()
        {
            try
            {
                DLADOConnection Connection = new DLADOConnection();
                System.Data.DataTable Table = new System.Data.DataTable();
                Table = Connection.GetAllAuditType();

                List<AuditType> ListDetails = new List<AuditType>();

                // An empty table yields an empty list, and ID must be non-null in every row.
                ListDetails = Table.AsEnumerable().Select(item => new AuditType
                {
                    ID = item.Field<long>("ID"),
                    Description = item.Field<string>("Description"),
                }).ToList<AuditType>();

                return ListDetails;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "getAuditType");
            }
        }
        #endregion
        /// <summary>
        /// Allow rechedule based on Product configuration
        /// </summary>
        public int? getProductRescheduleconfiguration(int ProjectId)
        {
            int? configurationID;
            using (var context = new pidevEntities())
            {
                // Inner join from the project to its service type. The result is null when the
                // project is missing, when no service type matches PIServiceTypeID, or when
                // rescheduleAuditConfiguration itself is null.
                configurationID = context.CH_tblProjectBasics
                    .Join(context.PI_TblMasterServiceType, a => a.PIServiceTypeID, b => b.PIServiceTypeId, (a, b) => new { a, b })
                    .Where(h => h.a.ProjectId == ProjectId)
                    .Select(h => h.b.rescheduleAuditConfiguration).FirstOrDefault();
            }
            return configurationID;
        }

        public PI_TblMasterServiceType getProductdetails(int ProductId)
        {
            PI_TblMasterServiceType details;
            using (var context = new pidevEntities())
            {
                // Returns the first matching entity, or null if none matches. The context is
                // disposed on return, so the caller uses the entity outside it.
                details = context.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == ProductId).FirstOrDefault();
            }
            return details;
        }

    }
}
