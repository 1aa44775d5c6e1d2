/*
 * Carries an email template row: language code, description, subject and message text, plus
 * optional ids and flags such as FileAttachment. The class is internal, so only code inside this
 * assembly can create or read it, unlike the public entity classes beside it.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    internal partial class EmailTemplate
    {
        public long ID { get; set; }
        public string LanguageCode { get; set; }
        public string Description { get; set; }
        public string MAIL_MESSAGE { get; set; }
        public string MAIL_SUBJECT { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }
        public Nullable<bool> FileAttachment { get; set; }
        public string NotificationType { get; set; }
        public Nullable<long> Id_PI_EntityType { get; set; }
        public Nullable<int> ID_PI_MailType { get; set; }
        public Nullable<int> ClientID { get; set; }
    }
}
