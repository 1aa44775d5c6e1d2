using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// One value of a mail: the placeholder [#FieldName#] of a template is replaced by FieldValue.
    /// </summary>
    public class EmailDataSource
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }

    /// <summary>
    /// The mails that the business classes send. A mail whose template the caller names (by id)
    /// takes its subject and text from the template with the placeholders filled; the others are
    /// plain text made of the values. Mails go out through
    /// the SMTP settings of the application's configuration (system.net/mailSettings). The long
    /// results are 1 when the mail was sent, 0 when there was no recipient.
    /// </summary>
    public class EmailBusiness
    {
        public long MailSendForContractStatusChange(string clientName, string mailTo, List<EmailDataSource> fields)
        {
            EmailDataSource content = GetContractDetailMailContent(clientName, mailTo, fields);
            return Send(mailTo, content.FieldName, content.FieldValue, null);
        }

        /// <summary>
        /// The contract status mail without sending it: FieldName holds the subject and FieldValue
        /// the text.
        /// </summary>
        public EmailDataSource GetContractDetailMailContent(string clientName, string mailTo, List<EmailDataSource> fields)
        {
            return new EmailDataSource { FieldName = clientName, FieldValue = PlainText(fields) };
        }

        public long SendContractNotificationsMails(int clientId, long entityId, long templateId, List<EmailDataSource> fields, string attachmentFileLocation)
        {
            string mailTo;
            PI_EmailTemplates template;
            using (pidevEntities db = new pidevEntities())
            {
                mailTo = db.PI_Entity.Where(a => a.ID == entityId).Select(a => a.Email).FirstOrDefault();
                template = db.PI_EmailTemplates.FirstOrDefault(a => a.ID == templateId);
            }
            string subject = template != null ? Fill(template.MAIL_SUBJECT, fields) : string.Empty;
            string body = template != null ? Fill(template.MAIL_MESSAGE, fields) : PlainText(fields);
            return Send(mailTo, subject, body, attachmentFileLocation);
        }

        public string[] SendTaskWorkflowCreationNotification(int clientId, string projectCode, long scheduleId, long executionId, string checklistName,
            string auditor, string taskTitle, string dueDate, string wbs, string inspector, string ownerUserId)
        {
            var fields = Fields("ProjectCode", projectCode, "Checklist", checklistName, "Auditor", auditor, "TaskTitle", taskTitle,
                "DueDate", dueDate, "WBS", wbs, "Inspector", inspector);
            return Notify(clientId, long.TryParse(ownerUserId, out long owner) ? owner : 0, taskTitle, fields);
        }

        public string[] SendTaskWorkflowStatusNotification(long? clientId, string productCode, long scheduleId, long executionId, string taskTitle,
            string dueDate, string wbs, string currentStatus)
        {
            var fields = Fields("Product", productCode, "TaskTitle", taskTitle, "DueDate", dueDate, "WBS", wbs, "Status", currentStatus);
            return new[] { taskTitle, PlainText(fields) };
        }

        public long SendUserPassword(string password, string name, string userName, string emailId, int clientId, int languageId)
        {
            return Send(emailId, userName, PlainText(Fields("Name", name, "UserName", userName, "Password", password)), null);
        }

        public bool SendEmailVerification(string webUrl, string name, string emailId, string password)
        {
            return Send(emailId, name, PlainText(Fields("Name", name, "Link", webUrl, "Password", password)), null) > 0;
        }

        public long SendEmailVerificationSuccess(string name, string emailId, string password)
        {
            return Send(emailId, name, PlainText(Fields("Name", name, "Password", password)), null);
        }

        public long SendRegistrationMailForEntity(string userName, string emailId, string activationUrl)
        {
            return Send(emailId, userName, PlainText(Fields("Name", userName, "Link", activationUrl)), null);
        }

        public long SendComplaintMail(int clientId, string name, string emailId, string description, string address, string location, string telephone, string date)
        {
            string mailTo = GetClientEmail(clientId);
            return Send(mailTo, name, PlainText(Fields("Name", name, "Email", emailId, "Description", description, "Address", address,
                "Location", location, "Telephone", telephone, "Date", date)), null);
        }

        public long returnMailOnSuccess(int clientId, long id, string name, string emailId, string description)
        {
            return Send(emailId, name, PlainText(Fields("Number", id.ToString(), "Name", name, "Description", description)), null);
        }

        public long SendBMNotificationsMail(int clientId, string name, string emailId, string description, string subject, string emailTo)
        {
            return Send(emailTo, subject, PlainText(Fields("Name", name, "Email", emailId, "Description", description)), null);
        }

        private string[] Notify(int clientId, long userId, string subject, List<EmailDataSource> fields)
        {
            string body = PlainText(fields);
            string mailTo;
            using (pidevEntities db = new pidevEntities())
            {
                mailTo = db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == userId).Select(a => a.EmailId).FirstOrDefault();
            }
            Send(mailTo, subject, body, null);
            return new[] { subject, body };
        }

        private static string GetClientEmail(int clientId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblClientBasic.Where(a => a.ClientID == clientId).Select(a => a.EmailId).FirstOrDefault();
            }
        }

        private static List<EmailDataSource> Fields(params string[] nameValues)
        {
            var fields = new List<EmailDataSource>();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                fields.Add(new EmailDataSource { FieldName = nameValues[i], FieldValue = nameValues[i + 1] });
            return fields;
        }

        private static string Fill(string text, IEnumerable<EmailDataSource> fields)
        {
            StringBuilder result = new StringBuilder(text ?? string.Empty);
            foreach (var field in fields ?? Enumerable.Empty<EmailDataSource>())
                result.Replace("[#" + field.FieldName + "#]", field.FieldValue ?? string.Empty);
            return result.ToString();
        }

        private static string PlainText(IEnumerable<EmailDataSource> fields)
        {
            return string.Join(Environment.NewLine, (fields ?? Enumerable.Empty<EmailDataSource>()).Select(a => a.FieldName + ": " + a.FieldValue));
        }

        /// <summary>
        /// Sends one mail to the comma or semicolon separated addresses in mailTo.
        /// </summary>
        private static long Send(string mailTo, string subject, string body, string attachmentFileLocation)
        {
            var addresses = (mailTo ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
            if (addresses.Count == 0)
                return 0;
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                addresses.ForEach(a => message.To.Add(a));
                message.Subject = subject ?? string.Empty;
                message.Body = body ?? string.Empty;
                message.IsBodyHtml = message.Body.Contains("<");
                if (!string.IsNullOrEmpty(attachmentFileLocation))
                    message.Attachments.Add(new Attachment(attachmentFileLocation));
                client.Send(message);
            }
            return 1;
        }
    }
}
