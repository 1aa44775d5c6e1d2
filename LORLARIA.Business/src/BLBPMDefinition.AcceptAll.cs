/*
 * Applies a bulk review decision to a project's workflow executions, stores the decision, and on
 * project completion can generate a report and send notifications. It also holds thin wrappers
 * over DLADOConnection, an escalation trigger, and helpers that turn DataTable rows into activity
 * and user lists. SaveAcceptAll branches on the review status: 3 sets each listed reviewer's
 * active executions to status 3, while 4 moves matching executions through status 4 and then 6 and
 * sends rejection mail. Entity contexts are opened in short using blocks and disposed before the
 * loaded entities are handed to objConnect. GetActivities and GetBPMActivities call GetUsers or
 * GetUsersGroups once per row, matching on that row's ID.
 */
#region NameSpaces

using LORLARIA.Data;
using System;
using System.Linq;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Core.Objects;
using System.ServiceModel.Web;
using CH.Business;
using System.Data;
using System.Configuration;

#endregion

namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {
        /// <summary>
        /// Only StatusID values 3 and 4 change executions; any other value goes straight to
        /// objConnect.SaveAcceptAll. Returns the ID produced by that call.
        /// </summary>
        public long SaveAcceptAll(LORLARIA.Entity.ReviewList objdata, int UserID)
        {
            try
            {
                DLADOConnection objConnect = new DLADOConnection();
                int AgendamentorID = 0;
                int ProjectID = objdata.ProjectID;
                int status = objdata.StatusID;
                int ActivityID = objdata.ActivityID;
                string Observation = objdata.Observation;
                // Reused by every query below, and each query replaces it, so after a loop it
                // holds only the last batch loaded.
                List<PI_BPMActivitiesExecution> lstactivity = new List<PI_BPMActivitiesExecution>();

                if (status == 3)
                {

                    // An empty lstReview skips all per-reviewer updates, but the closing mail and
                    // the final save still run.
                    for (int i = 0; i < objdata.lstReview.Count; i++)
                    {
                        AgendamentorID = objdata.lstReview[i].AgendamentorID;
                        // No SaveChanges is called on this context, so the status edits below
                        // reach the store only through the objConnect calls.
                        using (var db = new pidevEntities())
                        {
                            lstactivity = (from SC in db.PI_BPMActivitiesExecution where SC.ProjectId_CH_tblProjectBasics == ProjectID && SC.Active == true && SC.AgendamentorId_CH_tblagendamentor == AgendamentorID select SC).ToList();
                        }
                        for (int j = 0; j < lstactivity.Count; j++)
                        {
                            lstactivity[j].ID_PI_BPMActivityStatus = 3;
                        }
                        objConnect.UpdateRejectActivity(lstactivity);
                        objConnect.AgreeAll(AgendamentorID, ProjectID);
                    }
                    // Sent once after all reviewers are processed, not once per reviewer.
                    ProjectUpdationMail("IN", "Closed", ActivityID, UserID); 
                }
                if (status == 4)
                {
                    for (int i = 0; i < objdata.lstReview.Count; i++)
                    {
                        AgendamentorID = objdata.lstReview[i].AgendamentorID;
                        using (var db = new pidevEntities())
                        {
                            // Only executions at status 3, 9 or 10 are rejected. That reviewer's
                            // executions at any other status keep their state.
                            lstactivity = (from SC in db.PI_BPMActivitiesExecution where SC.ProjectId_CH_tblProjectBasics == ProjectID && SC.Active == true && SC.AgendamentorId_CH_tblagendamentor == AgendamentorID && (SC.ID_PI_BPMActivityStatus == 3 || SC.ID_PI_BPMActivityStatus == 9 || SC.ID_PI_BPMActivityStatus == 10) select SC).ToList();
                        }
                        // An empty result skips both updates and the mail for this reviewer, and
                        // the loop moves on to the next reviewer.
                        if (lstactivity.Count > 0)
                        {
                            for (int j = 0; j < lstactivity.Count; j++)
                            {
                                // First pass: mark each execution rejected (4), deactivate it, and
                                // record the current ActivityID as Reviewer.
                                lstactivity[j].ID_PI_BPMActivityStatus = 4;
                                lstactivity[j].Active = false;
                                lstactivity[j].Reviewer = ActivityID;

                            }
                            // Must run before the second pass, because the same objects are
                            // overwritten below. Calling it later would send status 6 values
                            // instead of the rejection.
                            objConnect.UpdateRejectActivity(lstactivity);
                            #region Update Rejection Acceptance
                            // Second pass on the same objects: reopens them as status 6 and
                            // active, stamps UserID and the current time, and clears Observation
                            // before UpdateExecutionReject.
                            for (int k = 0; k < lstactivity.Count; k++)
                            {
                                lstactivity[k].ID_PI_BPMActivityStatus = 6;
                                lstactivity[k].Active = true;
                                lstactivity[k].ModifiedDate = DateTime.Now;
                                lstactivity[k].ModifiedUserId = UserID;
                                lstactivity[k].Observation = null;

                            }
                            objConnect.UpdateExecutionReject(lstactivity);

                            #endregion
                            // Receives the list after the second pass, so the mail sees status 6
                            // executions.
                            ProjectUpdationRejectionMail(lstactivity); // Mail
                        }
                    }

                    #region Update When Sequence Activity
                    using (var db = new pidevEntities())
                    {
                        int SortOrder = 0;
                        // If ActivityID has no active execution, FirstOrDefault yields 0. The
                        // query below then matches only rows with a negative SortOrder.
                        SortOrder = db.PI_BPMActivitiesExecution.Where(a => a.ID == ActivityID && a.Active == true).Select(a => a.SortOrder).FirstOrDefault();
                        // Reopens earlier review-all task executions of the project. For example,
                        // a current SortOrder of 5 selects active "T" rows with ReviewAll set and
                        // SortOrder below 5.
                        lstactivity = (from SC in db.PI_BPMActivitiesExecution where SC.ProjectId_CH_tblProjectBasics == ProjectID && SC.Active == true && SC.SortOrder < SortOrder && SC.ReviewAll == true && SC.Type == "T" select SC).ToList();
                        if (lstactivity.Count > 0)
                        {
                            for (int j = 0; j < lstactivity.Count; j++)
                            {
                                lstactivity[j].ID_PI_BPMActivityStatus = 4;
                                lstactivity[j].Active = false;
                                lstactivity[j].Reviewer = ActivityID;

                            }
                            objConnect.UpdateRejectActivity(lstactivity);
                            #region Update Rejection Acceptance
                            // Same two-pass rejection as the reviewer loop, except Observation is
                            // left unchanged here.
                            for (int k = 0; k < lstactivity.Count; k++)
                            {
                                lstactivity[k].ID_PI_BPMActivityStatus = 6;
                                lstactivity[k].Active = true;
                                lstactivity[k].ModifiedDate = DateTime.Now;
                                lstactivity[k].ModifiedUserId = UserID;

                            }
                            objConnect.UpdateExecutionReject(lstactivity);

                            #endregion
                            ProjectUpdationRejectionMail(lstactivity); // Mail
                        }
                    }


                    #endregion
                }

                // A rejection is stored as status 1 for the activity itself, after the executions
                // have been handled above.
                if (status == 4) { status = 1; }
                long ID = objConnect.SaveAcceptAll(ActivityID, status, Observation);
                #region Report
                string menuCode = "";
                int? ReportMaster = null;
				
				using (pidevEntities db = new pidevEntities())
                    {
                     // Null when the project row or its status is missing, which skips the whole
                     // completion block.
                     ReportMaster = db.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectID).Select(a => a.StatusID_PI_StatusInformation).FirstOrDefault();
                     // Follows WELMERIA_UI to Enterprise_UI to the project's service type. Null
                     // when no join path exists, so the AUDIT check below is false.
                     menuCode = (from a in db.WELMERIA_UI join b in db.Enterprise_UI on a.ID equals b.ID_WELMERIA_UI join c in db.CH_tblProjectBasics on b.PIServiceTypeId_PI_TblMasterServiceType equals c.PIServiceTypeID where c.ProjectId == ProjectID select a.MenuCode).FirstOrDefault();
                    }

                if (ReportMaster != null)
                {
                    // Completion handling runs only when the project's status value is 10.
                    if (ReportMaster == 10)
                    {
                        // FirstOrDefault leaves these at 0 when no default language or vertical
                        // exists, and ClientID null becomes 0 in the call below.
                        long LanguageID = 0;
                        int? ClientID = 0;
                        long VerticalID = 0;
                        using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
                        {
                            LanguageID = dc.Languages.Where(p => p.IsDefault == true).Select(p => p.ID).FirstOrDefault();
                            ClientID = dc.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectID).Select(a => a.ClientId).FirstOrDefault();
                            VerticalID = dc.Verticals.Where(a => a.IsDefault == true).Select(a => a.ID).FirstOrDefault();
                        }
                        BLReportGenerationV3 dlLib = new BLReportGenerationV3();
                        // Report generation is opt-in. A missing setting skips it, and "1" or
                        // "true" in any letter case enables it.
                        string ExtReport = ConfigurationManager.AppSettings.Get("GetExistReport");
                        if (ExtReport != null && (ExtReport == "1" || ExtReport.ToLower() == "true"))
                        {
                            // LanguageID and VerticalID are cast from long to int for this call.
                            dlLib.V3GenerateProjectReport(ClientID ?? 0, (int)LanguageID, (int)VerticalID, UserID, ProjectID, 0, "PDF", "BO");
                        }
                        if (menuCode == "AUDIT")
                        {
                            TaskNotification(ProjectID);
                        }
                        // Runs whenever the status value is 10, whether or not a report was
                        // generated or the menu code matched.
                        notificationAfterStatusChange(ProjectID, "PROJECT_COMPLETE");
                    }
                }
                #endregion
                return ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped with the method name so the caller can tell where
                // it came from.
                throw ExceptionContainer.PIException(ex, "SaveAcceptAll");
            }
        }
        /// <summary>
        /// Passes the arguments to the data layer and returns its result unchanged. Errors follow
        /// the same two-level handling as SaveAcceptAll.
        /// </summary>
        public long CancelActivity(long ActivityID,int userID,int ClientID)
        {
            LORLARIA.Entity.BPMDefinitionActiviteslist objdef = new BPMDefinitionActiviteslist(); 
            try
            {
                DLADOConnection objConnect = new DLADOConnection();
                return objConnect.CancelActivity(ActivityID, userID, ClientID); 
               
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CancelActivity");
            }
        }


   
       
        /// <summary>
        /// Always returns 0. Calls InspectionEscalation only when the stored escalation date for
        /// the project differs from objdata.StartDate.
        /// </summary>
        public long UpdateInspectionEscalation(BPMActivitiesExecution objdata)
        {

            int ProjectID;
            long ID = 0;
            using (var db = new pidevEntities())
            {
                // An unknown objdata.ID gives ProjectID 0, so the later lookups use project 0.
                ProjectID = db.PI_BPMActivitiesExecution.Where(a => a.ID == objdata.ID).Select(a=>a.ProjectId_CH_tblProjectBasics).FirstOrDefault();
                var lst = ((from a in db.PI_BPMActivitiesExecution join b in db.CH_tblAgendamentor on a.AgendamentorId_CH_tblagendamentor equals b.AgendamentorId where a.ID == objdata.ID select b.IsPrimary)).FirstOrDefault();
                // FirstOrDefault without ordering takes whichever escalation row the query returns
                // first for the project.
                var ModifiedDate = db.PI_EscalationExecution.Where(a => a.ProjectID_CH_tblProjectBasics == ProjectID).Select(a => a.ActionDate).FirstOrDefault();
                // .Value throws InvalidOperationException when the project has no service type or
                // does not exist.
                var ServiceTypeId = db.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectID).Select(a => a.PIServiceTypeID).FirstOrDefault().Value;
                // A matching date means an escalation for this start date is already recorded, so
                // the method returns without escalating again.
                if (ModifiedDate != null && ModifiedDate == objdata.StartDate)
                {
                    return ID;
                }

                else
                {
                    // ModifiedUserId is cast to int, which throws if it is null.
                    InspectionEscalation(ServiceTypeId, ProjectID, objdata.StartDate, (int)objdata.ModifiedUserId, true);
                }
            }
            return ID;


        }


        /// <summary>
        /// Delegates to the data layer with the arguments unchanged.
        /// WebFaultException&lt;ExceptionContainer&gt; is rethrown, and other exceptions are
        /// wrapped with the method name.
        /// </summary>
        public long SaveNotificationStatus(long NotificationID, string Status,int UserID)
        {
            LORLARIA.Entity.BPMDefinitionActiviteslist objdef = new BPMDefinitionActiviteslist();
            try
            {
                DLADOConnection objConnect = new DLADOConnection();
                return objConnect.SaveNotificationStatus(NotificationID, Status, UserID);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveNotificationStatus");
            }
        }
		
        /// <summary>
        /// Keeps rows whose "ID" equals the given ID and maps each to a UserDetail. No match
        /// returns an empty list. Field&lt;T&gt; throws if a column's type differs or a value-type
        /// column holds null.
        /// </summary>
        public List<UserDetail> GetUsers(DataTable dt, long ID)
        {
            List<UserDetail> lstUsers = new List<UserDetail>();
            return dt.AsEnumerable()
           .Where(item => item.Field<long>("ID") == ID)
           .Select(item => new UserDetail
           {
               UserID = item.Field<int>("EmployeeId"),
                EmployeeName = item.Field<string>("EmployeeName")
           }).ToList();
        }

        /// <summary>
        /// The result length equals the number of rows whose activity column matches ID. For
        /// example, three matching rows give a three-element array.
        /// </summary>
        public long[] GetUsersGroups(DataTable dt, long ID)
        {
            long[] lstUsers = new long[20];
            return dt.AsEnumerable()
           .Where(item => item.Field<long>("ID_PI_BPMDefinitionActivites") == ID)
           .Select(item => item.Field<long>("ID_PI_UserGroup")).ToArray();           
        }

        /// <summary>
        /// Selects the activities of one phase. Each activity's users come from a full scan of dt1
        /// filtered by that activity's ID, so the work grows with the row count of dt times that of
        /// dt1.
        /// </summary>
        public List<ActivityDetails> GetActivities(DataTable dt,DataTable dt1, long ID)
        {
            List<ActivityDetails> lstActivity = new List<ActivityDetails>();
            return dt.AsEnumerable()
           .Where(item => item.Field<long>("PhaseID") == ID)
           .Select(item => new ActivityDetails
           {
               ID = item.Field<long>("ID"),
               ActivityName = item.Field<string>("ActivityName"),
               DurationType = item.Field<string>("DurationType"),
               DurationInterval = item.Field<int?>("DurationInterval"),
               ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
               UserDetail = GetUsers(dt1, item.Field<long>("ID")),
               AllowParallel = item.Field<bool>("IsAllowParallel"),
               IsAllowMultipleUsers = item.Field<bool?>("IsAllowMultipleUsers"),
               Type = item.Field<string>("Type"),
               ActivityType = item.Field<string>("ActivityType"),
               ReviewAll = item.Field<bool>("ReviewAll"),
               ID_PI_BPMDefinitionActivites_GoTo = item.Field<long?>("ID_PI_BPMDefinitionActivites_GoTo")
           }).ToList();
        }

        /// <summary>
        /// Like GetActivities but limited to Type "T", with user group IDs from dt1 instead of user
        /// details. Non-nullable bool columns must not hold null or Field&lt;bool&gt; throws.
        /// </summary>
        public List<ActivityDetails> GetBPMActivities(DataTable dt, DataTable dt1, long ID)
        {
            List<ActivityDetails> lstActivity = new List<ActivityDetails>();
            return dt.AsEnumerable()
           .Where(item => item.Field<long>("PhaseID") == ID && item.Field<string>("Type") == "T")
           .Select(item => new ActivityDetails
           {
               ID = item.Field<long>("ID"),
               ActivityName = item.Field<string>("ActivityName"),
               DurationType = item.Field<string>("DurationType"),
               DurationInterval = item.Field<int?>("DurationInterval"),
               ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
               Type = item.Field<string>("Type"),
               ActivityType = item.Field<string>("ActivityType"),
               ID_PI_UserGroup = GetUsersGroups(dt1, item.Field<long>("ID")),               
               PhaseID = item.Field<long>("PhaseID"),
               ParentId = item.Field<int?>("ParentId"),
               ReInspectionRequired = item.Field<bool>("ReInspectionRequired"),
               SortOrder = item.Field<long?>("SortOrder"),
               AllowParallel = item.Field<bool>("IsAllowParallel"),
               hdn_IsAllowClone = item.Field<bool>("hdn_IsAllowClone"),
               IsAllowMultipleUsers = item.Field<bool?>("IsAllowMultipleUsers"),                   
               ServiceTypeId_CH_TblMastServiceType = item.Field<int?>("ServiceTypeId_CH_TblMastServiceType"),
               hdn_IsAllowToChangeResponse = item.Field<bool?>("IsAllowToChangeResponse"),
               hdn_AcceptLabelDescription = item.Field<string>("hdn_AcceptLabelDescription"),
               hdn_RejectLabelDescription = item.Field<string>("hdn_RejectLabelDescription"),
               hdn_SignNotRequired = item.Field<bool>("hdn_SignNotRequired"),
               hdn_TaskNotRequired = item.Field<bool>("hdn_TaskNotRequired"),
               hdn_IsCommentsMandatory = item.Field<bool>("hdn_IsCommentsMandatory"),

           }).ToList(); 
        }

        /// <summary>
        /// With no rows from the data layer, returns an empty BPMDefinitionActiviteslist whose
        /// AllBPMActivities is left unset. Otherwise it holds only ID and ActivityName for each
        /// row.
        /// </summary>
        public BPMDefinitionActiviteslist GETActivityList(long workflowId,long ActivityID,bool ReInspection, long PhaseID)
        {
            BPMDefinitionActiviteslist objdef = new BPMDefinitionActiviteslist(); 
            try
            {
                DLADOConnection objConnect = new DLADOConnection();
                DataTable dt = new DataTable();
                dt = objConnect.GetBPMActGETActivityList(workflowId, ActivityID, ReInspection,PhaseID);

                if (dt.Rows.Count >= 1)
                {
                    List<BPMDefinitionActivites> objActivity = dt.AsEnumerable()
                    .Select(item => new BPMDefinitionActivites
                    {
                        ID = item.Field<long>("ID"),
                        ActivityName = item.Field<string>("ActivityName")
                    }).ToList();

                    objdef.AllBPMActivities = objActivity;
                }
                return objdef;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GETActivityList");
            }
        }
    }
}
