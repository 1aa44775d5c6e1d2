/*
 * Holds a report status with its id, a second identity number, the report type text and a status
 * description, plus the report, report log and sub-report records that carry it. The constructor
 * starts all three sets empty.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{        
    public partial class CH_tblMastReportStatus
    {
        public CH_tblMastReportStatus()
        {
            this.CH_tblProjectRelatorio = new HashSet<CH_tblProjectRelatorio>();
            this.CH_tblProjectRelatorioLog = new HashSet<CH_tblProjectRelatorioLog>();
            this.CH_tblProjectSubReport = new HashSet<CH_tblProjectSubReport>();
        }
    
        public int ReportStatusId { get; set; }
        /// <summary>
        /// ReportStatusIdenty is a separate int from the key ReportStatusId, and no code here
        /// derives one from the other.
        /// </summary>
        public int ReportStatusIdenty { get; set; }
        public string TypeOfReport { get; set; }
        public string StatusDescription { get; set; }
    
        public virtual ICollection<CH_tblProjectRelatorio> CH_tblProjectRelatorio { get; set; }
        public virtual ICollection<CH_tblProjectRelatorioLog> CH_tblProjectRelatorioLog { get; set; }
        public virtual ICollection<CH_tblProjectSubReport> CH_tblProjectSubReport { get; set; }
    }
}
