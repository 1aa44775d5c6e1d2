/*
 * Defines one communication rule for a business vertical: a condition field, an interval in days,
 * the email and report templates by id and by text, an entity type, active and resend flags and a
 * sent-mail count. Vertical and email template ids are required longs; report template and entity
 * type ids are nullable.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class ServiceCommunicationTemplate
    {
        public long ID { get; set; }
        public long ID_BUSINESSVERTICALS { get; set; }
        public string TemplateDescription { get; set; }
        public int ConditionField { get; set; }
        public int IntervalDays { get; set; }
        public long ID_PI_EmailTemplates { get; set; }
        public string EmailTemplates { get; set; }
        public string RelatorioTemplate { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public Nullable<long> ID_PI_EntityType { get; set; }
        public string EntityType { get; set; }
        public bool Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifieidUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsResend { get; set; }
        public int MailSentCount { get; set; }
    }
}
