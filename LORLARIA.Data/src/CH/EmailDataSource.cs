/*
 * Picks and fills the e-mail templates of an inspection schedule (agendamentor). A caller first
 * gets a template from GetReportEmailTemplate, which ranks the client's templates by checklist,
 * product, client and language, and then passes it to GetMailDataSource. GetMailDataSource fills
 * the template's placeholders from the schedule through EmailBusiness.FillPlaceholders. When asked
 * to, it also queues the mail in tblMail and links it to the schedule through
 * PI_InspectionCommunication. Each method opens and disposes its own context, and EmailDataSource
 * also serves as the field-and-value pair that both methods and EmailBusiness pass around.
 */
namespace CH.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LORLARIA.Data;

    /// <summary>
    /// One field of an e-mail: the value that replaces the placeholder [#FieldName#] in a
    /// template. GetMailDataSource also gives back the finished message of an inspection mail in
    /// MailBody.
    /// </summary>
    public class EmailDataSource
    {
        /// <summary>
        /// The placeholder name without the brackets; FillPlaceholders skips entries whose name is
        /// null or empty.
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// A null value replaces the placeholder with an empty string.
        /// </summary>
        public string FieldValue { get; set; }
        /// <summary>
        /// Set by GetMailDataSource and by EmailBusiness.GetContractDetailMailContent; a field
        /// entry leaves it null.
        /// </summary>
        public string MailBody { get; set; }

        /// <summary>
        /// The template of the client of the inspection whose notification type is templateCode,
        /// in the culture's language when there is one. A template of the inspection's checklist
        /// (or of checklistId) wins over one of its product (or of productId), which wins over a
        /// template of the client alone. mailTypeCode, when the mail type has such a code, narrows
        /// the choice to that mail type. Null when the client has no such template.
        /// </summary>
        public CH.Data.PI_EmailTemplate GetReportEmailTemplate(string cultureName, string templateCode, int agendamentorId, int productId, int checklistId, string mailTypeCode)
        {
            // The template returned at the end is a copy built from the loaded row, so the caller
            // can still use it after this context is disposed.
            using (pidevEntities context = new pidevEntities())
            {
                // The left join on project services keeps a schedule that has no service, with
                // ChecklistId null; the inner join needs a project row, or schedule is null.
                var schedule = (from AG in context.CH_tblAgendamentor
                                join PB in context.CH_tblProjectBasics on AG.ProjectId equals (int?)PB.ProjectId
                                join PS in context.CH_tblProjectServices on AG.ProjectServiceId equals (int?)PS.ProjectServiceId into PSJ
                                from PS in PSJ.DefaultIfEmpty()
                                where AG.AgendamentorId == agendamentorId
                                select new { PB.ClientId, PB.PIServiceTypeID, ChecklistId = (int?)PS.ServiceId }).FirstOrDefault();
                // With no schedule found, clientId, and any product or checklist not passed in,
                // stay null.
                int? clientId = schedule != null ? schedule.ClientId : null;
                // A positive productId overrides the schedule's product; 0 or less falls back to
                // it, e.g. productId 0 with the schedule's PIServiceTypeID 5 gives product 5.
                int? product = productId > 0 ? productId : (schedule != null ? schedule.PIServiceTypeID : null);
                int? checklist = checklistId > 0 ? checklistId : (schedule != null ? schedule.ChecklistId : null);

                // The left join keeps templates with no mail type, giving them a null
                // MailTypeCode.
                var templates = (from ET in context.PI_EmailTemplates
                                 join MT in context.PI_MailType on ET.ID_PI_MailType equals (int?)MT.ID into MTJ
                                 from MT in MTJ.DefaultIfEmpty()
                                 where ET.NotificationType == templateCode && (ET.ClientID == clientId || ET.ClientID == null)
                                 select new { ET, MailTypeCode = MT.EmailTemplateCode }).ToList();
                // The comparison runs in memory, so a null mailTypeCode matches templates without
                // a mail type. When no template matches, the list is left as it is rather than
                // emptied.
                if (templates.Any(a => a.MailTypeCode == mailTypeCode))
                {
                    templates = templates.Where(a => a.MailTypeCode == mailTypeCode).ToList();
                }
                // A template qualifies only if its checklist and product are unset or equal to the
                // resolved ones. A null resolved checklist excludes every template that names a
                // checklist. Ranking puts a set checklist first, then a set product, then a
                // client-specific template, then a language match. So a product template in
                // another language beats a client-only template in the culture's language.
                var template = templates.Select(a => a.ET)
                    .Where(a => (a.ServiceTypeId_CH_tblMastserviceType == null || a.ServiceTypeId_CH_tblMastserviceType == checklist)
                        && (a.PIServiceTypeId_PI_TblMasterServiceType == null || a.PIServiceTypeId_PI_TblMasterServiceType == product))
                    .OrderByDescending(a => a.ServiceTypeId_CH_tblMastserviceType.HasValue)
                    .ThenByDescending(a => a.PIServiceTypeId_PI_TblMasterServiceType.HasValue)
                    .ThenByDescending(a => a.ClientID.HasValue)
                    .ThenByDescending(a => !string.IsNullOrEmpty(cultureName) && a.LanguageCode == cultureName)
                    .FirstOrDefault();
                // Callers then get an empty MailBody from GetMailDataSource.
                if (template == null)
                {
                    return null;
                }
                return new CH.Data.PI_EmailTemplate
                {
                    ID = template.ID,
                    LanguageCode = template.LanguageCode,
                    Description = template.Description,
                    MAIL_MESSAGE = template.MAIL_MESSAGE,
                    MAIL_SUBJECT = template.MAIL_SUBJECT,
                    PIServiceTypeId_PI_TblMasterServiceType = template.PIServiceTypeId_PI_TblMasterServiceType,
                    ServiceTypeId_CH_tblMastserviceType = template.ServiceTypeId_CH_tblMastserviceType,
                    FileAttachment = template.FileAttachment,
                    NotificationType = template.NotificationType,
                    Id_PI_EntityType = template.Id_PI_EntityType,
                    ID_PI_MailType = template.ID_PI_MailType,
                    ClientID = template.ClientID,
                    ID_PI_UserGroup = template.ID_PI_UserGroup
                };
            }
        }

        /// <summary>
        /// Fills the template with the inspection's fields (code, dates, object, address, product,
        /// checklist, inspector) and returns the message in MailBody. With queueMail the mail is
        /// queued for the inspector (technicoId), or for the e-mail addresses in mailTo when given,
        /// and recorded as a communication of the inspection; communicationId then receives the
        /// communication's id. Without a template MailBody is empty and nothing is queued.
        /// </summary>
        public EmailDataSource GetMailDataSource(int agendamentorId, CH.Data.PI_EmailTemplate template, int technicoId, ref long communicationId, int loginUserId, string mailTo, bool queueMail)
        {
            // Only MailBody is set on the result; FieldName and FieldValue stay null.
            EmailDataSource mailDataSource = new EmailDataSource();
            if (template == null)
            {
                mailDataSource.MailBody = string.Empty;
                return mailDataSource;
            }
            using (pidevEntities context = new pidevEntities())
            {
                // The project object join is inner, so a schedule without an object yields null,
                // while service, checklist type and product are optional and give null texts.
                var schedule = (from AG in context.CH_tblAgendamentor
                                join PB in context.CH_tblProjectBasics on AG.ProjectId equals (int?)PB.ProjectId
                                join PO in context.CH_tblProjectObjects on AG.ProjectObjectId equals PO.ProjectObjectId
                                join PS in context.CH_tblProjectServices on AG.ProjectServiceId equals (int?)PS.ProjectServiceId into PSJ
                                from PS in PSJ.DefaultIfEmpty()
                                join C in context.CH_tblMastserviceType on PS.ServiceId equals C.ServiceTypeId into CJ
                                from C in CJ.DefaultIfEmpty()
                                join P in context.PI_TblMasterServiceType on PB.PIServiceTypeID equals (int?)P.PIServiceTypeId into PJ
                                from P in PJ.DefaultIfEmpty()
                                where AG.AgendamentorId == agendamentorId
                                select new { AG, PB.ClientId, PB.ProjectCode, PO.ObjectName, PO.Address, PO.Localidade, PO.CodigoPostal, Checklist = C.ServiceType, Product = P.Description }).FirstOrDefault();
                // Looked up on its own, so an unknown technicoId still lets the schedule's fields
                // fill, with an empty inspector name and no default recipient.
                var inspector = context.CH_tblEmployeeBasics.Where(a => a.EmployeeId == technicoId).Select(a => new { a.EmployeeName, a.EmailId }).FirstOrDefault();

                List<EmailDataSource> fields = new List<EmailDataSource>();
                // Without a schedule these placeholders remain in the text unreplaced, since
                // FillPlaceholders replaces only the fields it is given.
                if (schedule != null)
                {
                    fields.Add(new EmailDataSource { FieldName = "ScheduleCode", FieldValue = schedule.AG.Code });
                    // In a custom format '/' is the current culture's date separator; a null date
                    // gives an empty string.
                    fields.Add(new EmailDataSource { FieldName = "ScheduleDate", FieldValue = schedule.AG.ScheduleDate.HasValue ? schedule.AG.ScheduleDate.Value.ToString("dd/MM/yyyy") : string.Empty });
                    // HH:mm is a 24-hour time, with the culture's time separator.
                    fields.Add(new EmailDataSource { FieldName = "StartTime", FieldValue = schedule.AG.StartTime.HasValue ? schedule.AG.StartTime.Value.ToString("HH:mm") : string.Empty });
                    fields.Add(new EmailDataSource { FieldName = "EndTime", FieldValue = schedule.AG.EndTime.HasValue ? schedule.AG.EndTime.Value.ToString("HH:mm") : string.Empty });
                    fields.Add(new EmailDataSource { FieldName = "ProjectCode", FieldValue = schedule.ProjectCode });
                    fields.Add(new EmailDataSource { FieldName = "ObjectName", FieldValue = schedule.ObjectName });
                    fields.Add(new EmailDataSource { FieldName = "Address", FieldValue = schedule.Address });
                    fields.Add(new EmailDataSource { FieldName = "Location", FieldValue = schedule.Localidade });
                    fields.Add(new EmailDataSource { FieldName = "PostalCode", FieldValue = schedule.CodigoPostal });
                    fields.Add(new EmailDataSource { FieldName = "Product", FieldValue = schedule.Product });
                    fields.Add(new EmailDataSource { FieldName = "Checklist", FieldValue = schedule.Checklist });
                    fields.Add(new EmailDataSource { FieldName = "Comments", FieldValue = schedule.AG.ReInspectionComments });
                }
                // Added even without a schedule, so [#Inspector#] is always replaced.
                fields.Add(new EmailDataSource { FieldName = "Inspector", FieldValue = inspector != null ? inspector.EmployeeName : string.Empty });

                // The subject is used only for the queued mail and is not returned.
                string subject = EmailBusiness.FillPlaceholders(template.MAIL_SUBJECT, fields);
                mailDataSource.MailBody = EmailBusiness.FillPlaceholders(template.MAIL_MESSAGE, fields);

                // A non-empty mailTo wins over the inspector's address and goes into MAIL_TO as
                // given, separators included.
                string recipients = !string.IsNullOrEmpty(mailTo) ? mailTo : (inspector != null ? inspector.EmailId : null);
                // Both queueMail and a recipient are needed; otherwise nothing is saved and
                // communicationId keeps its incoming value.
                if (queueMail && !string.IsNullOrEmpty(recipients))
                {
                    tblMail mail = EmailBusiness.NewMail(recipients, subject, mailDataSource.MailBody);
                    context.tblMails.Add(mail);
                    // This save assigns MAIL_ID, which the communication row needs. The two saves
                    // are separate, so if the second fails the mail is still queued without a
                    // communication record.
                    context.SaveChanges();
                    PI_InspectionCommunication communication = new PI_InspectionCommunication
                    {
                        MAIL_ID_tblMail = mail.MAIL_ID,
                        AgendamentorId_CH_tblagendamentor = agendamentorId
                    };
                    context.PI_InspectionCommunication.Add(communication);
                    context.SaveChanges();
                    // The id is read after the save that assigns it.
                    communicationId = communication.ID;
                }
            }
            // Returned whether or not the mail was queued, so a preview gets the same filled body.
            return mailDataSource;
        }
    }
}
