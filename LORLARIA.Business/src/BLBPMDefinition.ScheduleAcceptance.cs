/*
 * Business-layer operations on project workflows: moving a project's schedule through its
 * acceptance states, starting an inspection escalation, reading BPM definitions and per-user
 * activity trees, saving activity executions, and resetting executions when a review-all step is
 * rejected. Most methods open a fresh DLADOConnection, or a short-lived pidevEntities context for
 * LINQ lookups, and keep nothing between calls. InspectionEscalation is the exception: it also
 * reads the class's escalationConnection member. The read methods turn DataTable or DataSet rows
 * into entity or Phaselist objects and nest activities under phases through helper methods. Most
 * methods wrap failures with ExceptionContainer.PIException and a method label, but let
 * WebFaultException<ExceptionContainer> through unchanged.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Escalation.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PI.Support;
using System.Data;
using Newtonsoft.Json;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.WordReport;


namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {
        /// <summary>
        /// Maps the requested acceptance state to one data-layer call, with a status code and
        /// number passed exactly as written, plus any notifications. On every path that does not
        /// throw it returns true. The translated outcome text goes back through errorMessage.
        /// States with no branch get an empty string, and so do branches whose write or reschedule
        /// did not succeed.
        /// </summary>
        public bool SendForScheduleAcceptance(int clientId, int verticalId, int languageId, int userId, int projectId, SendForAcceptanceState acceptanceState, string comments, ref string errorMessage, DateTime? rescheduleDate = null)
        {
            BPMDefinitionActiviteslist clsBpmDefintion = new BPMDefinitionActiviteslist();
            try
            {
                DLADOConnection obj = new DLADOConnection();
                string ResultString = "";
                // Status is set only for Accepted and Rejected, which are the only branches that
                // pass it to NotifyComments.
                string Status = string.Empty;
                if (acceptanceState == SendForAcceptanceState.Accepted)
                {
                    Status = "Accepted";
                }
                else if (acceptanceState == SendForAcceptanceState.Rejected)
                {
                    Status = "Rejected";
                }
                // The client and vertical pair is resolved once, before branching, so every state
                // writes against the same business vertical ID.
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

                if (acceptanceState == SendForAcceptanceState.Planned)
                {
                    // Planned writes but sets no message, so errorMessage ends up empty.
                    obj.SendForScheduleAcceptance( businessVerticalId, userId, projectId, "AR", 24, comments);
                }
                else if (acceptanceState == SendForAcceptanceState.Scheduled)
                {
                    // The approval notification and success text depend on the write returning a
                    // positive count. A zero or negative result leaves the message empty but still
                    // returns true.
                    if (obj.SendForScheduleAcceptance( businessVerticalId, userId, projectId, "PL", 25, comments) > 0)
                    {
                        NotificationAuditApproveRequired(projectId, clientId);
                        ResultString = Translation.GetString(clientId, verticalId, languageId, "Msg_SendScheduleAcceptanceSuccessfully", "Schedule Acceptance sent successfully");
                    }
                }
                else if (acceptanceState == SendForAcceptanceState.Accepted)
                {
                    obj.SendForScheduleAcceptance( businessVerticalId, userId, projectId, "AP", 1, comments);
                      NotifyComments(projectId, clientId, userId, Status);
                    ResultString = Translation.GetString(clientId, verticalId, languageId, "Msg_ScheduleAcceptedSuccessfully", "Schedule Accepted successfully");
                }
                else if (acceptanceState == SendForAcceptanceState.Rejected)
                {
                    // The reject notification is sent before the status write, and the comments
                    // notification after it.
                    notifyafterReject(projectId, clientId, userId, "Rejected");
                    obj.SendForScheduleAcceptance( businessVerticalId, userId, projectId, "RE", 24, comments);

                    NotifyComments(projectId, clientId, userId, Status);
                    ResultString = Translation.GetString(clientId, verticalId, languageId, "Msg_ScheduleRejectedSuccessfully", "Schedule Rejected successfully");
                }
                else if (acceptanceState == SendForAcceptanceState.ReScheduled)
                {
                    // The schedule is written as "AP" only when ReScheduleActvities reports
                    // success. rescheduleDate is passed through even when it is null.
                    if (ReScheduleActvities(projectId, userId, rescheduleDate))
                    {
                        obj.SendForScheduleAcceptance( businessVerticalId, userId, projectId, "AP", 1, comments);
                        ResultString = Translation.GetString(clientId, verticalId, languageId, "Msg_ReScheduledSuccessfully", "ReScheduled successfully");
                    }
                }

                errorMessage = ResultString;
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SendForAcceptance");
            }
        }

        /// <summary>
        /// Looks up the escalation workflow configured for the product. If one exists, it records
        /// an escalation execution for the project, starting at that workflow's first detail step.
        /// It returns the data layer's result, or 0 when no workflow or no detail row is found.
        /// </summary>
        public long InspectionEscalation(int ProductID,int ProjectID, DateTime DueDate, int UserID,bool IsUpdate)
        {
            try
            {
                long? EsacalationWorkflowID;
                var Result = 0L;
                EscalationExecution obj = new EscalationExecution();
                List<PI_EscalationWorkFlowDetails> objDetails = new List<PI_EscalationWorkFlowDetails>();

                using (pidevEntities _db = new pidevEntities())
                {
                    // FirstOrDefault yields null both when no service type row matches ProductID
                    // and when the row has no workflow configured.
                    EsacalationWorkflowID = _db.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == ProductID).Select(a => a.ID_PI_EscalationInspectionWorkFlow).FirstOrDefault();

                    if (EsacalationWorkflowID != null)
                    {
                        // The lowest detail ID is taken as the first step. For example, detail IDs
                        // 7, 9 and 12 give minval 7, so objDetails holds only row 7 and ActivityID
                        // becomes 7. With no details, minval is 0 and the list stays empty.
                        var minval = _db.PI_EscalationWorkFlowDetails.Where(b => b.ID_PI_EscalationWorkFlow == EsacalationWorkflowID).OrderBy(a => a.ID).Select(a => a.ID).FirstOrDefault();
                        objDetails = _db.PI_EscalationWorkFlowDetails.Where(a => a.ID_PI_EscalationWorkFlow == EsacalationWorkflowID && a.ID == minval).ToList();
                    }
                }

                if (EsacalationWorkflowID != null && objDetails.Count > 0)
                {
                    obj.Inspection_ID = ProjectID;
                    // The alert date comes from escalationConnection with zero and null arguments,
                    // not from DueDate.
                    obj.AlertDate = escalationConnection.GetAlterDate(0, 0, null);
                    obj.ActivityID = objDetails[0].ID;
                    obj.CreationDate = DateTime.Now;
                    obj.CreatorUserId = UserID;
                    obj.IsUpdate = IsUpdate;
                    Result = new DLADOConnection().UpdateEscalationExecution(obj);
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this one rethrows every exception without
                // wrapping it in PIException.
                throw ex;
            }
        }

        /// <summary>
        /// Converts the stored activity rows of one workflow into entities. An empty table gives an
        /// empty list, never null.
        /// </summary>
        public List<PI_BPMDefinitionActivites> GetBPMDefintionList(long workflowId)
        {
            List<PI_BPMDefinitionActivites> lstActivity = new List<PI_BPMDefinitionActivites>();
            try
            {
                DLADOConnection obj = new DLADOConnection();
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable = obj.GetBPMDefintionList(workflowId);
                if (dataTable.Rows.Count >= 1)
                {
                    lstActivity = (from item in dataTable.AsEnumerable()
                                   select new PI_BPMDefinitionActivites
                                   {
                                       // Field<T> with a non-nullable type such as long, int or
                                       // bool throws when the column holds DBNull. The catch below
                                       // then wraps that as a PIException. Only the fields typed
                                       // as nullable tolerate database nulls.
                                       ID = item.Field<long>("ID"),
                                       ActivityName = item.Field<string>("ActivityName"),
                                       ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
                                       ServiceTypeId_CH_TblMastServiceType = item.Field<int?>("ServiceTypeId_CH_TblMastServiceType"),
                                       DurationType = item.Field<string>("DurationType"),
                                       DurationInterval = item.Field<int?>("DurationInterval"),
                                       ReInspectionRequired = item.Field<bool>("ReInspectionRequired"),
                                       ActivityType = item.Field<string>("ActivityType"),
                                       ParentId = item.Field<int>("ParentId"),
                                       PhaseID = item.Field<long?>("PhaseID"),
                                       Type = item.Field<string>("Type"),
                                       IsAllowParallel = item.Field<bool>("IsAllowParallel"),
                                       ID_PI_NotificationDefinition = item.Field<long?>("ID_PI_NotificationDefinition"),
                                       Failed_ID_PI_NotificationDefinition = item.Field<long?>("Failed_ID_PI_NotificationDefinition"),
                                       RevisionRequired = item.Field<bool>("RevisionRequired"),
                                       Separator = item.Field<string>("Separator"),
                                       StartNo = item.Field<int>("StartNo"),
                                       ReviewAll = item.Field<bool>("ReviewAll"),
                                       IsEnableResult = item.Field<bool?>("IsEnableResult"),
                                       IsAllowDisagree = item.Field<bool?>("IsAllowDisagree"),
                                       IsAllowToChangeResponse = item.Field<bool?>("IsAllowToChangeResponse"),
                                       CompleteWorkflow = item.Field<bool?>("CompleteWorkflow"),
                                       ShowHiddenQuestions = item.Field<bool?>("ShowHiddenQuestions"),
                                       AllowDynamicActivity = item.Field<bool>("AllowDynamicActivity"),
                                       BOMNotRequired = item.Field<bool>("BOMNotRequired"),
                                       LayoutNotRequired = item.Field<bool>("LayoutNotRequired"),
                                       IsAllowMultipleUsers = item.Field<bool?>("IsAllowMultipleUsers"),
                                       IsAllUserEditAccess = item.Field<bool?>("IsAllUserEditAccess"),


                                   }).ToList();
                }
                return lstActivity;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMDefintionList");
            }
            
        }
    
        /// <summary>
        /// Turns a sequence of addresses into one comma-separated string by way of JSON
        /// serialization.
        /// </summary>
        public string EmailStringConversion(IEnumerable<string> MailIDs)
        {

            var emailresult = JsonConvert.SerializeObject(MailIDs);
            emailresult = (emailresult.Replace("\"", string.Empty)).Trim();
            // An empty sequence serializes to "[]", whose length is exactly 2, so it is returned
            // unchanged as "[]" rather than as an empty string.
            if (emailresult.Length > 2)
            {
                emailresult = emailresult.Substring(1, emailresult.Length - 2);

            }

            return emailresult;

        }


        /// <summary>
        /// Builds a phase tree for one user's view of an entity's activities. The data layer must
        /// return a DataSet with at least three tables.
        /// </summary>
        public GetActivitiesResult GetBPMActivityUserDetails(int UserId, long entityId, int ChecklistID, long activityId,int ProjectId,int IsAudit)
        {
            DataSet dt;
            GetActivitiesResult obj = new GetActivitiesResult();
            try
            {
                DLADOConnection objBpmExecution = new DLADOConnection();
                dt = new System.Data.DataSet();
                dt = objBpmExecution.GetBPMActivityUserDetails(UserId, entityId, ChecklistID, activityId, ProjectId,IsAudit);

                // Table 0 supplies the phases. Tables 1 and 2 are passed with each phase's ID to
                // GetActivities to fill its children. Tables 1 and 2 are read only inside the
                // projection, so a result with an empty table 0 never touches them.
                List<Phaselist> lstPhase = (from item in dt.Tables[0].AsEnumerable()
                                            select new Phaselist
                                            {
                                                // The phase row's own ID is stored as PhaseID here,
                                                // whereas GetBPMDefinitionByID stores it as ID and
                                                // sets PhaseID to 0.
                                                PhaseID = item.Field<long>("ID"),
                                                ActivityName = item.Field<string>("ActivityName"),
                                                ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
                                                ActivityDescription = item.Field<string>("ActivityDescription"),
                                                ActivityDetails = GetActivities(dt.Tables[1], dt.Tables[2], item.Field<long>("ID")),
                                                Type = item.Field<string>("Type"),

                                                IsScheduleApproval = item.Field<bool>("IsScheduleApproval")
                                            }).ToList<Phaselist>();

                obj.Phaselist = lstPhase;
                return obj;

            }
            catch(WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMActivityUserDetails");
            }
           
        }


        /// <summary>
        /// Passes the definition ID to the data layer and returns its answer. Errors are wrapped
        /// under the "GetRevisionValue" label.
        /// </summary>
        public bool GetRevisionValue(long ID_BPMDefinition)
        {
            try
            {
                DLADOConnection objBpmExecution = new DLADOConnection();
                return objBpmExecution.GetRevision(ID_BPMDefinition);
            }
            catch(WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetRevisionValue");
            }
          
        }
        /// <summary>
        /// Asks the data layer for the review-all value of one activity within a definition and
        /// parent.
        /// </summary>
        public bool GetReviewvalue(long ID_BPMDefinition, long ActivityID, int ParentID)
        {
            try
            {
                DLADOConnection objBpmExecution = new DLADOConnection();
                return objBpmExecution.GetReviewAll(ID_BPMDefinition, ActivityID, ParentID);
            }
            catch(WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetRevisionValue");
            }
           
        }


        /// <summary>
        /// Builds the phase tree of a whole BPM definition. Only table-0 rows whose Type is exactly
        /// "P" become phases.
        /// </summary>
        public GetActivitiesResult GetBPMDefinitionByID(int userId, long ID_BPMDefinition)
        {
            DataSet ds;
            GetActivitiesResult obj = new GetActivitiesResult();
            try
            {
                DLADOConnection objBpmExecution = new DLADOConnection();
                ds = new System.Data.DataSet();
                ds = objBpmExecution.GetBPMActivityById(ID_BPMDefinition);

                List<Phaselist> lstPhase = (from item in ds.Tables[0].AsEnumerable()
                                            where item.Field<string>("Type") == "P"
                                            select new Phaselist
                                            {
                                                // ID carries the phase row's key and PhaseID is
                                                // fixed at 0. GetBPMActivities receives the full
                                                // table 0 as well as table 1, so child activities
                                                // can be picked from the same rows.
                                                ID = item.Field<long>("ID"),
                                                PhaseID = 0,
                                                ActivityName = item.Field<string>("ActivityName"),
                                                ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
                                                ActivityDescription = item.Field<string>("ActivityDescription"),
                                                ActivityDetails = GetBPMActivities(ds.Tables[0], ds.Tables[1], item.Field<long>("ID")),
                                                Type = item.Field<string>("Type"),
                                                SortOrder = item.Field<long?>("SortOrder")
                                            }).ToList<Phaselist>();

                obj.Phaselist = lstPhase;
                return obj;

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBPMDefinitionByID");
            }

        }

       
       
        /// <summary>
        /// Saves an activity execution, then updates the related inspection escalation from the
        /// same object.
        /// </summary>
        public long SaveUserActivity(BPMActivitiesExecution objdata)

        {
            BPMDefinitionActiviteslist clsBpmDefintion = new BPMDefinitionActiviteslist();
            try
            {
                var results = new DLADOConnection().SaveUserActivity(objdata);
                // The escalation update runs only after the save returns. If the save throws, no
                // escalation change is attempted. The save's result is what gets returned.
                UpdateInspectionEscalation(objdata);
                return results;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserActivity");
            }
        }

        /// <summary>
        /// Passes through to the data layer and returns its value unchanged.
        /// </summary>
        public long UpdateProjectStatus(int projectId,int UserID)
        {
            BPMDefinitionActiviteslist clsBpmDefintion = new BPMDefinitionActiviteslist();
            try
            {
                return new DLADOConnection().UpdateProjectStatus(projectId, UserID);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "UpdateProjectStatus");
            }
        }

        /// <summary>
        /// Returns the ProjectID it was given, not anything produced by the data-layer write.
        /// </summary>
        public long SaveProjectApproverStatus(int ProjectID, string Status)
        {
            BPMDefinitionActiviteslist clsBpmDefintion = new BPMDefinitionActiviteslist();
            try
            {
                new DLADOConnection().SaveProjectApproverStatus(ProjectID, Status);
                return ProjectID;

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveProjectApproverStatus");
            }
        }

        /// <summary>
        /// Handles a close ("CL") or reject ("RE") decision on a review-all step. Any other
        /// statusCode only runs the initial lookups. In every case that does not throw, it returns
        /// ReviewAllActivity.
        /// </summary>
        public long RejectByReviewAll(long ActivityID, string statusCode, long ReviewAllActivity, int UserID, string Observation, long InActiveReviewAll)
        {
            DLADOConnection obj = new DLADOConnection();
            try
            {
                List<PI_BPMActivitiesExecution> rejectActivity = new List<PI_BPMActivitiesExecution>();
                List<long> ids = new List<long>();
                int? AgendamentorId;
                using (pidevEntities _db = new pidevEntities())
                {
                    // The rejected activity's AgendamentorId groups the rows to reset. Every
                    // active execution row sharing that value is loaded.
                    AgendamentorId = _db.PI_BPMActivitiesExecution.Where(SC => SC.ID == ActivityID && SC.Active == true).Select(SC => SC.AgendamentorId_CH_tblagendamentor).FirstOrDefault();

                    // These entities are used after the context is disposed, so nothing is
                    // tracked. Changes reach the database only through the DLADOConnection calls
                    // below.
                    rejectActivity = _db.PI_BPMActivitiesExecution.Where(SC => SC.Active == true && SC.AgendamentorId_CH_tblagendamentor == AgendamentorId).ToList();
                }

                if (statusCode == "CL")
                {
                    obj.ClosedReviewallActivity(ActivityID, UserID, DateTime.Now, Observation, InActiveReviewAll, ReviewAllActivity, statusCode);
                }
                if (statusCode == "RE")
                {
                    // Each reset is two writes on the same objects. First the rows go to status 4
                    // and inactive through UpdateRejectActivity. Then they go to status 6 and
                    // active, with modifier stamps and a cleared Observation, through
                    // UpdateExecutionReject. The first write must finish before the objects are
                    // mutated again.
                    for (int i = 0; i < rejectActivity.Count; i++)
                    {
                        rejectActivity[i].ID_PI_BPMActivityStatus = 4;
                        rejectActivity[i].Active = false;

                    }
                    obj.UpdateRejectActivity(rejectActivity);

                    for (int j = 0; j < rejectActivity.Count; j++)
                    {
                        rejectActivity[j].ID_PI_BPMActivityStatus = 6;
                        rejectActivity[j].Active = true;
                        rejectActivity[j].ModifiedDate = DateTime.Now;
                        rejectActivity[j].ModifiedUserId = UserID;
                        rejectActivity[j].Observation = null;
                    }

                    obj.UpdateExecutionReject(rejectActivity);
                    // The rejection mail is built from the rows as they stand after the second
                    // write's changes.
                    ProjectUpdationRejectionMail(rejectActivity);

                    using (LORLARIA.Data.pidevEntities _db = new LORLARIA.Data.pidevEntities())
                    {
                        int ProjectID = 0;
                        int SortOrder = 0;
                        // If the review-all row is missing or inactive, both lookups give 0, so
                        // the query below matches only project 0 rows with a negative sort order.
                        SortOrder = _db.PI_BPMActivitiesExecution.Where(a => a.ID == ReviewAllActivity && a.Active == true).Select(a => a.SortOrder).FirstOrDefault();
                        ProjectID = _db.PI_BPMActivitiesExecution.Where(a => a.ID == ReviewAllActivity && a.Active == true).Select(a => a.ProjectId_CH_tblProjectBasics).FirstOrDefault();
                        var IDs = _db.PI_BPMActivitiesExecution.Where(a => a.ID < ReviewAllActivity && a.ProjectId_CH_tblProjectBasics == ProjectID).Select(a => a.ID).ToList();

                        // Earlier review-all task rows in the same project are reset the same way.
                        // For example, if the review-all step has SortOrder 5, active rows with
                        // ReviewAll true, Type "T" and SortOrder 2 or 4 are reset, but one at
                        // SortOrder 6 is not.
                        rejectActivity = _db.PI_BPMActivitiesExecution.Where(SC => SC.ProjectId_CH_tblProjectBasics == ProjectID && SC.Active == true && SC.SortOrder < SortOrder && SC.Active == true && SC.ReviewAll == true && SC.Type == "T").ToList();

                        if (rejectActivity.Count > 0)
                        {
                            for (int i = 0; i < rejectActivity.Count; i++)
                            {
                                rejectActivity[i].ID_PI_BPMActivityStatus = 4;
                                rejectActivity[i].Active = false;

                            }
                            obj.UpdateRejectActivity(rejectActivity);

                            for (int j = 0; j < rejectActivity.Count; j++)
                            {
                                rejectActivity[j].ID_PI_BPMActivityStatus = 6;
                                rejectActivity[j].Active = true;
                                rejectActivity[j].ModifiedDate = DateTime.Now;
                                rejectActivity[j].ModifiedUserId = UserID;
                                rejectActivity[j].Observation = null;
                            }

                            obj.UpdateExecutionReject(rejectActivity);
                        }
                    }
                    // The review-all activity is closed with "RE" only after both groups of rows
                    // have been reset.
                    obj.ClosedReviewallActivity(ActivityID, UserID, DateTime.Now, Observation, InActiveReviewAll, ReviewAllActivity, statusCode);
                }
                return ReviewAllActivity;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "RejectByReviewAll");
            }
        }
        /// <summary>
        /// Returns true when any active execution row has a lower sort order than the given
        /// activity in its project. A missing activity gives a SortOrder of 0.
        /// </summary>
        public bool getStatus(long ActivityID)
        {
            int SortOrder = 0;
            int ProjectID = 0;
            List<PI_BPMActivitiesExecution> rejectActivity = new List<PI_BPMActivitiesExecution>();
            using (pidevEntities _db = new pidevEntities())
            {
                SortOrder = _db.PI_BPMActivitiesExecution.Where(SC => SC.ID == ActivityID && SC.Active == true).Select(SC => SC.SortOrder).FirstOrDefault();
                ProjectID = _db.PI_BPMActivitiesExecution.Where(SC => SC.ID == ActivityID && SC.Active == true).Select(SC => SC.ProjectId_CH_tblProjectBasics).FirstOrDefault();

                // The comparison is strict, so the activity itself and rows that share its sort
                // order never count.
                rejectActivity = _db.PI_BPMActivitiesExecution.Where(SC => SC.ProjectId_CH_tblProjectBasics == ProjectID && SC.SortOrder < SortOrder && SC.Active == true).ToList();
            }
            if (rejectActivity.Count > 0)
            {
                return true;
            }
            return false;
        }

    }
}
