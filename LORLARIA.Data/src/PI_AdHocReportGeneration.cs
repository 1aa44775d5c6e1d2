/*
 * Records a generated report for a CH_tblAgendamentor, with ReportFile and ReportNumber kept as
 * strings. The template key and the template version key are both nullable and back the two
 * navigation properties, so a report row can exist without either link.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_AdHocReportGeneration
    {
        public long ID { get; set; }
        public int AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public Nullable<int> RelatorioTemplateVersionId_CH_tblRelatorioTemplateVersion { get; set; }
        public string ReportFile { get; set; }
        /// <summary>
        /// These audit columns are named CreatorUserId, CreationDate and ModifierUserId, unlike the
        /// CreatedUserId naming used by most entities in this namespace.
        /// </summary>
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ReportNumber { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual CH_tblRelatorioTemplateVersion CH_tblRelatorioTemplateVersion { get; set; }
    }
}
