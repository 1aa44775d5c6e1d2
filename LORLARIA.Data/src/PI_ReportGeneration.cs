/*
 * Holds one report's data as settable properties: ids for a checklist execution, a template, a
 * template version and a project, the report file, number, version and description strings, audit
 * and mail-sent dates, and a set of bookmark content records. The constructor is the only code; it
 * gives the bookmark collection an empty set.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ReportGeneration
    {
        public PI_ReportGeneration()
        {
            // Starting with an empty HashSet lets callers add to PI_ReportBookMarkContent on a new
            // instance without a null check. The set keeps one entry per distinct item, so adding
            // the same instance twice leaves Count at 1 unless the element type changes equality.
            this.PI_ReportBookMarkContent = new HashSet<PI_ReportBookMarkContent>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_PI_ChecklistExecution { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public Nullable<int> RelatorioTemplateVersionId_CH_tblRelatorioTemplateVersion { get; set; }
        public string ReportFile { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ReportNumber { get; set; }
        public Nullable<System.DateTime> MailSentDate { get; set; }
        public Nullable<int> FormatType { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public string VersionNumber { get; set; }
        public string ReportDescription { get; set; }
        public string FileID { get; set; }
        public Nullable<int> ProjectId_CH_tblProjectBasics { get; set; }
    
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual CH_tblRelatorioTemplateVersion CH_tblRelatorioTemplateVersion { get; set; }
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual ICollection<PI_ReportBookMarkContent> PI_ReportBookMarkContent { get; set; }
    }
    
}
