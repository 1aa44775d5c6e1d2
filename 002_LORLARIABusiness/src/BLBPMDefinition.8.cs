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
    /// (PI_MailType.EmailTemplateCode), placeholders written [#FieldName#]; without such a
    /// template or without a recipient nothing is sent. The mails are queued in tblMail.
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
        /// Tells the requester the approver's decision (status) with the project's latest comment.
        /// </summary>
        public long NotifyComments(int projectId, int clientId, int userId, string status)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = CommentFields(db, projectId, userId, status);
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
        /// rejected, with the project's latest comment.
        /// </summary>
        public long notifyafterReject(int projectId, int clientId, int userId, string status)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = CommentFields(db, projectId, userId, status);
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
        /// activities (GetBPMCreateInspectionMail).
        /// </summary>
        public long NotificationAfterApproval(int projectId, int clientId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = new List<EmailDataSource>();
                    fields.Add(MailField("Activities", ActivityTable(db, projectId)));
                    return QueueProjectMail(db, projectId, clientId, ApprovedMailCode, GetResponsibles(db, projectId), fields);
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
        /// creation mail body (udp_projectcreationMail) and its activities.
        /// </summary>
        public long NotificationAuditApproveRequired(int projectId, int clientId)
        {
            try
            {
                string projectDetails = new DLADOConnection().BPMCreationMail(projectId);
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = new List<EmailDataSource>();
                    fields.Add(MailField("ProjectDetails", projectDetails));
                    fields.Add(MailField("Activities", ActivityTable(db, projectId)));
                    return QueueProjectMail(db, projectId, clientId, ApproveRequiredMailCode, GetApprovers(db, projectId), fields);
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
        /// and userId who changed it.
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
                    List<EmailDataSource> fields = new List<EmailDataSource>();
                    fields.Add(MailField("ActivityName", activity.ActivityName));
                    fields.Add(MailField("ActivityStatus", activityCode));
                    fields.Add(MailField("Status", statusText));
                    fields.Add(MailField("UpdatedBy", EmployeeName(db, userId)));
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
        /// rejected and is to be done again.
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
                        List<EmailDataSource> fields = new List<EmailDataSource>();
                        fields.Add(MailField("ActivityName", activity.ActivityName));
                        fields.Add(MailField("Comments", activity.Observation));
                        fields.Add(MailField("StartDate", activity.StartDate.ToString("dd/MM/yyyy")));
                        fields.Add(MailField("UpdatedBy", EmployeeName(db, activity.ModifiedUserId)));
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
        /// in the project (udp_getProjectTaskDetails).
        /// </summary>
        public long TaskNotification(int projectId)
        {
            try
            {
                string tasks = new DLADOConnection().NCMail(projectId);
                using (pidevEntities db = new pidevEntities())
                {
                    List<EmailDataSource> fields = new List<EmailDataSource>();
                    fields.Add(MailField("Tasks", tasks));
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
        /// AUDIT_COMPLETE).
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
                    return QueueProjectMail(db, projectId, null, code, recipients, new List<EmailDataSource>());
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
        /// The decision (status), who took it and the project's latest history comment.
        /// </summary>
        private static List<EmailDataSource> CommentFields(pidevEntities db, int projectId, int userId, string status)
        {
            string comments = db.CH_tblProjectHistory.Where(a => a.ProjectID == projectId)
                .OrderByDescending(a => a.ProjectHistoryDate).ThenByDescending(a => a.ProjectHistoryId)
                .Select(a => a.ProjectHistoryComments).FirstOrDefault();
            List<EmailDataSource> fields = new List<EmailDataSource>();
            fields.Add(MailField("Status", status));
            fields.Add(MailField("Comments", comments));
            fields.Add(MailField("CommentedBy", EmployeeName(db, userId)));
            return fields;
        }

        /// <summary>
        /// The project's activities (name, checklist, responsible, start date) as an HTML table,
        /// in their order.
        /// </summary>
        private static string ActivityTable(pidevEntities db, int projectId)
        {
            int? creatorId = db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId).Select(a => a.CreatorUserId).FirstOrDefault();
            List<GetBPMCreateInspectionMail_Result> activities = db.GetBPMCreateInspectionMail(projectId, EmployeeName(db, creatorId)).ToList()
                .OrderBy(a => a.SortOrder).ToList();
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
        /// of the client (clientId, or the project's client when null) and of the project's
        /// product, else of the client, else of every client. The project's code and name are
        /// added to the fields. Returns the mail's id; 0 when there is no template or recipient.
        /// </summary>
        private long QueueProjectMail(pidevEntities db, int projectId, int? clientId, string mailTypeCode, IEnumerable<int?> employeeIds, List<EmailDataSource> fields)
        {
            var project = db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId)
                .Select(a => new { a.ClientId, a.PIServiceTypeID, a.ProjectCode, a.ProjectName }).FirstOrDefault();
            if (project == null)
            {
                return 0;
            }
            int? client = clientId ?? project.ClientId;
            PI_EmailTemplates template = (from ET in db.PI_EmailTemplates
                                          join MT in db.PI_MailType on ET.ID_PI_MailType equals (int?)MT.ID
                                          where MT.EmailTemplateCode == mailTypeCode
                                             && (ET.ClientID == client || ET.ClientID == null)
                                             && (ET.PIServiceTypeId_PI_TblMasterServiceType == project.PIServiceTypeID || ET.PIServiceTypeId_PI_TblMasterServiceType == null)
                                          orderby ET.ClientID descending, ET.PIServiceTypeId_PI_TblMasterServiceType descending
                                          select ET).FirstOrDefault();
            List<int> ids = employeeIds.Where(a => a.HasValue).Select(a => a.Value).Distinct().ToList();
            List<string> mailIds = db.CH_tblEmployeeBasics.Where(a => ids.Contains(a.EmployeeId) && a.EmailId != null && a.EmailId != "")
                .Select(a => a.EmailId).Distinct().ToList();
            if (template == null || mailIds.Count == 0)
            {
                return 0;
            }
            fields.Add(MailField("ProjectCode", project.ProjectCode));
            fields.Add(MailField("ProjectName", project.ProjectName));
            tblMail mail = new tblMail
            {
                MAIL_FROM = ConfigurationManager.AppSettings["MailFrom"],
                MAIL_TO = EmailStringConversion(mailIds),
                MAIL_SUBJECT = FillMailFields(template.MAIL_SUBJECT, fields),
                MAIL_MESSAGE = FillMailFields(template.MAIL_MESSAGE, fields)
            };
            db.tblMails.Add(mail);
            db.SaveChanges();
            return mail.MAIL_ID;
        }

        /// <summary>
        /// Replaces every [#FieldName#] of the text with the field's value.
        /// </summary>
        private static string FillMailFields(string text, List<EmailDataSource> fields)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            foreach (EmailDataSource field in fields)
            {
                text = text.Replace("[#" + field.FieldName + "#]", field.FieldValue ?? string.Empty);
            }
            return text;
        }
    }
}
