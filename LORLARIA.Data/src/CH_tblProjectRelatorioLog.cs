/*
 * Records one step in a report's history: which employee acted, when, the report status reached
 * and a text description.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblProjectRelatorioLog
    {
        public CH_tblProjectRelatorioLog()
        {
        }
    
        public int ProjectRelatorioLogId { get; set; }
        public int ProjectRelatorioId { get; set; }
        public Nullable<System.DateTime> LogDateTime { get; set; }
        public int EmployeeId { get; set; }
        public int ReportStatusId { get; set; }
        /// <summary>
        /// Unlike ReportStatusId, this id is held as a string, so it may be empty or null and is
        /// never parsed here.
        /// </summary>
        public string SubreportstatusId { get; set; }
        public string Description { get; set; }
    
        public virtual CH_tblMastEmployees CH_tblMastEmployees { get; set; }
        public virtual CH_tblMastReportStatus CH_tblMastReportStatus { get; set; }
        public virtual CH_tblProjectRelatorio CH_tblProjectRelatorio { get; set; }
    }
}
