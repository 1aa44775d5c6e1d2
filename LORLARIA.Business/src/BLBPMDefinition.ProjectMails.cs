using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using System.Text;
using CH.Business;
using LORLARIA.Data;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    /// <summary>
    /// The mails that tell the people of a BPM project what happened to it: the requester (the
    /// project's creator), the approvers (the members of the BPM definition's user group) and the
    /// activity responsibles (the employees of the project's active activity executions). Each
    /// mail takes its subject and message from the client's template of a mail type
    /// (PI_MailType.EmailTemplateCode, looked up and filled by EmailBusiness), placeholders
    /// written [#FieldName#] with the names that PI_EmailTemplates offers for the mail; without
    /// such a template or without a recipient nothing is sent. The mails are queued in tblMail.
    /// </summary>
    public partial class BLBPMDefinition
    {
        // Mail type codes (PI_MailType.EmailTemplateCode) of the BPM project mails that have no
        // code of their own in the callers; the client's templates of these mail types give the
        // texts.
        public const string CommentsMailCode = "BPM_COMMENTS";

        public const string RejectedMailCode = "BPM_REJECTED";

        public const string ApprovedMailCode = "BPM_APPROVED";

        public const string ApproveRequiredMailCode = "BPM_APPROVE_REQ";

        public const string TaskMailCode = "BPM_TASKS";

        /// <summary>
        /// Tells the requester the approver's decision (status); the names of lstScheduleAppovalnotify.
        /// </summary>
        public long NotifyComments(int projectId, int clientId, int userId, string status)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = DecisionFields(db, userId, status);
                    return QueueProjectMail(db, projectId, clientId, CommentsMailCode, GetRequester(db, projectId), fields);
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "NotifyComments");
            }
        }

        /// <summary>
        /// Tells the requester and the activity responsibles that the project's schedule was
        /// rejected; the names of lstScheduleAppovalnotify.
        /// </summary>
        public long notifyafterReject(int projectId, int clientId, int userId, string status)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = DecisionFields(db, userId, status);
                    List<int?> recipients = GetRequester(db, projectId);
                    recipients.AddRange(GetResponsibles(db, projectId));
                    return QueueProjectMail(db, projectId, clientId, RejectedMailCode, recipients, fields);
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "notifyafterReject");
            }
        }

        /// <summary>
        /// Tells the activity responsibles that the project was approved, with the list of its
        /// activities (GetBPMCreateInspectionMail); the names of lstBPMCreate.
        /// </summary>
        public long NotificationAfterApproval(int projectId, int clientId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return QueueProjectMail(db, projectId, clientId, ApprovedMailCode, GetResponsibles(db, projectId), ActivityFields(db, projectId, null));
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "NotificationAfterApproval");
            }
        }

        /// <summary>
        /// Tells the approvers that the project waits for their approval, with the project's
        /// creation mail body (udp_projectcreationMail) as InspectionDetails and its first activity;
        /// the names of lstAuditCreation.
        /// </summary>
        public long NotificationAuditApproveRequired(int projectId, int clientId)
        {
            try
            {
                string projectDetails = new DLADOConnection().BPMCreationMail(projectId);
                using (pidevEntities db = new pidevEntities())
                {
                    return QueueProjectMail(db, projectId, clientId, ApproveRequiredMailCode, GetApprovers(db, projectId), ActivityFields(db, projectId, projectDetails));
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "NotificationAuditApproveRequired");
            }
        }

        /// <summary>
        /// Tells the requester and the activity responsibles that an activity execution
        /// (activityId) changed: activityCode is its activity status, statusText the new state
        /// and userId who changed it; the names of lstBPMstatus.
        /// </summary>
        public long ProjectUpdationMail(string activityCode, string statusText, long activityId, int userId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    var activity = db.PI_BPMActivitiesExecution.Where(a => a.ID == activityId)
                        .Select(a => new { a.ProjectId_CH_tblProjectBasics, a.ActivityName }).FirstOrDefault();
                    if (activity == null)
                    {
                        return 0;
                    }
                    int projectId = activity.ProjectId_CH_tblProjectBasics;
                    List<EmailDataSource> fields = StatusFields(db, projectId, activityId, activity.ActivityName, statusText, DateTime.Now);
                    List<int?> recipients = GetRequester(db, projectId);
                    recipients.AddRange(GetResponsibles(db, projectId));
                    return QueueProjectMail(db, projectId, null, InspectionCloseType, recipients, fields);
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ProjectUpdationMail");
            }
        }

        /// <summary>
        /// Tells the responsibles of each reopened activity execution that their activity was
        /// rejected and is to be done again; the names of lstBPMstatus.
        /// </summary>
        public void ProjectUpdationRejectionMail(List<PI_BPMActivitiesExecution> activities)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    foreach (PI_BPMActivitiesExecution activity in activities)
                    {
                        List<int?> recipients = (from U in db.PI_BPMActivitiesExecutionUsers
                                                 where U.ID_PI_BPMActivitiesExecution == activity.ID
                                                 select U.EmployeeId).ToList();
                        recipients.Add(activity.EmployeeId_CH_tblEmployeeBasics);
                        List<EmailDataSource> fields = StatusFields(db, activity.ProjectId_CH_tblProjectBasics, activity.ID, activity.ActivityName,
                            Translation.GetString("lbl_Rejected", "Rejected"), activity.ActualCompletedDate);
                        QueueProjectMail(db, activity.ProjectId_CH_tblProjectBasics, null, InspectionRejectionType, recipients, fields);
                    }
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ProjectUpdationRejectionMail");
            }
        }

        /// <summary>
        /// Tells the requester and the activity responsibles the tasks (non-conformities) raised
        /// in the project (udp_getProjectTaskDetails) as NCDetails; the names of lstAuditCompletion.
        /// </summary>
        public long TaskNotification(int projectId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = CompletionFields(db, projectId);
                    List<int?> recipients = GetRequester(db, projectId);
                    recipients.AddRange(GetResponsibles(db, projectId));
                    return QueueProjectMail(db, projectId, null, TaskMailCode, recipients, fields);
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "TaskNotification");
            }
        }

        /// <summary>
        /// Tells the requester, the approvers and the activity responsibles that the project
        /// reached a new state; code is the mail type of that state (such as PROJECT_COMPLETE or
        /// AUDIT_COMPLETE); the names of lstAuditCompletion.
        /// </summary>
        public long notificationAfterStatusChange(int projectId, string code)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<int?> recipients = GetRequester(db, projectId);
                    recipients.AddRange(GetApprovers(db, projectId));
                    recipients.AddRange(GetResponsibles(db, projectId));
                    return QueueProjectMail(db, projectId, null, code, recipients, CompletionFields(db, projectId));
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "notificationAfterStatusChange");
            }
        }

        /// <summary>
        /// The project's creator.
        /// </summary>
        private static List<int?> GetRequester(pidevEntities db, int projectId)
        {
            return db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId).Select(a => a.CreatorUserId).ToList();
        }

        /// <summary>
        /// The members of the user group of the project's BPM definition.
        /// </summary>
        private static List<int?> GetApprovers(pidevEntities db, int projectId)
        {
            return (from PB in db.CH_tblProjectBasics
                    join BD in db.PI_BPMDefinition on PB.ID_PI_BPMDefinition equals (long?)BD.ID
                    join EG in db.PI_EmployeeUserGroups on BD.ID_PI_UserGroup equals EG.ID_PI_UserGroup
                    where PB.ProjectId == projectId
                    select EG.EmployeeId_CH_tblEmployeeBasics).ToList();
        }

        /// <summary>
        /// The employees of the project's active, not deleted activity executions, with the
        /// further users of each execution.
        /// </summary>
        private static List<int?> GetResponsibles(pidevEntities db, int projectId)
        {
            List<int?> responsibles = db.PI_BPMActivitiesExecution
                .Where(a => a.ProjectId_CH_tblProjectBasics == projectId && a.Active == true && a.IsDeleted != true)
                .Select(a => a.EmployeeId_CH_tblEmployeeBasics).ToList();
            responsibles.AddRange((from U in db.PI_BPMActivitiesExecutionUsers
                                   join E in db.PI_BPMActivitiesExecution on U.ID_PI_BPMActivitiesExecution equals (long?)E.ID
                                   where E.ProjectId_CH_tblProjectBasics == projectId && E.Active == true && E.IsDeleted != true
                                   select U.EmployeeId).ToList());
            return responsibles;
        }

        private static string EmployeeName(pidevEntities db, int? employeeId)
        {
            return db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == employeeId).Select(a => a.EmployeeName).FirstOrDefault();
        }

        private static EmailDataSource MailField(string fieldName, string fieldValue)
        {
            return new EmailDataSource { FieldName = fieldName, FieldValue = fieldValue };
        }

        /// <summary>
        /// The decision (Status) and who took it (UserName).
        /// </summary>
        private static List<EmailDataSource> DecisionFields(pidevEntities db, int userId, string status)
        {
            List<EmailDataSource> fields = new List<EmailDataSource>();
            fields.Add(MailField("Status", status));
            fields.Add(MailField("UserName", EmployeeName(db, userId)));
            return fields;
        }

        /// <summary>
        /// The activity execution's name, checklist, status and completion date.
        /// </summary>
        private static List<EmailDataSource> StatusFields(pidevEntities db, int projectId, long activityId, string activityName, string status, DateTime? completedDate)
        {
            List<EmailDataSource> fields = new List<EmailDataSource>();
            fields.Add(MailField("ActivityName", activityName));
            fields.Add(MailField("ChecklistName", Activities(db, projectId).Where(a => a.Id == activityId).Select(a => a.ChecklistName).FirstOrDefault()));
            fields.Add(MailField("Status", status));
            fields.Add(MailField("CompletedDate", completedDate.HasValue ? completedDate.Value.ToString("dd/MM/yyyy") : string.Empty));
            return fields;
        }

        /// <summary>
        /// The first activity's name, checklist, start date and responsible (Assignee), and
        /// InspectionDetails: details, or the table of the project's activities when null.
        /// </summary>
        private static List<EmailDataSource> ActivityFields(pidevEntities db, int projectId, string details)
        {
            List<GetBPMCreateInspectionMail_Result> activities = Activities(db, projectId);
            GetBPMCreateInspectionMail_Result first = activities.FirstOrDefault() ?? new GetBPMCreateInspectionMail_Result();
            List<EmailDataSource> fields = new List<EmailDataSource>();
            fields.Add(MailField("ActivityName", first.ActivityName));
            fields.Add(MailField("ChecklistName", first.ChecklistName));
            fields.Add(MailField("StartDate", first.StartDate));
            fields.Add(MailField("Assignee", first.AssignedTo));
            fields.Add(MailField("InspectionDetails", details ?? ActivityTable(activities)));
            return fields;
        }

        /// <summary>
        /// The activity fields and the project's tasks (udp_getProjectTaskDetails) as NCDetails.
        /// </summary>
        private static List<EmailDataSource> CompletionFields(pidevEntities db, int projectId)
        {
            List<EmailDataSource> fields = ActivityFields(db, projectId, null);
            fields.Add(MailField("NCDetails", new DLADOConnection().NCMail(projectId)));
            return fields;
        }

        /// <summary>
        /// The project's activities (GetBPMCreateInspectionMail) in their order.
        /// </summary>
        private static List<GetBPMCreateInspectionMail_Result> Activities(pidevEntities db, int projectId)
        {
            int? creatorId = db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId).Select(a => a.CreatorUserId).FirstOrDefault();
            return db.GetBPMCreateInspectionMail(projectId, EmployeeName(db, creatorId)).ToList().OrderBy(a => a.SortOrder).ToList();
        }

        /// <summary>
        /// The activities (name, checklist, responsible, start date) as an HTML table.
        /// </summary>
        private static string ActivityTable(List<GetBPMCreateInspectionMail_Result> activities)
        {
            StringBuilder table = new StringBuilder("<table border='1'><tr>");
            table.Append("<th>" + Translation.GetString("lbl_Activity", "Activity") + "</th>");
            table.Append("<th>" + Translation.GetString("lbl_Checklist", "Checklist") + "</th>");
            table.Append("<th>" + Translation.GetString("lbl_AssignedTo", "Assigned to") + "</th>");
            table.Append("<th>" + Translation.GetString("lbl_AssignedBy", "Assigned by") + "</th>");
            table.Append("<th>" + Translation.GetString("lbl_StartDate", "Start date") + "</th></tr>");
            foreach (GetBPMCreateInspectionMail_Result activity in activities)
            {
                table.Append("<tr><td>" + WebUtility.HtmlEncode(activity.ActivityName) + "</td><td>" + WebUtility.HtmlEncode(activity.ChecklistName)
                    + "</td><td>" + WebUtility.HtmlEncode(activity.AssignedTo) + "</td><td>" + WebUtility.HtmlEncode(activity.AssignedBy)
                    + "</td><td>" + WebUtility.HtmlEncode(activity.StartDate) + "</td></tr>");
            }
            table.Append("</table>");
            return table.ToString();
        }

        /// <summary>
        /// Queues the mail of the mail type for the employees' e-mail addresses, from the template
        /// of the client (clientId, or the project's client when null), else of every client
        /// (EmailBusiness). The project's fields are added to the fields: ProjectCode,
        /// InspectionCode (the project code), ProjectName, EntityName and JobSite (the project's
        /// entity), ProductName, ProcessName (the BPM definition), AuditType and "Created By" (the
        /// requester). Returns the mail's id; 0 when there is no template or recipient.
        /// </summary>
        private long QueueProjectMail(pidevEntities db, int projectId, int? clientId, string mailTypeCode, IEnumerable<int?> employeeIds, List<EmailDataSource> fields)
        {
            var project = db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId)
                .Select(a => new
                {
                    a.ClientId, a.ProjectCode, a.ProjectName, a.TypeofAudit,
                    EntityName = db.PI_Entity.Where(e => e.ID == a.EntityId_PI_Entity).Select(e => e.Name).FirstOrDefault(),
                    ProductName = db.PI_TblMasterServiceType.Where(p => p.PIServiceTypeId == a.PIServiceTypeID).Select(p => p.Description).FirstOrDefault(),
                    ProcessName = db.PI_BPMDefinition.Where(d => d.ID == a.ID_PI_BPMDefinition).Select(d => d.BPMName).FirstOrDefault(),
                    CreatedBy = db.CH_tblEmployeeBasics.Where(e => e.EmployeeId == a.CreatorUserId).Select(e => e.EmployeeName).FirstOrDefault()
                }).FirstOrDefault();
            if (project == null)
            {
                return 0;
            }
            PI_EmailTemplates template = EmailBusiness.GetTemplate(db, (clientId ?? project.ClientId).GetValueOrDefault(), mailTypeCode);
            List<int> ids = employeeIds.Where(a => a.HasValue).Select(a => a.Value).Distinct().ToList();
            List<string> mailIds = db.CH_tblEmployeeBasics.Where(a => ids.Contains(a.EmployeeId) && a.EmailId != null && a.EmailId != "")
                .Select(a => a.EmailId).Distinct().ToList();
            if (template == null || mailIds.Count == 0)
            {
                return 0;
            }
            fields.Add(MailField("ProjectCode", project.ProjectCode));
            fields.Add(MailField("InspectionCode", project.ProjectCode));
            fields.Add(MailField("ProjectName", project.ProjectName));
            fields.Add(MailField("EntityName", project.EntityName));
            fields.Add(MailField("JobSite", project.EntityName));
            fields.Add(MailField("ProductName", project.ProductName));
            fields.Add(MailField("ProcessName", project.ProcessName));
            fields.Add(MailField("Created By", project.CreatedBy));
            if (project.TypeofAudit.HasValue)
            {
                fields.Add(MailField("AuditType", getAuditType().Where(a => a.ID == project.TypeofAudit).Select(a => a.Description).FirstOrDefault()));
            }
            tblMail mail = EmailBusiness.NewMail(EmailStringConversion(mailIds), EmailBusiness.FillPlaceholders(template.MAIL_SUBJECT, fields),
                EmailBusiness.FillPlaceholders(template.MAIL_MESSAGE, fields));
            db.tblMails.Add(mail);
            db.SaveChanges();
            return mail.MAIL_ID;
        }
    }
}
