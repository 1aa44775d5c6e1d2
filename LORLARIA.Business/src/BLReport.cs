/*
 * Produces report files for inspections and returns their URLs. V3GenerateReport reads the report
 * format type for a schedule and loads the stored generation data. It then either reuses a file
 * already recorded for that generation or builds a new one: Word-based layouts go to the CH and
 * BLPIReportGeneration generators, PDF layouts go to the PDF builders, and the resulting path is
 * recorded. BuildDynamicDataSource turns custom-field values into placeholders for the score and
 * Garteto layouts. ViewTaskNonConformityReport works on its own, rendering HTML from the data
 * layer straight into a paginated PDF in a temp folder. Failures are raised as PI exceptions, and
 * V3GenerateReport also reports an error code through its ref parameter on some of them.
 */
using LORLARIA.Data;
using System;
using LORLARIA.Business.Log;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Configuration;
using System.ServiceModel.Web;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using WELMERIA.Utilities;
using WELMERIA.MSWord;
using System.IO;
using PI.Connector;
using LORLARIA.WordReport;
using LORLARIA.Entity;
using System.Reflection;
using PI.Utilities;


namespace LORLARIA.Business
{
    public class BLReport
    {
        /// <summary>
        /// Format type codes, compared with the value GetReportType gives for a schedule. Codes 6,
        /// 7, 9 and 10 are the PDF layouts built in the non-Word branch, and 11 to 15 are matched
        /// inside the Word branch.
        /// </summary>
        public const int REPORT_FORMAT_PDF_1 = 6;
        public const int REPORT_FORMAT_PDF_2 = 7;
        public const int REPORT_FORMAT_PDF_DEFAULT = 9;
        public const int REPORT_FORMAT_PDF_PROPERTYAUDIT = 10;
        public const int REPORT_FORMAT_NEW = 11;
        public const int REPORT_FORMAT_GARTETO = 12;
        public const int REPORT_FORMAT_WITHSCORE = 13;
        public const int REPORT_FORMAT_TABLEFORMAT = 14;
        public const int REPORT_FORMAT_ASSETS = 15;
        public const int REPORT_FORMAT_HTML_PDF = 16;
        /// <summary>
        /// The report format types.
        /// </summary>
        public enum ReportFormatType
        {
            /// <summary>
            /// The HTML format
            /// </summary>
            HTML = 72,
            /// <summary>
            /// The template format
            /// </summary>
            TEMPLATE = 84,
            /// <summary>
            /// The DORBEBEX format
            /// </summary>
            DORBEBEX = 71,


        }


        /// <summary>
        /// V3s the generate report.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="scheduleId">The schedule identifier.</param>
        /// <param name="reportTemplateId">The report template identifier.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="reportOutputFormat">The report output format.</param>
        /// <returns></returns>
        public string V3GenerateReport(int clientId, int languageId, int verticalId, int scheduleId, int reportTemplateId, ref string errorCode, string reportOutputFormat = "PDF",string answerTypeIds="")
        {
            // Returns the URL of the report for a schedule. It resolves the format type and
            // fetches the generation record. It reuses the stored file if GetReportFile finds one;
            // otherwise it generates by format type and stores the new path. Finally it reconciles
            // the .docx copy with the requested output format.
            try
            {

                string reportFileName = string.Empty, filePath = string.Empty, fileURL = string.Empty, filePath2 = string.Empty;
                long reportGenerationId = 0;
                int clientFormatType = 0;
               
                int templateId = 0;
                Boolean ReportFormatsPDF2 = true;
                string rootname = string.Empty;

                CH.Business.CHReports.ReportGeneration ldrg = new CH.Business.CHReports.ReportGeneration();
                CH.Business.BLReportGeneration rptGenProcess = new CH.Business.BLReportGeneration();
                WelmeriaPDFGenerate pdfObject = new WelmeriaPDFGenerate();
                clientFormatType = ldrg.GetReportType(Convert.ToInt32(scheduleId));
                // A template id from the caller moves the PDF layouts onto the new Word layout.
                // For example, a schedule of type 9 with reportTemplateId 5 becomes type 11 and
                // goes to GenerateReportNewFormat. With reportTemplateId 0 it stays 9 and is built
                // as a default PDF.
                if(reportTemplateId > 0)
                {
                    if(clientFormatType == REPORT_FORMAT_PDF_1 || clientFormatType == REPORT_FORMAT_PDF_2 || clientFormatType == REPORT_FORMAT_PDF_DEFAULT || clientFormatType == REPORT_FORMAT_PDF_PROPERTYAUDIT)
                    {
                        clientFormatType = REPORT_FORMAT_NEW;
                    }
                }
                // A type of 0 or below means the schedule has no report format, and that case ends
                // in the MissingReportFormatType branch at the bottom.
                if (clientFormatType > 0)
                {
                    // The template id, internal template id and format type are passed by ref and
                    // may be changed by this call, so dispatch below uses the type it leaves. A
                    // generation id of 0 or less leads to the missing-template error.
                    reportGenerationId = Convert.ToInt32(rptGenProcess.GetTemplateReportDataV3(scheduleId, ref reportTemplateId, ref templateId, ref clientFormatType, ref errorCode));
                    Logger.TraceLog("Report Generation Id - GenerateReport " + Convert.ToString(reportGenerationId), "");
                    if (reportGenerationId > 0)
                    {
                        try
                        {
                            // When a file is already recorded for this generation, filePath is
                            // filled in and nothing is rebuilt; only the URL of that file is
                            // returned.
                            Boolean pdfreport = rptGenProcess.GetReportFile(reportGenerationId, scheduleId, ref filePath);
                            Logger.TraceLog("File Path From DB - GenerateReport " + filePath, "");

                                if (pdfreport == false)
                                {
                                    CH.Business.CHReports.BLReportGenerateParameters loParam = new CH.Business.CHReports.BLReportGenerateParameters();
                                    CH.Business.SPFTReportGeneration loDR = new CH.Business.SPFTReportGeneration();
                                    CH.Business.CHReports.ReportGeneration objldrg = new CH.Business.CHReports.ReportGeneration();
                                    CH.Business.CHReports.BLReportGenerateParameters parameters = loParam.GetParameters(reportGenerationId, templateId, clientFormatType);
                                    // The generation version is appended to the file root name
                                    // below.
                                    int reportgenerateVersion = Convert.ToInt32(rptGenProcess.GetReportGenerationVersion(reportGenerationId));
                                    BLSchedule scheduleService = new BLSchedule();
                                    long attributeFamilyId = 0;
                                    // Passed to BuildDynamicDataSource, where it selects the
                                    // custom-field view, and to the BLPIReportGeneration
                                    // generators.
                                    attributeFamilyId = scheduleService.GetAttributeFamilyId(0, scheduleId);
                                    if (parameters != null)
                                    {
                                        // Null report numbers become empty strings, so the
                                        // parameters passed on always carry a string.
                                        if (parameters.ReportNumber == null)
                                        {
                                            parameters.ReportNumber = string.Empty;
                                        }
                                        // Only a request for HTML output clears ReportFormatsPDF2.
                                        // That flag later decides whether a .docx copy is deleted
                                        // or returned.
                                        if(reportOutputFormat == CH.Business.SPFTReportGeneration.ReportOutputType.HTML.ToString())
                                        {
                                            ReportFormatsPDF2 = false;
                                        }
                                       
                                        // Root name example: with no FileID, TemplateName
                                        // "Audit.docx" and version 3 give "Audit_V3". With a
                                        // FileID, the name is the FileID plus "_V3".
                                        if(parameters.FileID != null)
                                        {
                                            rootname = parameters.FileID + "_V" + reportgenerateVersion;
                                        }else
                                        {
                                            rootname = parameters.TemplateName.Split('.')[0] + "_V" + reportgenerateVersion;
                                        }
                                        // IsWordReport separates the Word-template layouts from
                                        // the PDF layouts, which are built from client details.
                                        if (objldrg.IsWordReport(clientFormatType))
                                        {
                                            List<PlaceholdersParam> datasources = null;
                                            // Custom-field placeholders are built only for the
                                            // score and Garteto layouts. Every other layout gets
                                            // null.
                                            if (clientFormatType == REPORT_FORMAT_WITHSCORE || clientFormatType == REPORT_FORMAT_GARTETO)
                                            {
                                                datasources = BuildDynamicDataSource(clientId, languageId, verticalId, parameters.CheckListExecutionId, attributeFamilyId);
                                            }
                                            // NEW, TABLEFORMAT and ASSETS go to
                                            // BLPIReportGeneration with client, language,
                                            // vertical, schedule and answer type ids. WITHSCORE
                                            // goes to the CH generator with the placeholder list.
                                            // Each branch turns the returned file name into a URL.
                                            if (clientFormatType == REPORT_FORMAT_NEW)
                                            {
                                                reportFileName = new BLPIReportGeneration().GenerateReportNewFormat(clientId, languageId, verticalId,Convert.ToInt32( parameters.ProjectId),parameters.CheckListExecutionId, attributeFamilyId, Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, reportGenerationId, Convert.ToString(templateId),scheduleId,rootname,string.Empty,reportOutputFormat, answerTypeIds);
                                                fileURL = rptGenProcess.GetFileURL(reportFileName);
                                            }
                                            else if (clientFormatType == REPORT_FORMAT_WITHSCORE)
                                            {
                                                reportFileName = objldrg.GenerateReportWithScore(Convert.ToInt32(parameters.ProjectId), Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, parameters.CheckListExecutionId, reportGenerationId, Convert.ToString(templateId), rootname, string.Empty, datasources, reportOutputFormat,verticalId,languageId);
                                                fileURL = rptGenProcess.GetFileURL(reportFileName);
                                            }
                                            else if (clientFormatType == REPORT_FORMAT_TABLEFORMAT)
                                            {
                                                reportFileName = new BLPIReportGeneration().GenerateReportTableFormat(clientId, languageId, verticalId, Convert.ToInt32(parameters.ProjectId), parameters.CheckListExecutionId, attributeFamilyId, Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, reportGenerationId, Convert.ToString(templateId), scheduleId, rootname, string.Empty, reportOutputFormat, answerTypeIds);
                                                fileURL = rptGenProcess.GetFileURL(reportFileName);
                                            }
                                            else if (clientFormatType == REPORT_FORMAT_ASSETS)
                                            {
                                                 reportFileName = new BLPIReportGeneration().GenerateAssetsReport(clientId, languageId, verticalId, Convert.ToInt32(parameters.ProjectId), parameters.CheckListExecutionId, attributeFamilyId,Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, reportGenerationId, Convert.ToString(templateId), scheduleId, rootname, string.Empty, reportOutputFormat, answerTypeIds);
                                                fileURL = rptGenProcess.GetFileURL(reportFileName);
                                            }
                                            else if (clientFormatType == REPORT_FORMAT_GARTETO)
                                            {
                                                // The Garteto file name is lower-cased and its .pdf
                                                // extension swapped for .docx. GenerateTicket then
                                                // receives that Word file name together with the
                                                // placeholder list.
                                                reportFileName = loDR.GenerateGartetoReport(Convert.ToInt32(parameters.ProjectId), Convert.ToInt32(parameters.TemplateId), parameters.TemplateName, parameters.CheckListExecutionId, reportGenerationId, Convert.ToString(templateId), rootname, string.Empty).ToLower().Replace(".pdf", ".docx");
                                                reportFileName = loDR.GenerateTicket(parameters.CheckListExecutionId, reportGenerationId, reportFileName, Convert.ToInt32(parameters.TemplateId), datasources, reportOutputFormat,verticalId,languageId);
                                                fileURL = rptGenProcess.GetFileURL(reportFileName);
                                            }
                                            else
                                            {
                                                // Any other Word layout falls back to the generic
                                                // generator, which returns a URL directly.
                                                // reportFileName stays empty here, so filePath
                                                // becomes empty below and the .docx check at the end
                                                // finds no file.
                                                CH.Business.BLReportGeneration rptGeneration = new CH.Business.BLReportGeneration();
                                                long loRecordId = 0;
                                                fileURL = rptGeneration.GenerateReport(scheduleId, 0, 0, 0, ref errorCode, ref loRecordId, reportOutputFormat);
                                            }
                                            filePath = reportFileName;

                                        }
                                        else
                                        {
                                            List<LORLARIA.WordReport.ClientDetails> datapath = new List<LORLARIA.WordReport.ClientDetails>();
                                            // Client details drive the PDF layouts. A null list
                                            // skips generation and only logs, leaving filePath as
                                            // GetReportFile set it.
                                            datapath = CH.Business.CHReports.ReportGeneration.GetPDfClientdetails(Convert.ToInt32(reportGenerationId), clientFormatType, "");
                                            if (datapath != null)
                                            {
                                                CH.Business.CHReports.ReportGeneration.GetCheckListExecutionProcessdatas(parameters.CheckListExecutionId, (int)parameters.TemplateId, parameters.ProjectServiceId, reportGenerationId, "G2", false);
                                                if (clientFormatType == REPORT_FORMAT_PDF_1 || clientFormatType == REPORT_FORMAT_PDF_2)
                                                {
                                                    // Types 6 and 7 share one PDF builder that takes the
                                                    // whole list, while types 9 and 10 use only its
                                                    // first entry.
                                                    filePath = pdfObject.PDFGenerate(datapath);
                                                }
                                                else if (clientFormatType == REPORT_FORMAT_PDF_DEFAULT)
                                                {
                                                    filePath = objldrg.GenerateDefaultReport(Convert.ToInt32(parameters.CheckListExecutionId), datapath.FirstOrDefault(), false);
                                                }
                                                else if (clientFormatType == REPORT_FORMAT_PDF_PROPERTYAUDIT)
                                                {

                                                    filePath = objldrg.GeneratePDFPropertyAudit(Convert.ToInt32(parameters.CheckListExecutionId), datapath.FirstOrDefault());
                                                }
                                                Logger.TraceLog("Pdf generation using Itextsharp (FilePath)" + filePath, "");
                                            }
                                            else
                                            {
                                                Logger.TraceLog("Data source is empty for the report genertion 'clientdetails' FormatType>" + clientFormatType, "");
                                            }
                                            fileURL = rptGenProcess.GetFileURL(filePath);
                                        }
                                    }
                                  
                                    else
                                    {
                                        Logger.TraceLog("Parameters are Nothing  " + Convert.ToString(clientFormatType), "");
                                        // Missing parameters stop generation with a translated
                                        // message before any path is stored.
                                        throw ExceptionContainer.PIException(BLTranslation.GetString("lblReportParametersError", "Parameters are Nothing "), "V3GenerateReport");
                                    }
                                    Logger.TraceLog("File Path from report generation - GenerateReport " + filePath, "");
                                    // The path from whichever branch ran, possibly empty, is
                                    // stored against this generation and schedule.
                                    rptGenProcess.UpdateFileInInspectionClosed(reportGenerationId, (long)scheduleId, filePath);
                                }
                                else
                                {
                                    fileURL = rptGenProcess.GetFileURL(filePath);
                                }
                                // The .docx sibling comes from the lower-cased path:
                                // "D:\Out\Audit_V3.PDF" gives "d:\out\audit_v3.docx". For PDF
                                // output an existing sibling is deleted. For HTML output it is
                                // kept, and the URL is switched to the .docx name the same way.
                                filePath2 = filePath.ToLower().Replace(".pdf", ".docx");
                                if (File.Exists(filePath2) && ReportFormatsPDF2 !=false)
                                {
                                    File.Delete(filePath2);
                                }else if(File.Exists(filePath2))
                                {
                                    fileURL = fileURL.ToLower().Replace(".pdf", ".docx");
                                }

                                Logger.TraceLog("File Path - GenerateReport " + fileURL, "");
                                return fileURL;

                        }
                        catch (WebFaultException<ExceptionContainer> ex)
                        {
                            throw ex;
                        }
                        catch (Exception e)
                        {
                            // Failures after a generation id is known are wrapped under the
                            // BLReportGeneration.GenerateReport name, while web faults pass
                            // through unchanged.
                            throw ExceptionContainer.PIException(e, "BLReportGeneration.GenerateReport");
                        }
                    }
                    else
                    {
                        // No generation record for the schedule means no report template is
                        // configured.
                        throw ExceptionContainer.PIException(BLTranslation.GetString("msg_ReportTemplateMissing", "Please configure Report Template"), "GenerateReport");
                    }
                }
                else
                {
                    // The error code is set before throwing, so callers still receive it through
                    // the ref parameter.
                    errorCode = ErrorCode.ErrorType.MissingReportFormatType.ToString();
                    throw ExceptionContainer.PIException(BLTranslation.GetString("lblReportTemplateMissing", "Default Format Type is Missing"), "GenerateReport");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                // Other failures overwrite errorCode with Generic before they are wrapped.
                errorCode = ErrorCode.ErrorType.Generic.ToString();
                throw ExceptionContainer.PIException(e, "GenerateReport");
            }
        }


        /// <summary>
        /// Builds the dynamic data source.
        /// </summary>
        /// <param name="ClientID">The client identifier.</param>
        /// <param name="LanguageID">The language identifier.</param>
        /// <param name="executionId">The execution identifier.</param>
        /// <param name="attributeFamilyId">The attribute family identifier.</param>
        /// <returns></returns>
        public List<PlaceholdersParam> BuildDynamicDataSource(int ClientID, int LanguageID, int VerticalID, long executionId, long attributeFamilyId)
        {

            // Reads the custom-field values of one checklist execution from a per-client view and
            // turns each column into a named placeholder. It returns null when the view does not
            // exist and throws when the view has no row for the execution. Otherwise it uses only
            // the first row returned.
            LORLARIA.Data.DLADOConnection loADO = new DLADOConnection();

            DataTable loCustomFieldValueRows;
            List<PlaceholdersParam> datasourceList = new List<PlaceholdersParam>();
            PlaceholdersParam datasourceobject = new PlaceholdersParam();
            string viewName = string.Empty;
            if (attributeFamilyId > 0)
            {
                // View name example: client 4, vertical 2 and family 7 give
                // VW_CustomFieldsData_4_2_7; with family 0 the name is VW_CustomFieldsData_4_2.
                viewName = "VW_CustomFieldsData_" + Convert.ToString(ClientID) + "_" + Convert.ToString(VerticalID) + "_" + Convert.ToString(attributeFamilyId);
            }
            else
            {
                viewName = "VW_CustomFieldsData_" + Convert.ToString(ClientID) + "_" + Convert.ToString(VerticalID);
            }            
            string strQuery1 = "SELECT * FROM " + viewName + " WHERE ExecutionId = " + executionId;
            string ViewchkQuery = "select case when exists((select * from sys.views where name = '" + viewName + "')) then 1 else 0 end";
            // The sys.views lookup returns 1 or 0, so a missing view returns null instead of
            // failing on the SELECT.
            if (loADO.ExecuteScalar(ViewchkQuery) > 0)
            {
                loCustomFieldValueRows = loADO.ExecuteQuery(0, 0, 0, strQuery1);
                Logger.TraceLog(String.Format("ACT > GenerateReport{0} > 6", loCustomFieldValueRows.Rows.Count), "");
                if(loCustomFieldValueRows.Rows.Count == 0)
                {
                    // An existing view with no row for the execution is treated as an error, not
                    // as an empty list.
                    throw ExceptionContainer.PIException(Translation.GetString("msg_RecordNotfound", "Record not Found for generationg report"), "BuildDynamicDataSource");

                }
                // Creates one placeholder per column, in column order. The column name becomes the
                // placeholder name and the first row's value becomes its text, with a DBNull value
                // turning into an empty string through ToString.
                foreach (DataColumn dc in loCustomFieldValueRows.Columns)
                {
                    datasourceobject = new PlaceholdersParam();
                    datasourceobject.Name = dc.ColumnName;
                    datasourceobject.Text = loCustomFieldValueRows.Rows[0][dc.ColumnName].ToString();
                    // Any column whose name contains Signature_ is marked as an image.
                    if (dc.ColumnName.Contains("Signature_"))
                    {
                        datasourceobject.IsImage = true;
                    }
                    datasourceList.Add(datasourceobject);

                }
                return datasourceList;

            }
            return null;           
        }

        /// <summary>
        /// Views the task non conformity report.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="taskId">The task identifier.</param>
        /// <returns></returns>
        public string ViewTaskNonConformityReport(int clientId, int languageId,int verticalId, int userId, long taskId)
        {
            try
            {
                // Builds a PDF of a task's non-conformity report. The data layer returns body and
                // footer HTML, which are joined, HTML-decoded and rendered on A4 pages, and each
                // page is stamped with a page counter. The file is saved under a GUID name in a
                // temp folder, and its URL is returned.
                LORLARIA.Data.DLADOConnection loadoConn = new DLADOConnection();

                string reportcontent = "";
                string reportFooter = "";

                Tuple<string, string> divcontent = new Tuple<string, string>(reportcontent, reportFooter);
                // The SiteURL app setting is handed to the data layer along with the ids.
                string ACTChecklistReportingSiteUrl = System.Configuration.ConfigurationManager.AppSettings["SiteURL"];
                divcontent = loadoConn.ViewTaskNonConformityReport(clientId, languageId, verticalId, userId, taskId,ACTChecklistReportingSiteUrl);

                // Both parts of the tuple are decoded as one string, so the footer HTML is
                // rendered after the body in the same flow.
                string sHTML = System.Web.HttpUtility.HtmlDecode(divcontent.Item1 + divcontent.Item2) ;

                var document = new PdfSharp.Pdf.PdfDocument();
                TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerateConfig config = new TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerateConfig();
                PdfSharp.PageSize pdfPageSize = PdfSharp.PageSize.A4;
                // PdfSharp works in points, and A4 is about 595 by 842 points. A box starting at x
                // 250, y 810 therefore places the counter inside the 50-point bottom margin set
                // below.
                PdfSharp.Drawing.XRect footerPosition = new PdfSharp.Drawing.XRect(250, 810, 250, 220);
                PdfSharp.Drawing.XFont Pdffont = new PdfSharp.Drawing.XFont("Verdana", 8, PdfSharp.Drawing.XFontStyleEx.Regular);
                PdfSharp.Drawing.XStringFormat format = new PdfSharp.Drawing.XStringFormat();
                // The margins are in points, and the bottom margin of 50 leaves room for the page
                // counter.
                config = new TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerateConfig() { MarginBottom = 50, MarginLeft = 10, MarginRight = 10, MarginTop = 20, PageSize = pdfPageSize };

                        var pdfDocument = TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerator.GeneratePdf(sHTML, config);
                        // Each page gets "Page n of total" after rendering, when the total page
                        // count is known. Its graphics object is disposed before the next page is
                        // drawn.
                        for (int i = 0; i < pdfDocument.PageCount; i++)
                        {
                            PdfSharp.Pdf.PdfPage page = pdfDocument.Pages[i];
                            double width = page.Width;
                            double height = page.Height;

                            // define the page graphics from the XPdfPage
                            PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                            gfx.DrawString(String.Format("Page {0} of {1}", i + 1, pdfDocument.PageCount), Pdffont, PdfSharp.Drawing.XBrushes.Black, footerPosition, format);
                            gfx.Dispose();
                        }
                        string guID = Guid.NewGuid().ToString();
                        // The temp folder sits under FileTransferLocation, and the setting is used
                        // as a plain string prefix, so it needs a trailing path separator.
                        string path = ConfigurationManager.AppSettings["FileTransferLocation"];
                        path += "Documents\\Reports\\MainReport\\Temp\\";
                        if (!Directory.Exists(path))
                            Directory.CreateDirectory(path);
                        // Runs on every call: files created before today are deleted and today's
                        // files are kept.
                        foreach (var file in Directory.GetFiles(path))
                        {
                            FileInfo fi = new FileInfo(file);
                            if (fi.CreationTime.Date < DateTime.Now.Date)
                                fi.Delete();
                        }
                        string tempPath = path;
                        // A fresh GUID name stops separate calls from writing the same file.
                        path = path + guID + ".pdf";



                        PdfSharp.Pdf.PdfDocument doc2;
                        if (reportFooter != "")
                        {
                            PdfSharp.Pdf.PdfDocument doc1 = TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerator.GeneratePdf(reportFooter, config);
                            for (int i = 0; i < doc1.PageCount; i++)
                            {
                                PdfSharp.Pdf.PdfPage page = doc1.Pages[i];
                                double width = page.Width;
                                double height = page.Height;

                                // define the page graphics from the XPdfPage
                                PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                                gfx.DrawString(String.Format("Page {0} of {1}", i + 1, doc1.PageCount), Pdffont, PdfSharp.Drawing.XBrushes.Black, footerPosition, format);
                                gfx.Dispose();
                            }
                            tempPath = tempPath + guID + "_NewPage.pdf";
                            doc1.Save(tempPath);
                            doc2 = PdfSharp.Pdf.IO.PdfReader.Open(tempPath, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);

                            using (pdfDocument)
                            {
                                CopyPages(doc2, pdfDocument);
                                pdfDocument.Save(path);
                            }
                        }
                        else
                            pdfDocument.Save(path);
                        if (File.Exists(tempPath))
                        {
                            File.Delete(tempPath);
                        }

                        // The returned value is the URL that BLEntity builds for the saved file.
                        return new BLEntity().GetFileURL(path);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "ViewTaskNonConformityReport");
            }
        }
        // Function to copy pages from one PDF document to another.
        void CopyPages(PdfSharp.Pdf.PdfDocument from, PdfSharp.Pdf.PdfDocument to)
        {
            // Pages are appended in order after the target's existing pages. PdfSharp requires the
            // source document to be opened in Import mode for this.
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }
    }
}
