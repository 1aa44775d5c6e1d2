/*
 * Supports the audit workflow. It loads a user's immediate supervisors for an entity, saves an
 * audit project's status and then sends the approval notification, and decides whether a user may
 * be redirected to an audit project. Only the project's creator also gets the product ID and name;
 * any other user is let in only when the project has an active, undeleted activity of type "T". It
 * also reads back the observation recorded on one executed activity.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using WELMERIA.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel.Web;
using System.Web;
using PI.Escalation.Data;
using static LORLARIA.Business.BLBPMDefinition;
namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {
          /// <summary>
          /// Numbering starts at 1, so a default (0) value of this enum matches none of the named
          /// states.
          /// </summary>
          public enum SendForAcceptanceState
        {
            Planned = 1,
            Scheduled = 2,
            Accepted = 3,
            Rejected = 4,
            ReScheduled = 5
        }

        #region GetAllImmediateSupervisor

        /// <summary>
        /// Description: Generate Escalate to Supervisor Users Based on Client and EntityID
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public List<supervisor> GetAllImmediateSupervisor(int EmployeeID, long EntityID)
        {
            List<supervisor> lst = new List<supervisor>();
            try
            {
                var dlObj = new DLADOConnection();
                DataTable ImmediateSupervisorDT = new DataTable();

                #region DataTable To List
                // Each row becomes one supervisor with EmployeeID taken from the
                // "ImmediateSupervisorID" column; a DBNull in that column makes Field<int> throw,
                // and the general catch below wraps that exception.
                return dlObj.GetAllImmediateSupervisor(EmployeeID, EntityID).AsEnumerable().Select(item => new supervisor
                {
                    
                    EmployeeID = item.Field<int>("ImmediateSupervisorID"),
                    EmployeeName = item.Field<string>("EmployeeName")

                }).ToList();


                #endregion
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // An already-built fault is rethrown here so the general catch below does not wrap
                // it a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is turned into a fault by ExceptionContainer.PIException,
                // tagged with this method's name.
                throw ExceptionContainer.PIException(ex, "GetAllImmediateSupervisor");
            }
        }
        #endregion
        private EscalationADOConnection escalationConnection = new EscalationADOConnection();
        public long UpdateAuditProject(int PrjectID, int userID, int ClientID)
        {

            var dlObj = new DLADOConnection();


            // The status is saved before the notification is sent; the method returns the project
            // ID it was given rather than a value from the save.
            dlObj.SaveAuditProjectStatus(PrjectID, userID);
            NotificationAuditApproveRequired(PrjectID, ClientID);
            return PrjectID;
        }
        public LORLARIA.Entity.AuditRedirect getAuditRedirect(Guid? uniqueId, int UserID)
        {
            LORLARIA.Entity.AuditRedirect objAudit = new LORLARIA.Entity.AuditRedirect();
            using (pidevEntities context = new pidevEntities())
            {
                // When no project has this GUID, FirstOrDefault yields 0, and every lookup that
                // follows runs against ProjectId 0.
                int ProjectId = context.CH_tblProjectBasics.Where(a => a.AuditRedirectGUID == uniqueId).Select(a => a.ProjectId).FirstOrDefault();
                objAudit.createdUserId = context.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectId).Select(a => a.CreatorUserId).FirstOrDefault();
                objAudit.ProjectId = ProjectId;
                // Otherwise access is 1 only if the project has an activity with Type "T" that is
                // active and not deleted; an ID of 0 from FirstOrDefault counts as no such
                // activity.
                if (UserID == objAudit.createdUserId)
                {
                    objAudit.productId = context.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectId).Select(a => a.PIServiceTypeID).FirstOrDefault();
                    objAudit.productName = context.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == objAudit.productId).Select(a => a.Description).FirstOrDefault();
                    objAudit.access = 1; //Allow User to Redirect
                }
                else
                    if (context.PI_BPMActivitiesExecution.Where(a => a.ProjectId_CH_tblProjectBasics == ProjectId && a.Type == "T" && a.Active == true && a.IsDeleted == false).Select(a => a.ID).FirstOrDefault() != 0)
                    objAudit.access = 1; //Allow User to Redirect
                else
                    objAudit.access = 0; //Don't Allow User to Redirect
            }

            return objAudit;
        }
        /// <summary>
        /// Applies the same access rules as getAuditRedirect, but starts from a known ProjectId
        /// instead of resolving it from the redirect GUID.
        /// </summary>
        public LORLARIA.Entity.AuditRedirect getAuditDashBoardreDirect(int ProjectId, int UserID)
        {
            LORLARIA.Entity.AuditRedirect objAudit = new LORLARIA.Entity.AuditRedirect();
            using (pidevEntities context = new pidevEntities())
            {

                // Each field is read with its own query against CH_tblProjectBasics, so a project
                // that does not exist leaves the creator and product fields at their default
                // values.
                objAudit.createdUserId = context.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectId).Select(a => a.CreatorUserId).FirstOrDefault();
                objAudit.ProjectId = ProjectId;
                if (UserID == objAudit.createdUserId)
                {
                    objAudit.productId = context.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectId).Select(a => a.PIServiceTypeID).FirstOrDefault();
                    objAudit.productName = context.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == objAudit.productId).Select(a => a.Description).FirstOrDefault();
                    objAudit.access = 1; //Allow User to Redirect
                }
                else
                    if (context.PI_BPMActivitiesExecution.Where(a => a.ProjectId_CH_tblProjectBasics == ProjectId && a.Type == "T" && a.Active == true && a.IsDeleted == false).Select(a => a.ID).FirstOrDefault() != 0)
                    objAudit.access = 1; //Allow User to Redirect
                else
                    objAudit.access = 0; //Don't Allow User to Redirect
            }

            return objAudit;
        }

        #region GetActivityComments

        /// <summary>
        /// Description: Get the Comment related to ActivityID
        /// </summary>
        /// <returns></returns>
        public string GetActivityComments(long ActivityID)
        {
            string Msg = "";
            using (pidevEntities context = new pidevEntities())
            {
                // When no activity has this ID, the empty string set above is returned; a row
                // whose Observation is null makes the method return null instead.
                var result = context.PI_BPMActivitiesExecution.Where(a => a.ID == ActivityID).FirstOrDefault();
                if (result != null)
                {
                    Msg = result.Observation;
                }
            }
            return Msg;
        }
        #endregion

    }

    /// <summary>
    /// Holds a row number paired with an activity ID.
    /// </summary>
    public class NextActvityClass
    {
        public int rownumber { get; set; }
        public long activityId { get; set; }
    }
}
