/*
 * Business-layer operations for workflow (BPM) definitions and activities, project approval and
 * history, and notification lookups. Most methods create a fresh DLADOConnection, make one
 * data-access call and turn the returned DataTable rows into entity objects by reading named
 * columns with Field<T>, so a renamed column or an unexpected DBNull surfaces as an exception.
 * Where a try block exists, WebFaultException<ExceptionContainer> is rethrown as is and anything
 * else is wrapped by ExceptionContainer.PIException. Approval methods write a history entry first,
 * then run status-dependent follow-ups. No instance state is shared between calls.
 */
namespace LORLARIA.Business
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using CH.Business;
    using CH.Data;
    using LORLARIA.Data;
    using LORLARIA.Entity;
    using System.Data.Linq;
    using WELMERIA.Utilities;
    using System.Data.SqlClient;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Class BLBPMDefinition
    /// </summary>
    public partial class BLBPMDefinition
    {
        /// <summary>
        /// Public code values kept as const, so any assembly that references them has the literal
        /// copied in at build time and must be rebuilt to pick up a changed value.
        /// </summary>
        public const string NotificationUnReadStatus = "U";

        public const string InspectionCloseType = "INSCLO";

        public const string InspectionRejectionType = "INSREJ";

        public const string InspectionCreateType = "INSCRE";

        public const string NotificationCode = "INS";

        /// <summary>
        /// Gets the  BPM Definition.
        /// </summary>
        /// <param name="ClientID">The client identifier.</param>
        /// <returns>Returns List of  BPM Definitions.</returns>
        public List<BPMDefintion> GetAllBPMDefintion(int ClientID, int LanguageID, int VerticalId, int LoginUserID, string FilterText, int jtPageSize, int jtStartIndex, int ProductID, ref long RecordCount)
        {
            // Starts as an empty list, but it is only returned after the mapping below replaces
            // it; on any failure the method throws instead of returning this empty list.
            var returnAllBPMDefintion = new List<BPMDefintion>();
            try
            {
                //// Data Access Layer Object Initialization
                var dlConnection = new DLADOConnection();

                DataTable dtBPMDefintion = new DataTable();
              
                //// Calling Data Access Layer Method to GetAllBPMDefintion
                var getAllBPMDefintion = dlConnection.GetAllBPMDefintion(ClientID, LanguageID, VerticalId, LoginUserID, FilterText, jtPageSize, jtStartIndex, ProductID, ref RecordCount);
                // Each row becomes one BPMDefintion by column name; the non-nullable reads (long,
                // bool, int) throw InvalidCastException if a row holds DBNull in that column, and
                // a missing column throws ArgumentException, both of which the general catch below
                // wraps.
                returnAllBPMDefintion = getAllBPMDefintion.AsEnumerable().Select(item => new BPMDefintion
                    {
                        ID = item.Field<long>("ID"),
                        BPMName = item.Field<string>("BPMName"),
                        BPMDescription = item.Field<string>("BPMDescription"),
                        UserGroupDescription=item.Field<string>("UserGroupDescription"), 
                        ParallelExecution= item.Field<bool>("ParallelExecution"), 
                        ID_PI_UserGroup= item.Field<long>("ID_PI_UserGroup"), 
                        ClientID_CH_tblclientBasic= item.Field<int>("ClientID_CH_tblclientBasic"), 
                        PIServiceTypeId_PI_TblMasterServiceType= item.Field<int>("PIServiceTypeId_PI_TblMasterServiceType"),
                        Description= item.Field<string>("Description"),
                    }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // Faults already built as ExceptionContainer web faults are rethrown here, so they
                // skip the general handler below and are not wrapped a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Every other exception is wrapped with a label naming the operation, giving
                // callers one exception type to handle.
                throw ExceptionContainer.PIException(ex, "GetAllBPMDefintion");
            }

            // returning BPMDefintion type list
            return returnAllBPMDefintion;
        }
        /// <summary>
        /// Gets the  project list.
        /// </summary>
        /// <param name="ClientID">The client identifier.</param>
        /// <returns>Returns List of  projectlist.</returns>
        public List<ProjectLst> GetProjectList(int ClientID, int LanguageID, int VerticalId, int LoginUserID, string FilterText, int jtPageSize, int jtStartIndex, int ProductID,DateTime StartDate, DateTime  EndDate, ref long RecordCount)
        {
            var returnAllProjectList = new List<ProjectLst>();
            try
            {
                //// Data Access Layer Object Initialization
                var dlConnection = new DLADOConnection();

                DataTable dtBPMDefintion = new DataTable();
                //// Calling Data Access Layer Method to GetAllProjects
                var getAllProjectList = dlConnection.GetAllProjects(ClientID, LanguageID, VerticalId, LoginUserID, FilterText, jtPageSize, jtStartIndex, ProductID, StartDate, EndDate, ref RecordCount);
                // Display fields are filled from differently named columns: projectname from
                // ProjectCode, checklistname from Description, and startdate is read as a string
                // from InspectionDate, so that column must arrive as text or Field<string> throws
                // InvalidCastException.
                returnAllProjectList = getAllProjectList.AsEnumerable().Select(item => new ProjectLst
                {
                    projectname = item.Field<string>("ProjectCode"),
                    checklistname = item.Field<string>("Description"),
                    startdate = item.Field<string>("InspectionDate"),
                    projectId=item.Field<int>("ProjectId")
                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // Same split as above: existing web faults pass through, everything else is
                // wrapped by the next handler.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllBPMDefintion");
            }

            // returning ProjectLst type list
            return returnAllProjectList;
        }

        /// <summary>
        /// Save 
        /// </summary>
        /// <param name="objdata">The objdata.</param>
        /// <returns>ID</returns>
        public long Save(BPMDefintion objdata)
        {
             var returnResult = new List<BPMDefintion>();
             try
             {
                 DLADOConnection dlConnection = new DLADOConnection();
                 DataTable dtBPMDefintion = new DataTable();

                 // The long produced by the data layer's save is returned unchanged; this method
                 // adds no validation of objdata before handing it over.
                 long res = dlConnection.SaveBPMdefintiion(objdata);

                return res;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // Web faults pass through unchanged; other failures are wrapped with the label
                // "Save".
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "Save");
            }
        }

        /// <summary>
        /// Save ACTIVITY
        /// </summary>
        /// <param name="objdata">The objdata.</param>
        /// <returns>ID</returns>
        public long SaveActivity(BPMDefinitionActivites objdata)
        {

            var returnResult = new List<BPMDefinitionActivites>();
            try
            {
                //// Data Access Layer Object Initialization
                DLADOConnection dlBOActivity = new DLADOConnection();

                DataTable dtBPMDefintion = new DataTable();
                //// Calling Data Access Layer Method to SaveActivity

                long res = dlBOActivity.SaveActivity(objdata);



                //insert to rua
                BLFOSyncTables objDetail = new BLFOSyncTables();
                // After the activity is stored, a sync-table record is built that points at the
                // parent definition (ID_PI_BPMDefinition of the activity), not at the activity
                // itself, with the table code taken from the enum member name.
                objDetail.dbId = 0;
                objDetail.dbTableName = "PI_BPMDefinition";
                objDetail.dbTableCode = BLFOSyncTables.enmSyncTables.PI_BPMDEFINITION.ToString();
                objDetail.dbReferenceId = objdata.ID_PI_BPMDefinition;
                objDetail.dbCreatedUserId = objdata.CreatedUserId;
                objDetail.dbModifiedUserId = objdata.ModifiedUserId;
                objDetail.dbClientID = 0;
                objDetail.dbIsDeleted = false;
                // The acting user is ModifiedUserId when set, else CreatedUserId, else 0; for
                // example ModifiedUserId null and CreatedUserId 42 gives 42. The activity save
                // above has already run, and nothing here undoes it if this sync call throws.
                objDetail.SaveFO_SyncTables(((objdata.ModifiedUserId == null) ? (objdata.CreatedUserId == null ? 0 : objdata.CreatedUserId.Value) : objdata.ModifiedUserId.Value), objDetail);


                // The id returned is the one from the activity save, not anything from the sync
                // record.
                return res;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveActivity");
            }
        }

        /// <summary>
        /// Gets notification badge count.
        /// </summary>
        /// <param name="UserID">The user identifier.</param>
        /// <returns>Count</returns>
        public long GetNotificationBadgeCount(int UserID)
        {
            // The badge count is returned straight from the data layer for the given user; only a
            // failure changes the flow, by being wrapped with this method's name.
            var returnResult = new List<BPMDefinitionActivites>();
            try
            {
                //// Data Access Layer Object Initialization
                DLADOConnection dlBOActivity = new DLADOConnection();

                DataTable dtBPMDefintion = new DataTable();
                //// Calling Data Access Layer Method to GetNotificationBadgeCount

                return dlBOActivity.GetNotificationBadgeCount(UserID);
               
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetNotificationBadgeCount");
            }

        }

        /// <summary>
        /// Update the Question Disagreement Questions
        /// </summary>
        /// <param name="QuestionId"></param>
        /// <returns>ID</returns>
        public long updateDisgaree(long QuestionId, int UserID, Boolean IsDisAgree,int agendamentorId)
        {
            // All four arguments go to the data layer's updateDisagree unchanged, and its long
            // result is the return value.
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                DataTable dtBPMDefintion = new DataTable();
                return dlConnection.updateDisagree(QuestionId, UserID, IsDisAgree, agendamentorId);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "updateDisgaree");
            }
        }

        /// <summary>
        /// Insert to Review All Activity Level
        /// </summary>
        /// <param name="ActivityID"></param>
        /// <returns>ReviewAll ActivityID</returns>
        public long InsertReviewAll(long ReviewAllActivityID, int UserID, long ActivityID)
        {
            // Unlike its neighbours this method has no try/catch, so any data-layer exception
            // reaches the caller unwrapped.
            DLADOConnection dlConnection = new DLADOConnection();
            DataTable dtBPMDefintion = new DataTable();
            return dlConnection.InsertReviewAllActivity(ReviewAllActivityID, UserID, ActivityID);
        }

        /// <summary>
        /// Delete WorkFlow
        /// </summary>
        /// <param name="WorkflowID"></param>
        /// <returns>1 - Success 0 -Failed</returns>
        public int DeleteWorkFlow(long WorkflowID)
        {
            // returncode holds whatever the data layer returns for the delete; the 0 start value
            // is never returned on failure because exceptions are rethrown.
            int returncode = 0;
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                returncode = dlConnection.DeleteWorkflow(WorkflowID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteWorkFlow");
            }
            return returncode;
        }

        /// <summary>
        /// Remove Workflow Activity
        /// </summary>
        /// <param name="WorkflowActivity"></param>
        /// <returns>1 - Success 0 -Failed</returns>
        public int DeleteWorkFlowActivity(long WorkflowActivity, long WorkflowID)
        {
            // Both the activity id and its workflow id are handed to the data layer, and its int
            // result is returned unchanged.
            int returncode = 0;
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                returncode = dlConnection.DeleteWorkfloActivity(WorkflowActivity, WorkflowID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteWorkFlowActivity");
            }
            return returncode;
        }

        /// <summary>
        /// Project Approver status
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="userId"></param>
        /// <returns>Approver status</returns>
        public string getProjectApproverstatus(int projectId, int userId)
        {
            // No exception handling here, so failures from the status lookup propagate unwrapped.
            DLADOConnection dlConnection = new DLADOConnection();

            return dlConnection.getProjectApproverStatus(projectId, userId);
        }

        /// <summary>
        /// Project Status
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="scheduleId"></param>
        /// <returns>Project status</returns>
        public string GetProjectStatus(int projectId, int scheduleId = 0)
        {
            // scheduleId defaults to 0 and is passed through as given, so callers that omit it
            // send 0 to the data layer.
            return new DLADOConnection().GetProjectStatus(projectId, scheduleId);
        }

        /// <summary>
        /// Project Approvel
        /// </summary>
        /// <param name="ProjectId"></param>
        /// <param name="userId"></param>
        /// <returns>ProjectId</returns>
        public int ScheduleApprove(int ProjectId, int userId, string observation, string Status, int clientId)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            string approverType = "";
            string HistoryType = "";
            // Status picks both the notification wording and the history code: "A" gives
            // Approved/AP, "R" gives Rejected/RE, and any other value, including null, gives
            // ReSubmitted/SA.
            if (Status == "A")
            {
                approverType = "Approved";
                HistoryType = "AP";
            }
            else if (Status == "R")
            {
                HistoryType = "RE";
                approverType = "Rejected";
            }
            else
            {
                HistoryType = "SA";
                approverType = "ReSubmitted";
            }
            // History is written and the comment notification sent for every status, before the
            // approval-only steps below.
            dlConnection.saveProjectHistory(ProjectId, observation, userId, HistoryType);
            NotifyComments(ProjectId, clientId, userId, approverType);
            // Only approval clears the approve-required flag and sends the after-approval
            // notification; for example Status "R" stops after the history entry and the comment
            // notification.
            if (Status == "A")
            {
                dlConnection.UpdateApproveRequired(ProjectId);
                NotificationAfterApproval(ProjectId, clientId);
            }
            // The ProjectId argument is returned as received, not a value from the data layer.
            return ProjectId;
        }

        /// <summary>
        /// Project Approvel
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="userId"></param>
        /// <returns>projectId</returns>
        public int ScheduleApproveAudit(int projectId, int userId, string observation, string status, int clientId, DateTime? reScheduleDate)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            List<PI_BPMActivitiesExecution> activities = new List<PI_BPMActivitiesExecution>();
            string approverType = "";
            string HistoryType = "";
            // "A" maps to Accepted/AP and "R" to Rejected/RE. Any other status with a reschedule
            // date is treated as an acceptance: status is overwritten to "A", the history code is
            // AP and the activities are rescheduled first. With neither, both strings stay empty
            // and the history entry is saved with an empty type.
            if (status == "A")
            {
                approverType = "Accepted";
                HistoryType = "AP";
            }
            else if (status == "R")
            {
                HistoryType = "RE";
                approverType = "Rejected";
            }
            else if (reScheduleDate != null)
            {
                HistoryType = "AP";
                status = "A";
                approverType = "ReSchedule";
                // Its bool result is not checked, so the history and notification steps below run
                // even when rescheduling logged an error and returned false.
                ReScheduleActvities(projectId, userId, reScheduleDate);
            }

            dlConnection.saveProjectHistory(projectId, observation, userId, HistoryType);

            // Because the reschedule branch set status to "A", that path also clears
            // approve-required and sends the comment notification, with "ReSchedule" as the
            // wording.
            if (status == "A")
            {
                dlConnection.UpdateApproveRequired(projectId);
                NotifyComments(projectId, clientId, userId, approverType);
            }
            // Rejection goes only to notifyafterReject; unlike ScheduleApprove, the rejected path
            // here does not call NotifyComments.
            if (status == "R")
            {
                notifyafterReject(projectId, clientId, userId, approverType);
            }
            return projectId;
        }


        /// <summary>
        /// Recomputes start dates for a project's activities of type "T", chained from the chosen
        /// date, and writes each one through the data layer; returns true when every row was
        /// written and false after logging any exception.
        /// </summary>
        public bool ReScheduleActvities(int projectId, int userId, DateTime? reScheduleDate)
        {
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();

                List<PI_BPMActivitiesExecution> activities = new List<PI_BPMActivitiesExecution>();

                // Reading .Value throws InvalidOperationException when reScheduleDate is null; the
                // catch below turns that into a logged error and a false result.
                DateTime newDate = reScheduleDate.Value;

                using (pidevEntities db = new pidevEntities())
                {
                    // No ordering is applied, so the chain of dates below follows the order in
                    // which the query returns the rows.
                    activities = db.PI_BPMActivitiesExecution.Where(a => a.ProjectId_CH_tblProjectBasics == projectId && a.Type == "T").ToList();
                    // Update first Activity startdate with date choosen in app

                    for (int i = 0; i < activities.Count; i++)
                    {
                        // The first activity takes the chosen date and becomes the anchor; a later
                        // one with a DurationInterval starts that many days after the anchor and
                        // becomes the new anchor; one without an interval copies the anchor but
                        // does not move it. Example: chosen day 10, intervals null, 3, null, 2
                        // give days 10, 13, 13, 15.
                        if (i == 0)
                        {
                            activities[i].StartDate = reScheduleDate.Value;
                            newDate = activities[i].StartDate;
                        }
                        else if (activities[i].DurationInterval != null)
                        {
                            activities[i].StartDate = newDate.AddDays(Convert.ToInt32(activities[i].DurationInterval));
                            newDate = activities[i].StartDate;
                        }
                        else
                        {
                            activities[i].StartDate = newDate;
                        }

                        // The entities are changed only to carry the computed dates; the context
                        // is disposed without saving, so each date is stored through
                        // UpdateReschedule, one call per activity.
                        dlConnection.UpdateReschedule(projectId, userId, activities[i].ID, activities[i].StartDate);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false; rows already updated before the
                // failure keep their new dates.
                Logger.ErrorLog(ex);
                return false;
            }
        }



        /// <summary>
        /// Project Approvel
        /// </summary>
        /// <param name="ProjectId"></param>
        /// <param name="userId"></param>
        /// <returns>ProjectId</returns>
        public int AuditScheduleApproval(int ProjectId, int userId, string observation, string Status, int clientId)
        {
            // Here one code serves as the history type: "A" gives AP, "R" gives RE, and any other
            // value, including null, gives SA.
            DLADOConnection dlConnection = new DLADOConnection();
            string approverType = "";
            if (Status == "A")
            {
                approverType = "AP";
            }
            else if (Status == "R")
            {
                approverType = "RE";
            }
            else
            {
                approverType = "SA";
            }
            dlConnection.saveProjectHistory(ProjectId, observation, userId, approverType);

            // Only approval runs the audit-specific approve-required update; no notifications are
            // sent from this method for any status.
            if (Status == "A")
            {
                dlConnection.UpdateApproveRequiredAudit(ProjectId);
            }
            return ProjectId;
        }

        /// <summary>
        /// Gets the schedule approval status
        /// </summary>
        /// <param name="ProjectId"></param>
        /// <returns>List of approval status</returns>
        public List<GetApprovalStatusModel> GetApprovalScheduled(int ProjectId)
        {
            var returnResult = new List<GetApprovalStatusModel>();
            try
            {
                //// Data Access Layer Object Initialization
                DLADOConnection dlConnection = new DLADOConnection();
                // Creation of DataTable for BPMDefinition
                DataTable dtBPMDefintion = new DataTable();

                // Each row maps to one status entry; IsScheduleApproval is read as a non-nullable
                // bool, so a DBNull there throws and is wrapped below.
                returnResult = dlConnection.GetApprovalScheduled(ProjectId).AsEnumerable().Select(item => new GetApprovalStatusModel
                {
                    scheduleApproval = item.Field<bool>("IsScheduleApproval"),
                    approverStatus = item.Field<string>("ApproverStatus"),
                }).ToList();

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetApprovalScheduled");
            }

            // returning GetApprovalStatusModel type list
            return returnResult;
        }

        /// <summary>
        /// Gets the  BPM Definition.
        /// </summary>
        /// <param name="workflowId">The workflow identifier.</param>
        /// <returns>Returns the BPM Definition.</returns>
        public BPMDefintion GetBPMDefinition(long workflowId)
        {
            // The new object is replaced by FirstOrDefault below, so when no row matches the
            // method returns null, not an empty definition. Only the first row is used, nullable
            // columns (NotificationID, StartNo, IsScheduleApproval, IsSnagFlow) map DBNull to
            // null, and ProductName is filled from the ProductCode column.
            var returnResult = new BPMDefintion();
            try
            {
                //// Data Access Layer Object Initialization
                var dlConnection = new DLADOConnection();
                
                // Creation of DataTable for BPMDefinition
                DataTable dtBPMDefintion = new DataTable();

                //// Calling Data Access Layer Method to GetBPMDefinition
                returnResult = dlConnection.GetBPMDefintion(workflowId).AsEnumerable().Select(item => new BPMDefintion
                {
                    ID = item.Field<long>("ID"),
                    BPMName = item.Field<string>("BPMName"),
                    BPMDescription = item.Field<string>("BPMDescription"),
                    UserGroupDescription = item.Field<string>("UserGroupDescription"),
                    ParallelExecution = item.Field<bool>("ParallelExecution"),
                    ID_PI_UserGroup = item.Field<long>("ID_PI_UserGroup"),
                    ClientID_CH_tblclientBasic = item.Field<int>("ClientID_CH_tblclientBasic"),
                    ProductName = item.Field<string>("ProductCode"),
                    PIServiceTypeId_PI_TblMasterServiceType = item.Field<int>("PIServiceTypeId_PI_TblMasterServiceType"),
                    Notification = item.Field<long?>("NotificationID"),
                    Separator = item.Field<string>("Separator"),
                    StartNo = item.Field<int?>("StartNo"),
                    ScheduleApproval = item.Field<bool?>("IsScheduleApproval"),
                    SnagFlow = item.Field<bool?>("IsSnagFlow")
                }).FirstOrDefault();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMDefinition");
            }

            return returnResult;
        }
         /// <summary>
        /// get project comments
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns>Returns the project history.</returns>
        public ProjectHistorylist getProjectHistory(int projectId)
        {
            var getprojecthistory = new ProjectHistorylist();
            var dldetails = new DLADOConnection();
            var commentsHistory = new DataTable();

            // The empty table created above is replaced by the data-layer result; there is no
            // try/catch, so failures propagate unwrapped.
            commentsHistory = dldetails.getProjectCommentsHistory(projectId);

            // Each history row contributes only its comment text and employee name; an empty table
            // yields an empty list.
            getprojecthistory.lstHistrycomments = commentsHistory.AsEnumerable().Select(item => new ProjectHistory
            {
                Comments = item.Field<string>("Comments"),
                EmployeeName = item.Field<string>("EmployeeName"),
            }).ToList();
            return getprojecthistory;
        }

      public string getProjectEstablishment(int ProjectID)
        {

            string val = "";
            using (pidevEntities db = new pidevEntities())
            {
                // The two Where filters combine as an AND: GoObjectType must equal the literal
                // exactly, including its trailing space, and ProjectId must match. The first
                // matching ObjectName is returned, null when none; with several matches and no
                // ordering, which one is returned is not fixed.
                val = db.CH_tblProjectObjects.Where(P => P.GoObjectType == "O ").Where(P=>P.ProjectId==ProjectID).Select(P =>P.ObjectName).FirstOrDefault();

            }
            return val;
        }


      public string getProjectEstablishmentName(string EstablishmentName)
      {

          string parentName = "";
          using (pidevEntities db = new pidevEntities())
          {
              // Looks up an establishment by exact name and returns its ParentEstablishmentName,
              // or null when no establishment has that name.
              parentName = db.PI_Establishment.Where(P => P.NameofEstablishment == EstablishmentName).Select(P => P.ParentEstablishmentName).FirstOrDefault();
          }
          return parentName;
      }

        /// <summary>
        /// Gets the  BPM activities.
        /// </summary>
        /// <param name="workflowId">The workflow identifier.</param>
        /// <returns>Returns List of  BPM activities.</returns>
        public BPMDefinitionActiviteslist GetBPMActivity(long workflowId, int ParentID, string Parallel)
        {
            var returnResult = new BPMDefinitionActiviteslist();
            try
            {
                //// Data Access Layer Object Initialization
                var dlConnection = new DLADOConnection();

                DataTable dtBPMDefintion = new DataTable();

                //// Calling Data Access Layer Method to GetBPMActivity
                dtBPMDefintion = dlConnection.GetBPMActivity(workflowId, ParentID, 0);
                // With no rows AllBPMActivities is not assigned, so callers see whatever the new
                // BPMDefinitionActiviteslist holds by default.
                if (dtBPMDefintion.Rows.Count >= 1)
                {
                    var list = dtBPMDefintion.AsEnumerable().Select(item => new BPMDefinitionActivites
                    {
                        ID = item.Field<long>("ID"),
                        ActivityName = item.Field<string>("ActivityName"),
                        ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
                        ActivityDescription = item.Field<string>("ActivityDescription"),
                        ServiceTypeId_CH_TblMastServiceType = item.Field<int?>("ServiceTypeId_CH_TblMastServiceType"),
                        ParentId = item.Field<int?>("ParentId"),
                        NoofChildTasks = item.Field<int?>("NoofChildTasks"),
                        Parallel = Parallel,
                        PhaseID = item.Field<long>("PhaseID")
                    }).ToList();

                    returnResult.AllBPMActivities = list;
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMActivity");
            }

            //// returning BPMDefinitionActiviteslist
            return returnResult;
        }

        /// <summary>
        /// Gets the review all activities of a project.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>Returns List of  BPM activities.</returns>
        public BPMDefinitionActiviteslist GetBPMProjectReviewallBOActivity(long businessverticalID, int clientId, int projectId, long ActivityID)
        {
            var returnResult = new BPMDefinitionActiviteslist();
            try
            {
                var dlConnection = new DLADOConnection();
                var dtBPMDefintion = new DataTable();
                // projectId is widened to long for the data layer, and the filter text, 500 and 0
                // are passed as fixed values rather than taken from the caller.
                dtBPMDefintion = dlConnection.GetInspectionReviewallActivityDetails(clientId, businessverticalID, (long)projectId, "", 500, 0, ActivityID);
                if (dtBPMDefintion.Rows.Count >= 1)
                {


                    // Two ids are kept apart: ID is the definition activity id from
                    // ID_PI_BPMDefinitionActivites, while ExecutionID comes from the row's own ID
                    // column. StartDate is read as text from StartDatestring, and the Boolean?
                    // flags keep DBNull as null instead of throwing.
                    var list = dtBPMDefintion.AsEnumerable().Select(item => new BPMDefinitionActivites
                    {
                        ID = item.Field<long>("ID_PI_BPMDefinitionActivites"),
                        ActivityName = item.Field<string>("ActivityName"),
                        Type = item.Field<string>("Type"),
                        agendamentoreID = item.Field<int?>("AgendamentorId_CH_tblagendamentor"),
                        StartDate = item.Field<string>("StartDatestring"),
                        ExecutionID = item.Field<long>("ID"),
                        EmployeeName = item.Field<string>("EmployeeName"),
                        ActivityStatus = item.Field<string>("ActivityStatus"),
                        ActivityStatusCode = item.Field<string>("StatusCode"),
                        Allocatedto = item.Field<int?>("EmployeeId_CH_tblEmployeeBasics"),
                        statusID = item.Field<int?>("ID_PI_BPMActivityStatus"),
                        ActivityType = item.Field<string>("ActivityType"),
                        ReviewAll = (item.Field<Boolean?>("ReviewAll")),
                        AllowDisagree = item.Field<Boolean?>("IsAllowDisagree"),
                        AllowChangeResponse = item.Field<Boolean?>("IsAllowToChangeResponse"),
                        ShowHiddenQus = item.Field<Boolean?>("ShowHiddenQuestions"),
                        IsEnableResult = item.Field<Boolean?>("IsEnableResult"),
                        CompleteWorkflow = item.Field<Boolean?>("CompleteWorkflow"),
                        IsAllowClone = item.Field<Boolean?>("IsAllowClone"),
                        serviceType = item.Field<string>("ServiceType"),
                    }).ToList();
                    returnResult.AllBPMActivities = list;
                }

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMProjectReviewallBOActivity");
            }

            //// returning BPMDefinitionActiviteslist
            return returnResult;
        }

        /// <summary>
        /// Gets the workflow activity comments.
        /// </summary>
        /// <param name="projectID">The project identifier.</param>
        /// <returns>Returns List of  comments.</returns>
        public BPMcommentslist GetWorkflowActivityComments(long projectID)
        {
            
            var returnResult = new BPMcommentslist();
            try
            {
                //// Data Access Layer Object Initialization
                DLADOConnection dlConnection = new DLADOConnection();

                DataTable dtBPMcomments = new DataTable();

                //// Calling Data Access Layer Method to GetWorkflowActivityComments
                dtBPMcomments = dlConnection.GetWorkflowActivityComments(projectID);
                // Unlike the activity methods, both branches assign lstComments, so callers always
                // get a list, empty when the project has no comments.
                if (dtBPMcomments.Rows.Count >= 1)
                {
                    // ModifiedDate and EmployeeId are read as non-nullable, so a comment row with
                    // DBNull in either column throws and is wrapped below.
                    var list = dtBPMcomments.AsEnumerable().Select(item => new BPMComments
                    {
                        ID = item.Field<long>("ID"),
                        ActivityName = item.Field<string>("ActivityName"),
                        Observation = item.Field<string>("Observation"),
                        EmployeeName = item.Field<string>("EmployeeName"),
                        ModifiedDate = item.Field<DateTime>("ModifiedDate"),
                        EmployeeId = item.Field<int>("EmployeeId_CH_tblEmployeeBasics"),
                    }).ToList();

                    returnResult.lstComments = list;
                    return returnResult;
                }
                else
                {
                    returnResult.lstComments = new List<BPMComments>();
                    return returnResult;
                }

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetWorkflowActivityComments");
            }
        }

        /// <summary>
        /// Gets the notification definitions.
        /// </summary>
        /// <param name="clientID">The client identifier.</param>
        /// <returns>Returns List of  notification definitions.</returns>
        public List<NotificationDefinition> GetNotification(int clientID)
        {
            //// Data Access Layer Object Initialization
            var dlConnection = new DLADOConnection();

            DataTable dtNotificationDefintion = new DataTable();

            // No try/catch here, so data-layer failures reach the caller unwrapped; each row
            // yields only its ID and NotificationName.
            var getAllNotificationDefintion = dlConnection.GetNotification(clientID);
            var returnAllNotificationDefintion = getAllNotificationDefintion.AsEnumerable().Select(item => new NotificationDefinition
            {
                ID = item.Field<long>("ID"),
                NotificationName = item.Field<string>("NotificationName"),
            }).ToList();

            //// returning NotificationDefinition type list
            return returnAllNotificationDefintion;
        }
        

        /// <summary>
        /// Update the Deleted Activity
        /// </summary>
        /// <param name="ActivityList"></param>
        /// <returns>ProjectId</returns>
        public int IsdeletedUpdatedActivity(List<BPMActivitiesExecution> ActivityList, int ProjectId, int userID)
        {
            int k = 0;
            DLADOConnection dlConnection = new DLADOConnection();
            // One data-layer call per activity, using only its ID; a null list throws
            // NullReferenceException, an empty list does nothing, and a failure midway leaves
            // earlier activities already updated.
            for (k = 0; k < ActivityList.Count; k++)
            {
                dlConnection.UpdateisDeleted(ActivityList[k].ID, ProjectId, userID);
            }
            // The ProjectId argument is returned as received, whatever the individual updates did.
            return ProjectId;
        }

        /// <summary>
        /// Save approver details
        /// </summary>
        /// <param name="ProjectID">The project identifier.</param>
        /// <returns>ID</returns>
        public long SaveProjectApproverStatus(int ProjectID, string Status,long TypeofAudit,string scopeofAudit)
        {
            var returnResult = new BPMDefinitionActiviteslist();
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                // A new Guid is generated on every call and passed along with the status, so
                // repeated saves for the same project each send a different key.
                Guid stakeholdersRoleTypeKey = Guid.NewGuid();

                dlConnection.SaveProjectApproverStatus(ProjectID, Status, TypeofAudit, scopeofAudit, stakeholdersRoleTypeKey);
                // The int ProjectID is returned, widened to long, rather than any value from the
                // data layer.
                return ProjectID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveProjectApproverStatus");
            }
        }


        /// <summary>
        /// Save approver Status Schedule
        /// </summary>
        /// <param name="ProjectID">The project identifier.</param>
        /// <returns>ID</returns>
        public long SaveProjectApproverStatusSchedule(int ProjectID, string Status)
        {
            var returnResult = new BPMDefinitionActiviteslist();
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                // This uses the data layer's two-argument overload, so no audit type, scope or
                // Guid key is sent, unlike SaveProjectApproverStatus.
                dlConnection.SaveProjectApproverStatus(ProjectID, Status);
                 return ProjectID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveProjectApproverStatusSchedule");
            }
        }

    }
}
