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
        public string ReportNumber { get; set; }
        public string FileID { get; set; }
        public long? ProjectId { get; set; }
        public long CheckListExecutionId { get; set; }
        public int? ProjectServiceId { get; set; }

        /// <summary>
        /// The parameters of a schedule's report generation record: its execution, project and
        /// project service, report number and file id, and the template of the given version.
        /// Null when there is no such record.
        /// </summary>
        public BLReportGenerateParameters GetParameters(long reportGenerationId, int templateVersionId, int formatType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var record = db.PI_ReportGeneration.FirstOrDefault(a => a.ID == reportGenerationId);
                if (record == null)
                {
                    return null;
                }
                var version = db.CH_tblRelatorioTemplateVersion.FirstOrDefault(a => a.RelatorioTemplateVersionId == templateVersionId);
                int? templateId = version == null ? record.RelatorioTemplateId_CH_tblRelatorioTemplate : version.RelatorioTemplateId;
                var execution = db.PI_ChecklistExecution.FirstOrDefault(a => a.ID == record.ID_PI_ChecklistExecution);
                return new BLReportGenerateParameters
                {
                    ReportFile = record.ReportFile,
                    VersionNumber = record.VersionNumber,
                    ReportNumber = record.ReportNumber,
                    FileID = record.FileID,
                    TemplateId = templateId,
                    TemplateName = db.CH_tblRelatorioTemplate.Where(a => a.RelatorioTemplateId == templateId).Select(a => a.RelatorioTemplate).FirstOrDefault(),
                    TemplateVersionId = templateVersionId,
                    CheckListExecutionId = record.ID_PI_ChecklistExecution.GetValueOrDefault(),
                    ProjectId = execution == null ? record.ProjectId_CH_tblProjectBasics : execution.ProjectID_CH_tblProjectBasics,
                    ProjectServiceId = execution == null ? (int?)null : execution.ProjectServiceID_CH_tblProjectServices
                };
            }
        }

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
