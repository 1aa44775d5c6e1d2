/*
 * Holds one report for a project, optionally narrowed to an object and a service, with its
 * template, deadline, status, lock flag, and delivery and approval dates. The constructor starts
 * the three child collections empty: clarification requests, log entries and sub-reports. They can
 * then be filled directly, while the single references start null.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblProjectRelatorio
    {
        public CH_tblProjectRelatorio()
        {
            this.CH_TblPedidodoEsclarecimento = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_tblProjectRelatorioLog = new HashSet<CH_tblProjectRelatorioLog>();
            this.CH_tblProjectSubReport = new HashSet<CH_tblProjectSubReport>();
        }
    
        public int ProjectRelatorioId { get; set; }
        public int ProjectId { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// A nullable bool with three states: true, false, or null when it was never set.
        /// </summary>
        public Nullable<bool> IsLastSubmittingUser { get; set; }
        public Nullable<int> FuncionarioId { get; set; }
        /// <summary>
        /// A non-nullable decimal that starts at 0, and nothing here relates it to the Carga values
        /// of its sub-reports.
        /// </summary>
        public decimal MainReportcarga { get; set; }
        public int TemplateId { get; set; }
        public string GeneratedReportPath { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset instance holds DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime DeadlineDate { get; set; }
        public int ReportStatusId { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> ActualdeleveryDate { get; set; }
        public Nullable<System.DateTime> DeleveryDatetoCustomer { get; set; }
        public Nullable<System.DateTime> ApprovedDate { get; set; }
        /// <summary>
        /// Several service ids held in one string, which this class neither splits nor checks for
        /// format.
        /// </summary>
        public string ReportServiceIds { get; set; }
        public Nullable<int> RelatorioTemplateVersionId { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblMastReportStatus CH_tblMastReportStatus { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual ICollection<CH_tblProjectRelatorioLog> CH_tblProjectRelatorioLog { get; set; }
        public virtual ICollection<CH_tblProjectSubReport> CH_tblProjectSubReport { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
    }
}
