/*
 * Produces the file URL for a project's report. It reuses a file already recorded for the report
 * and otherwise generates a new one. V3GenerateProjectReport reads the project's format code and
 * asks IsProjectWordReport whether it is a Word template report. It then hands off to
 * BLBPMDefinition.ViewReport or runs GenerateReport. GenerateReport copies the template to a
 * per-project path, collects placeholders from the mapping, execution, bookmark and image sources,
 * lets the repeat-question and task sections write into that copy, and renders it as DOCX or PDF.
 * The query methods each open their own DLADOConnection and close it in finally; all but
 * IsProjectWordReport return null when the connection does not open.
 */
using CH.Business;
using CH.Data;
using LORLARIA.Data;
using WELMERIA.MSWord;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace LORLARIA.Business
{
    /// <summary>
    /// Holds no fields, so every call builds its own helpers and connections and calls do not share
    /// state.
    /// </summary>
    public class BLReportGenerationV3
    {
        public BLReportGenerationV3()
        {
        }

        /// <summary>
        /// Returns a URL for the project's report file, or an empty string when no generation
        /// record is found. The steps run in order: format code, Word-or-not decision, generation
        /// record, stored-file check, then generation. The ref arguments of the generation lookup
        /// overwrite reportTemplateId, reportType and reportData. reportOutputFormat only matters
        /// on the Word path, and Domain only on the other path.
        /// </summary>
        public string V3GenerateProjectReport(int clientId, int languageId, int verticalId, int userId, int projectId, int reportTemplateId, string reportOutputFormat = "PDF", string Domain = "FO")
        {
            try
            {
                string filePath = string.Empty;
                string fileUrl = string.Empty;
                int formatCode = 0;
                bool deleteWordFile = true;
                long reportGenerationId = 0;
                int reportType = 0;
                bool isWordReport = false;
                string reportFileName = "";
                // Lower-cased here, but only the bare file name built from it further down is
                // kept, so the folder part has no effect on the result.
                string documentLocation = ConfigurationManager.AppSettings.Get("DocumentFileLocation").ToString().ToLower();
                string reportData = string.Empty;
                CH.Business.CHReports.ReportGeneration chReportGeneration = new CH.Business.CHReports.ReportGeneration();
                CH.Business.BLReportGeneration reportGeneration = new CH.Business.BLReportGeneration();

                // A format code of zero or below means the project has no report format, and the
                // method ends with the 'Default Format Type is Missing' exception at the bottom of
                // the try.
                formatCode = chReportGeneration.GetProjectReportType(projectId);
                if (formatCode > 0)
                {
                    isWordReport = IsProjectWordReport(formatCode);
                    // Returns the generation record id. A result of zero or below skips generation
                    // entirely, and the still empty fileUrl is logged and returned.
                    reportGenerationId = Convert.ToInt32(reportGeneration.GetProjectReportGenerationData(userId, projectId, formatCode, isWordReport, ref reportTemplateId, ref reportType, ref reportData));
                    if (reportGenerationId > 0)
                    {
                        // When a file is already recorded for this generation, filePath is filled
                        // here and only its URL is returned, without regenerating anything.
                        bool fileExists = reportGeneration.GetProjectReportFile(reportGenerationId, projectId, ref filePath);
                        WELMERIA.Utilities.Logger.TraceLog("File Path From DB - GenerateReport " + filePath, "");
                        if (!fileExists)
                        {
                            CH.Business.CHReports.BLReportGenerateParameters parameters = new CH.Business.CHReports.BLReportGenerateParameters().GetProjectReportParameters(reportGenerationId, isWordReport, reportType);
                            // Only the lower-cased name without folder or extension survives. With
                            // ReportFile "Reports\Audit.PDF" the result is "audit", which
                            // GenerateReport turns into audit.docx in the project folder.
                            reportFileName = Path.GetFileNameWithoutExtension(documentLocation + parameters.ReportFile.ToLower());
                            if (isWordReport)
                            {
                                BLSchedule schedule = new BLSchedule();
                                // A positive attribute family id makes GetReportMappingDataSource
                                // call the family-specific mapping procedure instead of the
                                // client-and-vertical one.
                                long attributeFamilyId = schedule.GetAttributeFamilyId(projectId, 0);
                                if (parameters != null)
                                {
                                    // Exact, case-sensitive comparison with the enum name. Only
                                    // the string "DOCX" keeps the Word file; any other value
                                    // leaves deleteWordFile true.
                                    if (reportOutputFormat == CH.Business.SPFTReportGeneration.ReportOutputType.DOCX.ToString())
                                    {
                                        deleteWordFile = false;
                                    }
                                    // GenerateReport returns the .pdf form of the path, or an
                                    // empty string, even when DOCX output was requested; the block
                                    // below switches the extension back where needed.
                                    filePath = GenerateReport(clientId, languageId, verticalId, projectId, attributeFamilyId, reportFileName, parameters.VersionNumber, Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, parameters.TemplateVersionId.GetValueOrDefault(0), reportOutputFormat);
                                    fileUrl = reportGeneration.GetFileURL(filePath);
                                }
                                else
                                {
                                    WELMERIA.Utilities.Logger.TraceLog("Parameters are Nothing  " + Convert.ToString(formatCode), "");
                                    throw ExceptionContainer.PIException(CH.Business.BLTranslation.GetString("lblReportParametersError", "Parameters are Nothing "), "V3GenerateProjectReport");
                                }
                                WELMERIA.Utilities.Logger.TraceLog("File Path from report generation - GenerateReport " + filePath, "");
                                // Example: ...\42\audit.pdf becomes ...\42\audit.docx. For PDF
                                // output the intermediate Word file is deleted. For DOCX output it
                                // is kept and the URL's extension is switched, so the caller
                                // receives the Word file.
                                string wordFilePath = filePath.ToLower().Replace(".pdf", ".docx");
                                if (File.Exists(wordFilePath) && deleteWordFile)
                                {
                                    File.Delete(wordFilePath);
                                }
                                else if (File.Exists(wordFilePath))
                                {
                                    fileUrl = fileUrl.ToLower().Replace(".pdf", ".docx");
                                }
                                WELMERIA.Utilities.Logger.TraceLog("File Path - GenerateReport " + fileUrl, "");
                                return fileUrl;
                            }
                            BLBPMDefinition bpmDefinition = new BLBPMDefinition();
                            // Reports whose format type is not "T" are produced by ViewReport,
                            // with Domain passed through; none of the Word-specific steps above
                            // run.
                            filePath = bpmDefinition.ViewReport(projectId, formatCode, reportFileName, Domain);
                            fileUrl = reportGeneration.GetFileURL(filePath);
                            return fileUrl;
                        }
                        fileUrl = reportGeneration.GetFileURL(filePath);
                    }
                    WELMERIA.Utilities.Logger.TraceLog("File Path - GenerateReport " + fileUrl, "");
                    return fileUrl;
                }
                // Reached only when formatCode is zero or below.
                throw ExceptionContainer.PIException(CH.Business.BLTranslation.GetString("lblReportTemplateMissing", "Default Format Type is Missing"), "V3GenerateProjectReport");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {
                // Exceptions already in WebFaultException form are rethrown as they are, so they
                // are not wrapped twice; any other exception is wrapped with this method's name.
                throw webException;
            }
            catch (System.Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "V3GenerateProjectReport");
            }
        }

        /// <summary>
        /// Builds the Word report for one project and returns its path with a .pdf extension, or an
        /// empty string when rendering fails. The placeholders gathered along the way are applied
        /// only by the final Generate call. The repeat-question and task steps work directly on the
        /// file at reportFilePath.
        /// </summary>
        private string GenerateReport(int clientId, int languageId, int verticalId, int projectId, long attributeFamilyId, string reportFileName, string versionNumber, int templateId, string templateName, long templateVersionId, string reportOutputType)
        {
            try
            {
                List<PlaceholdersParam> placeholders = new List<PlaceholdersParam>();
                PlaceholdersParam placeholder;
                string emptyText = "";
                string executionIds = "";
                string reportFilePath = string.Empty;
                // Resolves the template file from the template id, version id and name.
                string templatePath = LORLARIA.WordReport.Utilities.GetTemplate(templateId, templateVersionId.ToString(), templateName);

                // Report folder plus a subfolder named after the project; project 42 gives a path
                // ending in 42\.
                reportFilePath = LORLARIA.WordReport.Utilities.GetFileType(LORLARIA.WordReport.Utilities.FileType.Report, false) + projectId.ToString() + "\\";
                reportFilePath = LORLARIA.WordReport.Utilities.GetFileType(reportFilePath);
                if (!string.IsNullOrEmpty(reportFileName))
                {
                    reportFilePath = reportFilePath + reportFileName + ".docx";
                }
                else
                {
                    // Without a report name, the template name up to its first dot is used:
                    // "Inspection.v2.dotx" gives "Inspection.docx".
                    string[] nameParts = templateName.Split('.');
                    reportFilePath = reportFilePath + nameParts[0] + ".docx";
                }

                placeholder = new PlaceholdersParam();
                // The version number placeholder is always added, and always first in the list.
                placeholder.Name = "[#VersionNumber#]";
                placeholder.Text = versionNumber;
                placeholders.Add(placeholder);

                // Creates the .docx copy that every later step and the final render work on. It
                // must run before the repeat-question and task steps, which open that path.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(templatePath, reportFilePath);
                // Comma-separated latest execution ids of the project, reused by every data-source
                // query below and by the image placeholders.
                executionIds = GetProjectLatestExecutionIds(clientId, languageId, verticalId, projectId, attributeFamilyId);

                List<CH_tblTemplateMapingItem> mappingItems = DLProjectRelatorio.GetTemplateMappingItemforRelatorio(templateId).ToList();
                DataTable dataSource = GetReportMappingDataSource(clientId, languageId, verticalId, projectId, executionIds, attributeFamilyId);
                DataColumnCollection columns = dataSource.Columns;
                foreach (CH_tblTemplateMapingItem mappingItem in mappingItems)
                {
                    // Only the first row of the mapping result is read. A mapping item whose
                    // FieldName is not a column adds no placeholder, and neither does an empty
                    // result.
                    if (dataSource.Rows.Count > 0 && columns.Contains(mappingItem.FieldName))
                    {
                        placeholder = new PlaceholdersParam();
                        placeholder.Name = mappingItem.ControlName;
                        // Convert.ToString turns DBNull into an empty string, so null and empty
                        // values both give empty placeholder text.
                        if (string.IsNullOrEmpty(Convert.ToString(dataSource.Rows[0][mappingItem.FieldName])))
                        {
                            placeholder.Text = string.Empty;
                        }
                        else
                        {
                            placeholder.Text = Convert.ToString(dataSource.Rows[0][mappingItem.FieldName]);
                        }
                        placeholders.Add(placeholder);
                    }
                }

                // dataSource now holds a different result set. It is null when the connection does
                // not open, in which case no bookmark placeholders are added.
                dataSource = GetReportExecutionDataSource(projectId, executionIds);
                if (dataSource != null)
                {
                    foreach (DataRow row in dataSource.Rows)
                    {
                        // Rows without a bookmark name are skipped. A null value gives emptyText,
                        // the same string later passed to Generate.
                        if (row["BookMarkName"] != DBNull.Value)
                        {
                            placeholder = new PlaceholdersParam();
                            placeholder.Name = Convert.ToString(row["BookMarkName"]);
                            if (row["BookmarkValue"] != DBNull.Value)
                            {
                                placeholder.Text = Convert.ToString(row["BookmarkValue"]);
                            }
                            else
                            {
                                placeholder.Text = emptyText;
                            }
                            placeholders.Add(placeholder);
                        }
                    }
                }

                long executionId = 0;
                // Only the first execution id drives the image placeholders: "105,98" gives
                // 105.png, DIS_105.png and CUS_105.png. An empty list, or an empty first entry,
                // leaves executionId at 0 and adds no images.
                if (executionIds.Length > 0)
                {
                    string[] executionIdList = executionIds.Split(',');
                    if (executionIdList[0].Length > 0)
                    {
                        executionId = Convert.ToInt64(executionIdList[0]);
                    }
                }
                if (executionId > 0)
                {
                    placeholder = new PlaceholdersParam();
                    placeholder.Name = "InspectorImage";
                    placeholder.Text = Convert.ToString(executionId) + ".png";
                    placeholder.IsImage = true;
                    placeholders.Add(placeholder);

                    placeholder = new PlaceholdersParam();
                    placeholder.Name = "DistributorImage";
                    placeholder.Text = "DIS_" + Convert.ToString(executionId) + ".png";
                    placeholder.IsImage = true;
                    placeholders.Add(placeholder);

                    placeholder = new PlaceholdersParam();
                    placeholder.Name = "ClientImage";
                    placeholder.Text = "CUS_" + Convert.ToString(executionId) + ".png";
                    placeholder.IsImage = true;
                    placeholders.Add(placeholder);
                }

                // Each repeat-question bookmark triggers its own query, and its section is written
                // into the report file. Null ids stay 0. A row is skipped when its first table has
                // no rows or it has no bookmark name.
                dataSource = GetRepeateQuestionBookmarks(projectId, executionIds);
                foreach (DataRow row in dataSource.Rows)
                {
                    long repeatExecutionId = 0;
                    long questionId = 0;
                    string bookmarkName = "";
                    if (row["ExecutionId"] != DBNull.Value)
                    {
                        repeatExecutionId = Convert.ToInt64(row["ExecutionId"]);
                    }
                    if (row["QuestionId"] != DBNull.Value)
                    {
                        questionId = Convert.ToInt64(row["QuestionId"]);
                    }
                    if (row["BookMarkName"] != DBNull.Value)
                    {
                        bookmarkName = Convert.ToString(row["BookMarkName"]);
                    }
                    DataSet questionData = GetRepeateQuestionDataSource(repeatExecutionId, questionId);
                    LORLARIA.WordReport.NewReportFormat reportFormat = new LORLARIA.WordReport.NewReportFormat();
                    if (questionData != null && questionData.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(bookmarkName))
                    {
                        reportFormat.GenerateRepeateQuestionDataWithImages(clientId, verticalId, languageId, questionData, reportFilePath, bookmarkName);
                    }
                }

                // The task section is added only when the TaskManager module is enabled for the
                // client, and only if the first task table has rows.
                if (new BaseBusiness().IsEnabledModule(clientId, BaseBusiness.Modules.TaskManager))
                {
                    TaskManager.Task task = new TaskManager.Task();
                    long? businessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                    DataSet taskData = task.GetAllTaskforReportWithImages(0, businessVerticals, clientId, verticalId, languageId, projectId);
                    if (taskData != null && taskData.Tables[0].Rows.Count > 0)
                    {
                        new LORLARIA.WordReport.NewReportFormat().GenerateTaskReportWithImages(clientId, verticalId, languageId, taskData, reportFilePath);
                    }
                }

                LORLARIA.WordReport.SPFT.Report report = new LORLARIA.WordReport.SPFT.Report(placeholders);
                report.ReportFilePath = reportFilePath;
                // A null or empty output type means PDF. Any value other than "PDF" renders with
                // PDF turned off.
                if (string.IsNullOrEmpty(reportOutputType) || reportOutputType == CH.Business.SPFTReportGeneration.ReportOutputType.PDF.ToString())
                {
                    report.PDF = true;
                }
                else
                {
                    report.PDF = false;
                }
                // On success the path is returned with .docx replaced by .pdf, whatever the output
                // type; V3GenerateProjectReport switches it back for DOCX.
                if (report.Generate(emptyText))
                {
                    return reportFilePath.ToLower().Replace(".docx", ".pdf");
                }
                // A failed render yields an empty string, which the caller still passes to
                // GetFileURL.
                return string.Empty;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {
                throw webException;
            }
            catch (System.Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "GenerateReport");
            }
        }

        private string GetProjectLatestExecutionIds(int clientId, int languageId, int verticalId, int projectId, long attributeFamilyId)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_GetProjectLatestExecutionIds", connection.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    SqlParameter executionIdsParameter = new SqlParameter("@ExecutionIds", SqlDbType.VarChar, 5000);
                    executionIdsParameter.Direction = ParameterDirection.Output;
                    command.Parameters.Add(executionIdsParameter);
                    // Output parameters are filled only once the command has run, so the value is
                    // read after Execute.
                    connection.Execute(command);
                    return Convert.ToString(executionIdsParameter.Value);
                }
                return null;
            }
            finally
            {
                connection.CloseConnection();
            }
        }

        /// <summary>
        /// Supplies the bookmark rows read by GenerateReport. Each row's BookMarkName and
        /// BookmarkValue become one placeholder.
        /// </summary>
        public DataTable GetReportExecutionDataSource(int projectId, string executionIds)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_GetReportExecutionDataSource", connection.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    command.Parameters.Add("@ExecutionIds", SqlDbType.VarChar).Value = executionIds;
                    return connection.Execute(command);
                }
                return null;
            }
            finally
            {
                connection.CloseConnection();
            }
        }

        /// <summary>
        /// The procedure name is built from the ids. Client 3, vertical 7 and family 12 call
        /// udp_GetReportMappingDataSource_3_7_12; family 0 calls
        /// udp_GetReportMappingDataSource_3_7. A procedure must exist for each combination used, or
        /// the command fails.
        /// </summary>
        public DataTable GetReportMappingDataSource(int clientId, int languageId, int verticalId, int projectId, string executionIds, long attributeFamilyId)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    string procedureName = string.Empty;
                    if (attributeFamilyId > 0)
                    {
                        procedureName = "udp_GetReportMappingDataSource_" + Convert.ToString(clientId) + "_" + Convert.ToString(verticalId) + "_" + Convert.ToString(attributeFamilyId);
                    }
                    else
                    {
                        procedureName = "udp_GetReportMappingDataSource_" + Convert.ToString(clientId) + "_" + Convert.ToString(verticalId);
                    }
                    SqlCommand command = new SqlCommand(procedureName, connection.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    command.Parameters.Add("@ExecutionIds", SqlDbType.VarChar).Value = executionIds;
                    return connection.Execute(command);
                }
                return null;
            }
            finally
            {
                connection.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the execution id, question id and bookmark name of every repeat question (type
        /// 'Q', RepeatQuestion = 1). These are the questions configured for the service type of
        /// each listed execution of the project.
        /// </summary>
        public DataTable GetRepeateQuestionBookmarks(int projectId, string executionIds)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand(string.Empty, connection.m_dbConnection);
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    // Each id gets its own BigInt parameter: "105, 98" yields @ExecutionId0 = 105
                    // and @ExecutionId1 = 98, and the filter becomes
                    // "@ExecutionId0,@ExecutionId1". A null or empty list gives IN(NULL), which
                    // matches no rows. A non-numeric entry makes Convert.ToInt64 throw.
                    string[] idList = (executionIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> idParameters = new List<string>();
                    for (int index = 0; index < idList.Length; index++)
                    {
                        string parameterName = "@ExecutionId" + index;
                        idParameters.Add(parameterName);
                        command.Parameters.Add(parameterName, SqlDbType.BigInt).Value = Convert.ToInt64(idList[index].Trim());
                    }
                    string idFilter = idParameters.Count > 0 ? string.Join(",", idParameters) : "NULL";
                    // Only parameter names are placed in the SQL text; the id values travel as
                    // parameters.
                    command.CommandText = "SELECT CE.ID ExecutionId, CCQ.ID QuestionId,CCQ.BookMarkName FROM  CH_tblProjectBasics AS PB  INNER JOIN CH_tblAgendamentor AG ON AG.ProjectID = PB.ProjectID  INNER JOIN PI_ChecklistExecution CE ON CE.AgendamentorId_CH_tblAgendamentor = AG.AgendamentorId  INNER JOIN PI_ChecklistConfiguration CCQ ON CCQ.ServiceTypeID_CH_tblMastServiceType = CE.ServiceTypeID_CH_tblMastServiceType  WHERE CCQ.Type = 'Q' and CCQ.RepeatQuestion = 1 AND PB.ProjectID = @ProjectId And CE.ID in(" + idFilter + ")";
                    command.CommandType = CommandType.Text;
                    return connection.Execute(command);
                }
                return null;
            }
            finally
            {
                connection.CloseConnection();
            }
        }

        /// <summary>
        /// Returns a DataSet; GenerateReport checks only its first table to decide whether the
        /// question has data to write.
        /// </summary>
        public DataSet GetRepeateQuestionDataSource(long executionId, long questionId)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_GetRepeateQuestionDataSource", connection.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ExecutionId", SqlDbType.BigInt).Value = executionId;
                    command.Parameters.Add("@QuestionId", SqlDbType.BigInt).Value = questionId;
                    return connection.Executes(command);
                }
                return null;
            }
            finally
            {
                connection.CloseConnection();
            }
        }

        /// <summary>
        /// Reads the format type for the code, where "T" marks a Word template report. Any other
        /// stored type returns false. A missing row, or a connection that does not open, returns
        /// true.
        /// </summary>
        private bool IsProjectWordReport(int formatcode)
        {
            DataTable formats = new DataTable();
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("select ReportFormatType from ReportFormats where ReportFormatCode = @FormatCode", connection.m_dbConnection);
                    command.Parameters.Add("@FormatCode", SqlDbType.Int).Value = formatcode;
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(formats);
                    }
                    if (formats != null && formats.Rows.Count > 0)
                    {
                        return Convert.ToString(formats.Rows[0]["ReportFormatType"]) == "T";
                    }
                }
                return true;
            }
            finally
            {
                connection.CloseConnection();
            }
        }
    }
}
