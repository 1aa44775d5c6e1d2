/*
 * Holds one service communication template: a required business vertical id and email template id,
 * a ConditionField code, an interval in days, an optional report template and entity type, and
 * Active and IsResend flags. It also holds a collection of PI_Jobs_Completed records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ServiceCommunicationTemplate
    {
        public PI_ServiceCommunicationTemplate()
        {
            // The collection starts as an empty HashSet so a new template can take jobs without a
            // null check.
            this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();
        }
    
        public long ID { get; set; }
        public long ID_BUSINESSVERTICALS { get; set; }
        public string TemplateDescription { get; set; }
        /// <summary>
        /// ConditionField, IntervalDays and Active are not nullable, so a new instance holds 0, 0
        /// and false until they are set.
        /// </summary>
        public int ConditionField { get; set; }
        public int IntervalDays { get; set; }
        public long ID_PI_EmailTemplates { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public Nullable<long> ID_PI_EntityType { get; set; }
        public bool Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifieidUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsResend { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual PI_EmailTemplates PI_EmailTemplates { get; set; }
        public virtual PI_EntityType PI_EntityType { get; set; }
        public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
    }
    
}
