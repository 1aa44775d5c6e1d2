/*
 * Holds one report row of a project, tagged with a Level string and linked to optional object and
 * service ids. The ids, template, deadline, status, lock flag and MainReportcarga decimal are
 * required. Employee, audit, delivery and approval data may be null.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvProjectRelatorio
    {
        public string Level { get; set; }
        public int ProjectRelatorioId { get; set; }
        public int ProjectId { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// This is a three-state flag in which null is distinct from false, so callers must test
        /// HasValue or compare to true.
        /// </summary>
        public Nullable<bool> IsLastSubmittingUser { get; set; }
        public Nullable<int> FuncionarioId { get; set; }
        public decimal MainReportcarga { get; set; }
        public int TemplateId { get; set; }
        public string GeneratedReportPath { get; set; }
        /// <summary>
        /// DeadlineDate is non-nullable, so a new instance holds DateTime.MinValue until it is set.
        /// </summary>
        public System.DateTime DeadlineDate { get; set; }
        public int ReportStatusId { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string RelatorioTemplate { get; set; }
        public Nullable<System.DateTime> ActualdeleveryDate { get; set; }
        public Nullable<System.DateTime> DeleveryDatetoCustomer { get; set; }
        public Nullable<System.DateTime> ApprovedDate { get; set; }
        public string ReportServiceIds { get; set; }
        public Nullable<int> RelatorioTemplateVersionId { get; set; }
    }
}
