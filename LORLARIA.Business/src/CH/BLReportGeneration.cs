using System;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;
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

        /// <summary>
        /// The schedule (CH_tblAgendamentor) the execution belongs to; 0 when it has none.
        /// </summary>
        public int GetScheduleIdByExecutionId(long executionId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_ChecklistExecution.Where(a => a.ID == executionId).Select(a => a.AgendamentorId_CH_tblAgendamentor).FirstOrDefault().GetValueOrDefault();
            }
        }

        /// <summary>
        /// The report generation record of the schedule's latest execution for the format,
        /// created when there is none. A reportTemplateId above 0 picks the template; else the
        /// record keeps its own, or a new record takes the default template of the execution's
        /// checklist. reportTemplateId and templateId come back as the template and its version,
        /// clientFormatType as the record's format. 0, with errorCode DefaultTemplateMissing, when
        /// no template is found; 0 when the schedule has no execution.
        /// </summary>
        public long GetTemplateReportDataV3(int scheduleId, ref int reportTemplateId, ref int templateId, ref int clientFormatType, ref string errorCode)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var execution = db.PI_ChecklistExecution.Where(a => a.AgendamentorId_CH_tblAgendamentor == scheduleId).OrderByDescending(a => a.ID).FirstOrDefault();
                if (execution == null)
                {
                    return 0;
                }
                long executionId = execution.ID;
                int formatType = clientFormatType;
                PI_ReportGeneration record = db.PI_ReportGeneration.Where(a => a.ID_PI_ChecklistExecution == executionId && a.FormatType == formatType).OrderByDescending(a => a.ID).FirstOrDefault();
                int relatorioTemplateId = reportTemplateId;
                if (relatorioTemplateId <= 0 && record != null)
                {
                    relatorioTemplateId = record.RelatorioTemplateId_CH_tblRelatorioTemplate.GetValueOrDefault();
                }
                if (relatorioTemplateId <= 0)
                {
                    int checklistId = execution.ServiceTypeID_CH_tblMastServiceType;
                    relatorioTemplateId = db.CH_tblRelatorioTemplate.Where(a => a.IsDefault && (a.ID_CH_tblMastserviceType == checklistId || a.ServiceTypeId == checklistId))
                        .OrderBy(a => a.RelatorioTemplateId).Select(a => a.RelatorioTemplateId).FirstOrDefault();
                }
                if (relatorioTemplateId <= 0)
                {
                    errorCode = LORLARIA.Business.Log.ErrorCode.ErrorType.DefaultTemplateMissing.ToString();
                    return 0;
                }
                var version = new DLReportTemplateVersion().GetVersionIdByReportTemplateId(relatorioTemplateId);
                if (record == null)
                {
                    record = new PI_ReportGeneration
                    {
                        ID_PI_ChecklistExecution = executionId,
                        ProjectId_CH_tblProjectBasics = execution.ProjectID_CH_tblProjectBasics,
                        FormatType = formatType,
                        VersionNumber = "1",
                        IsDefault = true,
                        CreationDate = DateTime.Now
                    };
                    db.PI_ReportGeneration.Add(record);
                }
                record.RelatorioTemplateId_CH_tblRelatorioTemplate = relatorioTemplateId;
                record.RelatorioTemplateVersionId_CH_tblRelatorioTemplateVersion = version == null ? (int?)null : version.RelatorioTemplateVersionId;
                db.SaveChanges();

                reportTemplateId = relatorioTemplateId;
                templateId = record.RelatorioTemplateVersionId_CH_tblRelatorioTemplateVersion.GetValueOrDefault();
                clientFormatType = record.FormatType.GetValueOrDefault();
                return record.ID;
            }
        }

        /// <summary>
        /// The Word report of the schedule's latest execution (WordReportRework), made in its
        /// template and stored like V3GenerateReport does: the format is the client's default for
        /// the schedule unless formatType is given, the template the record's (or the
        /// checklist's default) unless reportTemplateId is given, and the file is named fileName,
        /// else after the record's file id (or template) and version. A closed schedule whose file
        /// was stored gets that file. reportGenerationId comes back as the record used. Returns
        /// the URL of the file. clientId, languageId and verticalId are not read: the schedule
        /// gives the client, and the layout needs no language or vertical.
        /// </summary>
        public string GenerateReport(int scheduleId, int clientId, int languageId, int verticalId, ref string errorCode, ref long reportGenerationId, string reportOutputFormat = "PDF", string fileName = "", int reportTemplateId = 0, int formatType = 0, bool printScore = false)
        {
            try
            {
                CH.Business.CHReports.ReportGeneration reportGeneration = new CH.Business.CHReports.ReportGeneration();
                int clientFormatType = formatType > 0 ? formatType : reportGeneration.GetReportType(scheduleId);
                if (clientFormatType <= 0)
                {
                    errorCode = LORLARIA.Business.Log.ErrorCode.ErrorType.MissingReportFormatType.ToString();
                    throw ExceptionContainer.PIException(BLTranslation.GetString("lblReportTemplateMissing", "Default Format Type is Missing"), "GenerateReport");
                }
                int templateId = 0;
                reportGenerationId = GetTemplateReportDataV3(scheduleId, ref reportTemplateId, ref templateId, ref clientFormatType, ref errorCode);
                if (reportGenerationId <= 0)
                {
                    throw ExceptionContainer.PIException(BLTranslation.GetString("msg_ReportTemplateMissing", "Please configure Report Template"), "GenerateReport");
                }
                string filePath = string.Empty;
                if (!GetReportFile(reportGenerationId, scheduleId, ref filePath))
                {
                    CH.Business.CHReports.BLReportGenerateParameters parameters = new CH.Business.CHReports.BLReportGenerateParameters().GetParameters(reportGenerationId, templateId, clientFormatType);
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = (parameters.FileID ?? parameters.TemplateName.Split('.')[0]) + "_V" + GetReportGenerationVersion(reportGenerationId);
                    }
                    filePath = reportGeneration.GenerateWordReport(Convert.ToInt32(parameters.ProjectId), Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, parameters.CheckListExecutionId, Convert.ToString(templateId), fileName, string.Empty, null, reportOutputFormat, printScore);
                    UpdateFileInInspectionClosed(reportGenerationId, scheduleId, filePath);
                }
                return GetFileURL(filePath);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateReport");
            }
        }

        /// <summary>
        /// True when the schedule is closed and its report generation record holds the full path
        /// of a file that exists (stored by UpdateFileInInspectionClosed); filePath is then that
        /// path.
        /// </summary>
        public bool GetReportFile(long reportGenerationId, int scheduleId, ref string filePath)
        {
            using (pidevEntities db = new pidevEntities())
            {
                bool closed = db.CH_tblAgendamentor.Any(a => a.AgendamentorId == scheduleId && a.ClosedDate != null);
                string reportFile = db.PI_ReportGeneration.Where(a => a.ID == reportGenerationId).Select(a => a.ReportFile).FirstOrDefault();
                if (closed && !string.IsNullOrEmpty(reportFile) && Path.IsPathRooted(reportFile) && File.Exists(reportFile))
                {
                    filePath = reportFile;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The version number of the report generation record.
        /// </summary>
        public string GetReportGenerationVersion(long reportGenerationId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_ReportGeneration.Where(a => a.ID == reportGenerationId).Select(a => a.VersionNumber).FirstOrDefault();
            }
        }

        /// <summary>
        /// Once the schedule is closed its report no longer changes: the file made is stored on
        /// the report generation record so that GetReportFile returns it from then on.
        /// </summary>
        public void UpdateFileInInspectionClosed(long reportGenerationId, long scheduleId, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            using (pidevEntities db = new pidevEntities())
            {
                if (!db.CH_tblAgendamentor.Any(a => a.AgendamentorId == scheduleId && a.ClosedDate != null))
                {
                    return;
                }
                var record = db.PI_ReportGeneration.FirstOrDefault(a => a.ID == reportGenerationId);
                if (record != null)
                {
                    record.ReportFile = filePath;
                    record.ModifiedDate = DateTime.Now;
                    db.SaveChanges();
                }
            }
        }
    }
}
