using System.Linq;
using LORLARIA.Data;

namespace CH.Business.CHReports
{
    /// <summary>
    /// What one report generation record (PI_ReportGeneration) tells the report generators: its
    /// file, version and template.
    /// </summary>
    public class BLReportGenerateParameters
    {
        public string ReportFile { get; set; }
        public string VersionNumber { get; set; }
        public long? TemplateId { get; set; }
        public string TemplateName { get; set; }
        public long? TemplateVersionId { get; set; }

        /// <summary>
        /// The parameters of a project's report generation record; null when there is no such
        /// record, or when a Word report has no template.
        /// </summary>
        public BLReportGenerateParameters GetProjectReportParameters(long reportGenerationId, bool isWordReport, int reportType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var record = db.PI_ReportGeneration.FirstOrDefault(a => a.ID == reportGenerationId);
                if (record == null)
                {
                    return null;
                }
                var template = db.CH_tblRelatorioTemplate.FirstOrDefault(a => a.RelatorioTemplateId == record.RelatorioTemplateId_CH_tblRelatorioTemplate);
                if (isWordReport && template == null)
                {
                    return null;
                }
                return new BLReportGenerateParameters
                {
                    ReportFile = record.ReportFile,
                    VersionNumber = record.VersionNumber,
                    TemplateId = record.RelatorioTemplateId_CH_tblRelatorioTemplate,
                    TemplateName = template == null ? null : template.RelatorioTemplate,
                    TemplateVersionId = record.RelatorioTemplateVersionId_CH_tblRelatorioTemplateVersion
                };
            }
        }
    }
}
