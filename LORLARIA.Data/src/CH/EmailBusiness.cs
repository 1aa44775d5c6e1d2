namespace CH.Business
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using LORLARIA.Data;
    using Translation = LORLARIA.TranslationLayer.Translation;

    /// <summary>
    /// Composes the application's e-mails and queues them in tblMail, from which they are sent.
    /// Each mail takes its subject and message from the client's template of the mail type with
    /// the given code (PI_MailType.EmailTemplateCode), or from translated default texts when the
    /// client has none; placeholders are written [#FieldName#]. The sender is the MailFrom
    /// application setting. The methods return the id of the queued mail, 0 when there is no
    /// recipient.
    /// </summary>
    public class EmailBusiness
    {
        /// <summary>
        /// The activation mail of a newly registered entity.
        /// </summary>
        public long SendRegistrationMailForEntity(string userName, string emailID, string activationUrl)
        {
            return QueueTemplateMail(0, "ENT_REG", emailID,
                "lbl_EntityRegistrationMailSubject", "Account activation",
                "msg_EntityRegistrationMailBody", "Dear [#UserName#],<br/>Please activate your account: <a href='[#ActivationUrl#]'>[#ActivationUrl#]</a>",
                Field("UserName", userName), Field("ActivationUrl", activationUrl));
        }

        /// <summary>
        /// The mail that gives a user a new password.
        /// </summary>
        public long SendUserPassword(string newPassword, string employeeName, string userName, string emailId, int clientId, int languageId)
        {
            return QueueTemplateMail(clientId, "USER_PWD", emailId,
                "lbl_UserPasswordMailSubject", "Your password",
                "msg_UserPasswordMailBody", "Dear [#EmployeeName#],<br/>User name: [#UserName#]<br/>Password: [#Password#]",
                Field("EmployeeName", employeeName), Field("UserName", userName), Field("Password", newPassword));
        }

        /// <summary>
        /// The mail with which a registering user confirms the e-mail address; true when it was
        /// queued.
        /// </summary>
        public bool SendEmailVerification(string webUrl, string name, string emailId, string password)
        {
            return QueueTemplateMail(0, "EMAIL_VERIFY", emailId,
                "lbl_EmailVerificationMailSubject", "Confirm your e-mail address",
                "msg_EmailVerificationMailBody", "Dear [#Name#],<br/>Please confirm your e-mail address: <a href='[#VerificationUrl#]'>[#VerificationUrl#]</a>",
                Field("Name", name), Field("VerificationUrl", webUrl), Field("Password", password)) > 0;
        }

        /// <summary>
        /// The mail that confirms a verified registration with the user name; true when it was
        /// queued.
        /// </summary>
        public bool SendEmailVerificationSuccess(string fullName, string email, string password)
        {
            return QueueTemplateMail(0, "EMAIL_VERIFIED", email,
                "lbl_EmailVerifiedMailSubject", "Registration confirmed",
                "msg_EmailVerifiedMailBody", "Dear [#Name#],<br/>Your registration is confirmed.<br/>User name: [#Email#]",
                Field("Name", fullName), Field("Email", email), Field("Password", password)) > 0;
        }

        /// <summary>
        /// A complaint, sent to the client's complaints address (ComplaintMailTo setting).
        /// </summary>
        public long SendComplaintMail(int clientId, string name, string email, string description, string address, string location, string telephone, string factsCreatedDate)
        {
            return QueueTemplateMail(clientId, "COMPLAINT", ConfigurationManager.AppSettings["ComplaintMailTo"],
                "lbl_ComplaintMailSubject", "New complaint",
                "msg_ComplaintMailBody", "Name: [#Name#]<br/>E-mail: [#Email#]<br/>Telephone: [#Telephone#]<br/>Address: [#Address#], [#Location#]<br/>Date of the facts: [#FactsDate#]<br/>[#Description#]",
                Field("Name", name), Field("Email", email), Field("Description", description), Field("Address", address),
                Field("Location", location), Field("Telephone", telephone), Field("FactsDate", factsCreatedDate));
        }

        /// <summary>
        /// The receipt sent back to the author of complaint id.
        /// </summary>
        public long returnMailOnSuccess(int clientId, long id, string name, string email, string description)
        {
            return QueueTemplateMail(clientId, "COMPLAINT_ACK", email,
                "lbl_ComplaintReceiptMailSubject", "Your complaint was received",
                "msg_ComplaintReceiptMailBody", "Dear [#Name#],<br/>Your complaint number [#ComplaintId#] was received.<br/>[#Description#]",
                Field("Name", name), Field("ComplaintId", Convert.ToString(id)), Field("Description", description));
        }

        /// <summary>
        /// A suggestion or other notification, sent to emailTo with its subject.
        /// </summary>
        public long SendBMNotificationsMail(int clientId, string name, string email, string description, string subjectDescription, string emailTo)
        {
            return QueueTemplateMail(clientId, "BM_NOTIFY", emailTo,
                "lbl_NotificationMailSubject", "[#Subject#]",
                "msg_NotificationMailBody", "Name: [#Name#]<br/>E-mail: [#Email#]<br/>[#Description#]",
                Field("Name", name), Field("Email", email), Field("Description", description), Field("Subject", subjectDescription));
        }

        /// <summary>
        /// The mail to mailTo about a change of a contract's status, filled with the contract's
        /// fields (fields) and the client's name.
        /// </summary>
        public long MailSendForContractStatusChange(string clientName, string mailTo, List<EmailDataSource> fields)
        {
            return QueueTemplateMail(0, "CONTRACT_STATUS", mailTo,
                "lbl_ContractStatusMailSubject", "Contract status changed - [#ClientName#]",
                "msg_ContractStatusMailBody", "The status of contract [#ContractNumber#] ([#ContractName#]) of [#ProducerName#] changed.",
                ContractFields(clientName, fields));
        }

        /// <summary>
        /// The contract status mail without queuing it: FieldName holds the subject, FieldValue the
        /// recipients and MailBody the message.
        /// </summary>
        public EmailDataSource GetContractDetailMailContent(string clientName, string mailTo, List<EmailDataSource> fields)
        {
            using (pidevEntities context = new pidevEntities())
            {
                string[] content = ComposeMail(context, 0, "CONTRACT_STATUS",
                    "lbl_ContractStatusMailSubject", "Contract status changed - [#ClientName#]",
                    "msg_ContractStatusMailBody", "The status of contract [#ContractNumber#] ([#ContractName#]) of [#ProducerName#] changed.",
                    ContractFields(clientName, fields));
                return new EmailDataSource { FieldName = content[0], FieldValue = mailTo, MailBody = content[1] };
            }
        }

        /// <summary>
        /// The contract notification of template templateId, filled from dataSource and sent to
        /// the entity's e-mail address with the letter at attachmentFileLocation.
        /// </summary>
        public long SendContractNotificationsMails(int clientId, long entityId, long templateId, List<EmailDataSource> dataSource, string attachmentFileLocation)
        {
            using (pidevEntities context = new pidevEntities())
            {
                PI_EmailTemplates template = context.PI_EmailTemplates.Where(a => a.ID == templateId).FirstOrDefault();
                string mailTo = context.PI_Entity.Where(a => a.ID == entityId).Select(a => a.Email).FirstOrDefault();
                if (template == null || string.IsNullOrEmpty(mailTo))
                {
                    return 0;
                }
                tblMail mail = NewMail(mailTo, FillPlaceholders(template.MAIL_SUBJECT, dataSource), FillPlaceholders(template.MAIL_MESSAGE, dataSource));
                mail.MAIL_ATTACHMENT = attachmentFileLocation;
                context.tblMails.Add(mail);
                context.SaveChanges();
                return mail.MAIL_ID;
            }
        }

        /// <summary>
        /// The subject and message (in that order) of the client's "TW_CREATE" template for a new
        /// workflow task, filled with the task's fields, for the push notification; both null when
        /// the client has no such template.
        /// </summary>
        public string[] SendTaskWorkflowCreationNotification(int clientId, string projectCode, int productId, int checklistId, string checklistName, string auditor, string taskTitle, string dueDate, string wbs, string inspector, string owner)
        {
            return FillTemplate(clientId, "TW_CREATE",
                Field("ProjectCode", projectCode), Field("ChecklistName", checklistName), Field("Auditor", auditor), Field("TaskTitle", taskTitle),
                Field("DueDate", dueDate), Field("WBS", wbs), Field("Inspector", inspector), Field("Owner", owner));
        }

        /// <summary>
        /// The subject and message (in that order) of the client's "TW_STATUS" template for a
        /// task whose status changed, for the push notification; both null when the client has no
        /// such template.
        /// </summary>
        public string[] SendTaskWorkflowStatusNotification(int clientId, string productCode, int productId, int checklistId, string taskTitle, string dueDate, string task, string currentStatus)
        {
            return FillTemplate(clientId, "TW_STATUS",
                Field("ProductCode", productCode), Field("TaskTitle", taskTitle), Field("DueDate", dueDate), Field("WBS", task), Field("Status", currentStatus));
        }

        /// <summary>
        /// Replaces every [#FieldName#] of the text with the field's value; a null value leaves an
        /// empty string.
        /// </summary>
        public static string FillPlaceholders(string text, IEnumerable<EmailDataSource> fields)
        {
            if (string.IsNullOrEmpty(text) || fields == null)
            {
                return text ?? string.Empty;
            }
            foreach (EmailDataSource field in fields.Where(a => !string.IsNullOrEmpty(a.FieldName)))
            {
                text = text.Replace("[#" + field.FieldName + "#]", field.FieldValue ?? string.Empty);
            }
            return text;
        }

        /// <summary>
        /// A mail row from the MailFrom sender to mailTo.
        /// </summary>
        public static tblMail NewMail(string mailTo, string subject, string message)
        {
            return new tblMail
            {
                MAIL_FROM = ConfigurationManager.AppSettings["MailFrom"],
                MAIL_TO = mailTo,
                MAIL_SUBJECT = subject,
                MAIL_MESSAGE = message
            };
        }

        private static EmailDataSource Field(string fieldName, string fieldValue)
        {
            return new EmailDataSource { FieldName = fieldName, FieldValue = fieldValue };
        }

        /// <summary>
        /// The client's template of the mail type with this code; a template of no client serves
        /// every client. Null when there is none.
        /// </summary>
        public static PI_EmailTemplates GetTemplate(pidevEntities context, int clientId, string mailTypeCode)
        {
            return (from ET in context.PI_EmailTemplates
                    join MT in context.PI_MailType on ET.ID_PI_MailType equals (int?)MT.ID
                    where MT.EmailTemplateCode == mailTypeCode && (ET.ClientID == clientId || ET.ClientID == null)
                    orderby ET.ClientID descending
                    select ET).FirstOrDefault();
        }

        private string[] FillTemplate(int clientId, string mailTypeCode, params EmailDataSource[] fields)
        {
            using (pidevEntities context = new pidevEntities())
            {
                PI_EmailTemplates template = GetTemplate(context, clientId, mailTypeCode);
                if (template == null)
                {
                    return new string[] { null, null };
                }
                return new string[] { FillPlaceholders(template.MAIL_SUBJECT, fields), FillPlaceholders(template.MAIL_MESSAGE, fields) };
            }
        }

        /// <summary>
        /// Queues the mail of the mail type code for mailTo, from the client's template or from the
        /// translated default subject and message; 0 without a recipient.
        /// </summary>
        private long QueueTemplateMail(int clientId, string mailTypeCode, string mailTo,
            string subjectKey, string defaultSubject, string messageKey, string defaultMessage, params EmailDataSource[] fields)
        {
            if (string.IsNullOrEmpty(mailTo))
            {
                return 0;
            }
            using (pidevEntities context = new pidevEntities())
            {
                string[] content = ComposeMail(context, clientId, mailTypeCode, subjectKey, defaultSubject, messageKey, defaultMessage, fields);
                tblMail mail = NewMail(mailTo, content[0], content[1]);
                context.tblMails.Add(mail);
                context.SaveChanges();
                return mail.MAIL_ID;
            }
        }

        /// <summary>
        /// The filled subject and message (in that order) of the client's template of the mail
        /// type, or of the translated default texts when there is none.
        /// </summary>
        private static string[] ComposeMail(pidevEntities context, int clientId, string mailTypeCode,
            string subjectKey, string defaultSubject, string messageKey, string defaultMessage, params EmailDataSource[] fields)
        {
            PI_EmailTemplates template = GetTemplate(context, clientId, mailTypeCode);
            string subject = template != null ? template.MAIL_SUBJECT : Translation.GetString(subjectKey, defaultSubject);
            string message = template != null ? template.MAIL_MESSAGE : Translation.GetString(messageKey, defaultMessage);
            return new string[] { FillPlaceholders(subject, fields), FillPlaceholders(message, fields) };
        }

        private static EmailDataSource[] ContractFields(string clientName, List<EmailDataSource> fields)
        {
            List<EmailDataSource> contractFields = new List<EmailDataSource>(fields ?? new List<EmailDataSource>());
            contractFields.Add(Field("ClientName", clientName));
            return contractFields.ToArray();
        }
    }
}
