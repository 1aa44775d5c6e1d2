/*
 * Holds one sub-report under a report, assigned to a technician with a load, template, deadline
 * and status. It also carries audit stamps and an optional template version and total weightage.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblProjectSubReport
    {
        public CH_tblProjectSubReport()
        {
        }
    
        public int ProjectSubReportId { get; set; }
        public int ProjectRelatorioId { get; set; }
        public string SubReportName { get; set; }
        public int TecnicoId { get; set; }
        /// <summary>
        /// Carga and DeadlineDate are non-nullable, so a new instance holds 0 and
        /// DateTime.MinValue, while TotalElementWeightage stays null until set.
        /// </summary>
        public decimal Carga { get; set; }
        public int TemplateId { get; set; }
        public string GeneratedReportPath { get; set; }
        public System.DateTime DeadlineDate { get; set; }
        public int ReportStatusId { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<decimal> TotalElementWeightage { get; set; }
        public Nullable<int> RelatorioSubTemplateVersionId { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblMastReportStatus CH_tblMastReportStatus { get; set; }
        public virtual CH_tblProjectRelatorio CH_tblProjectRelatorio { get; set; }
        public virtual CH_tblRelatorioSubTemplate CH_tblRelatorioSubTemplate { get; set; }
    }
}
