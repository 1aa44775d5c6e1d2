/*
 * Records one communication for an entity or contract: mail id, type, date and time, viewed flag,
 * mail subject, sender, notification type and status string. The entity, contract and mail ids are
 * nullable, so any of them may be absent.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class ServiceCommunication
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_ContractMaster { get; set; }
        public Nullable<long> Mail_id_tblMail { get; set; }

        public string CommunicationType { get; set; }
        public Nullable<DateTime> CommunicationDateTime { get; set; }
        public Nullable<bool> IsViewed { get; set; }
        public string MAIL_SUBJECT { get; set; }
        public string NotificationFrom { get; set; }
        public string NotificationType { get; set; }
        public string Status { get; set; }
    }
}
