/*
 * Records one mail sent for an inspection: ids, sender, recipients, send date and status,
 * attachments, subject, body, and optional establishment, service type and project keys.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class InspectionMail
    {
        public long InspectionCommunicationId { get; set; }
        public long MailId { get; set; }
        public Nullable<long> AgendamentorId { get; set; }
        public string AgendamentorCode { get; set; }
        public string EmailFrom { get; set; }
        /// <summary>
        /// EmailTo, EmailCC and AttachmentFiles are single strings, and this class defines no list
        /// type or separator for them.
        /// </summary>
        public string EmailTo { get; set; }
        public string EmailCC { get; set; }
        public string EmailSenderName { get; set; }
        public Nullable<System.DateTime> EmailSendDate { get; set; }
        public string EmailStatus { get; set; }
        public string AttachmentFiles { get; set; }
        public string MailSubject { get; set; }
        public string MailContent { get; set; }
        public Nullable<long> EstablishmentId { get; set; }
        public Nullable<int> PIServiceTypeId { get; set; }
        public Nullable<int> ProjectId { get; set; }
    }
}
