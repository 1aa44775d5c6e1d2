/*
 * Holds one report row shaped for a grid. It repeats the core report ids, template, status, lock,
 * MainReportcarga and deadline fields, and beside them it adds status description and employee
 * name text and an EndDate.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;

    public partial class CH_dvProjectRelatorioForGrid
    {
        public int ProjectId { get; set; }
        public string ReportName { get; set; }
        public int ProjectRelatorioId { get; set; }
        public Nullable<int> FuncionarioId { get; set; }
        public int TemplateId { get; set; }
        public int ReportStatusId { get; set; }
        public bool IsLocked { get; set; }
        public decimal MainReportcarga { get; set; }
        public System.DateTime DeadlineDate { get; set; }
        public string RelatorioTemplate { get; set; }
        public string StatusDescription { get; set; }
        public string EmployeeName { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public Nullable<System.DateTime> ActualdeleveryDate { get; set; }
        /// <summary>
        /// EndDate is nullable, unlike DeadlineDate, which always holds a value and is
        /// DateTime.MinValue on a new instance.
        /// </summary>
        public Nullable<System.DateTime> EndDate { get; set; }
    }
}
