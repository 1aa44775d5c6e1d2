using System;
using System.IO;
using System.Linq;
using LORLARIA.Business;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// The report generation records (PI_ReportGeneration) of schedules and projects and the files
    /// made for them.
    /// </summary>
    public class BLReportGeneration : BaseBusiness
    {
        /// <summary>
        /// The project's report generation record for the format (and, for a Word report, the
        /// template), created when there is none; reportTemplateId, reportType and reportData come
        /// back as the record holds them (template, format code and report file name). 0 when a
        /// Word report is asked for with no template and the project has no record yet.
        /// </summary>
        public long GetProjectReportGenerationData(int userId, int projectId, int formatCode, bool isWordReport, ref int reportTemplateId, ref int reportType, ref string reportData)
        {
            using (pidevEntities db = new pidevEntities())
            {
                int templateId = reportTemplateId;
                var records = db.PI_ReportGeneration.Where(a => a.ProjectId_CH_tblProjectBasics == projectId && a.ID_PI_ChecklistExecution == null && a.FormatType == formatCode);
                if (isWordReport && templateId > 0)
                {
                    records = records.Where(a => a.RelatorioTemplateId_CH_tblRelatorioTemplate == templateId);
                }
                PI_ReportGeneration record = records.OrderByDescending(a => a.ID).FirstOrDefault();
                if (record == null)
                {
                    if (isWordReport && templateId <= 0)
                    {
                        return 0;
                    }
                    record = new PI_ReportGeneration
                    {
                        ProjectId_CH_tblProjectBasics = projectId,
                        FormatType = formatCode,
                        VersionNumber = "1",
                        ReportFile = "Project_" + projectId + ".docx",
                        IsDefault = true,
                        CreatorUserId = userId,
                        CreationDate = DateTime.Now
                    };
                    if (templateId > 0)
                    {
                        record.RelatorioTemplateId_CH_tblRelatorioTemplate = templateId;
                        var version = new DLReportTemplateVersion().GetVersionIdByReportTemplateId(templateId);
                        if (version != null)
                        {
                            record.RelatorioTemplateVersionId_CH_tblRelatorioTemplateVersion = version.RelatorioTemplateVersionId;
                        }
                    }
                    db.PI_ReportGeneration.Add(record);
                    db.SaveChanges();
                }
                reportTemplateId = record.RelatorioTemplateId_CH_tblRelatorioTemplate.GetValueOrDefault();
                reportType = record.FormatType.GetValueOrDefault();
                reportData = record.ReportFile;
                return record.ID;
            }
        }

        /// <summary>
        /// True when the project's report generation record holds the full path of a file that
        /// exists; filePath is then that path.
        /// </summary>
        public bool GetProjectReportFile(long reportGenerationId, int projectId, ref string filePath)
        {
            using (pidevEntities db = new pidevEntities())
            {
                string reportFile = db.PI_ReportGeneration.Where(a => a.ID == reportGenerationId && a.ProjectId_CH_tblProjectBasics == projectId).Select(a => a.ReportFile).FirstOrDefault();
                if (!string.IsNullOrEmpty(reportFile) && Path.IsPathRooted(reportFile) && File.Exists(reportFile))
                {
                    filePath = reportFile;
                    return true;
                }
                return false;
            }
        }
    }
}
