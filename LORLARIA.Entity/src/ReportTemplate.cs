/*
 * Holds one report template: name, description, type and nature ids, service type ids, output
 * type, client, default bookmark value, and flags for default, attachment, service template and
 * versioning. Product and Checklist are text values kept beside the numeric service type ids.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class ReportTemplate
    {
        public int RelatorioTemplateId { get; set; }
        public string RelatorioTemplate { get; set; }
        public string Observation { get; set; }
        public Nullable<int> RelatorioTypeId { get; set; }
        public Nullable<int> NaturezaId { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ServiceTypeId { get; set; }
        public Nullable<int> PIServiceTypeId { get; set; }
        /// <summary>
        /// A plain bool that reads false when unset, while the other flags here are nullable bools
        /// where null is a separate state.
        /// </summary>
        public bool IsDefault { get; set; }
        public string TemplateType { get; set; }
        public Nullable<int> ID_CH_tblMastserviceType { get; set; }
        public Nullable<bool> AttachReport { get; set; }
        public string OutputType { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<bool> IsServiceTemplate { get; set; }
        public Nullable<bool> AnswerType { get; set; }
        public string DefaultBookMarkValue { get; set; }
        public Nullable<bool> IsReportVersion { get; set; }
        public string Product { get; set; }
        public string Checklist { get; set; }
    }
}
