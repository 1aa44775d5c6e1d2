using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.WordReport;
using LORLARIA.WordReport.Customer.Garteto;
using WELMERIA.MSWord;

namespace CH.Business
{
    /// <summary>
    /// Data for the SPFT reports and letters.
    /// </summary>
    public class SPFTReportGeneration
    {
        /// <summary>
        /// The file types a report can be produced as.
        /// </summary>
        public enum ReportOutputType
        {
            PDF,
            DOCX,
            HTML
        }

        /// <summary>
        /// The Garteto report of the execution (GartetoReport) in a copy of the template: the
        /// project's test results (TestReportGartetoDetail) under the execution's result, the
        /// photos of each question grouped by answer, and the answer images at their [#IMG_
        /// bookmarks. Returns the path of the .docx made, for GenerateTicket. reportGenerationId is
        /// not read.
        /// </summary>
        public string GenerateGartetoReport(int projectId, int templateId, string templateName, long executionId, long reportGenerationId, string version, string fileName, string docVersion)
        {
            string templatePath = LORLARIA.WordReport.Utilities.GetTemplate(templateId, version, templateName);
            string reportPath = LORLARIA.WordReport.Utilities.GetReport(projectId, executionId, templateId, string.IsNullOrEmpty(fileName) ? templateName : fileName, version, docVersion);
            TemplateConverter.ConvertDOTXtoDOCX.Convert(templatePath, reportPath);

            string result;
            using (pidevEntities db = new pidevEntities())
            {
                result = db.PI_ChecklistExecution.Where(a => a.ID == executionId).Select(a => a.ResultDisplayText ?? a.Result).FirstOrDefault();
            }
            DataSet testResults = new DataSet();
            Dictionary<string, string> testResult = new Dictionary<string, string>();
            DataTable table = new DLReports().TestReportGarteto(projectId);
            if (table != null)
            {
                table = table.Copy();
                if (string.IsNullOrEmpty(table.TableName))
                {
                    table.TableName = "TestResults";
                }
                testResults.Tables.Add(table);
                testResult.Add(table.TableName, result ?? string.Empty);
            }

            List<ReportData> inspectionData = new CH.Business.CHReports.ReportGeneration().GetReportData(executionId);
            List<RepeatQuestions> images = inspectionData.Where(a => a.LevelType == "Q")
                .Select(a => new RepeatQuestions
                {
                    Descripton = a.Description,
                    Categories = a.Answers.Where(b => b.IsExecuted && b.Images != null && b.Images.Count > 0)
                        .Select(b => new Categories { Descripton = b.Description, images = b.Images }).ToList()
                })
                .Where(a => a.Categories.Count > 0).ToList();

            GartetoReport report = new GartetoReport
            {
                ReportFile = reportPath,
                ReportDatasource = new GartetoDataSource
                {
                    ReportDatasource = testResults,
                    TestResult = testResult,
                    ReportImages = images,
                    ReportInspectionDatasource = inspectionData
                }
            };
            report.GenerateReport();
            return reportPath;
        }

        /// <summary>
        /// Writes the placeholders (datasources) into the report file made for the execution and,
        /// for PDF output or none given, converts it. Returns the path of the file made. The ids,
        /// verticalId and languageId are not read: the file and the datasources come made.
        /// </summary>
        public string GenerateTicket(long executionId, long reportGenerationId, string reportFileName, int templateId, List<PlaceholdersParam> datasources, string reportOutputFormat, int verticalId, int languageId)
        {
            return CH.Business.CHReports.ReportGeneration.FillPlaceholders(reportFileName, datasources, reportOutputFormat);
        }

        /// <summary>
        /// The contract, asset, seal and producer details of every contract asset
        /// (PI_vwContractColumns), one row per contract asset keyed by hdnContractAssetID; the
        /// other columns are the fields the contract letter templates map.
        /// </summary>
        public DataTable GetContractPlaceHolderValues()
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("SELECT * FROM PI_vwContractColumns", connection.m_dbConnection);
                    command.CommandType = CommandType.Text;
                    return connection.Execute(command);
                }
                return new DataTable();
            }
            finally
            {
                connection.CloseConnection();
            }
        }
    }
}
