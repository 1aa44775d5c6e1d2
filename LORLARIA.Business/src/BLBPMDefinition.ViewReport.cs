/*
 * Business methods of BLBPMDefinition that read a workflow activity definition, build a project
 * report, read an activity execution status, and create or update location sub-entries of a
 * schedule entry. ViewReport gets three HTML fragments and a list of annexure PDF paths from
 * DLADOConnection, and reads margins, page size and orientation from the ReportFormats table. It
 * then either writes the body HTML to an .xls file or renders each fragment to PDF with
 * HtmlRenderer for PdfSharp. The PDF parts are saved as intermediate files under the
 * FileTransferLocation folder and merged in a fixed order into one output file. Exceptions other
 * than WebFaultException are wrapped by ExceptionContainer.PIException with the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using LORLARIA.Entity;
using CH.Business;
using PI.Utilities;
using LORLARIA.Data;
using System.Data.Entity.Validation;
using System.Configuration;
using System.IO;
using PdfSharp;
using PdfSharp.Pdf;
using System.Web;
using System.Dynamic;
using PdfSharp.Drawing;
using TheArtOfDev.HtmlRenderer.PdfSharp;
using PdfSharp.Pdf.IO;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.Net.Mail;
using PI.Connector.Json;


namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {

        #region WorkflowActivities
        /// <summary>
        /// Gets the workflow activity.
        /// </summary>
        /// <param name="workflowId">The workflow id.</param>
        /// <param name="ActivityID">The activity id.</param>
        /// <returns>The activity definition.</returns>
        public BPMDefinitionActivites GetWorkflowActivity(long workflowId, long ActivityID)
        {
            BPMDefinitionActivites objActivity = new BPMDefinitionActivites();
            List<BPMDefinitionActivites> ListActivity = new List<BPMDefinitionActivites>();
            try
            {
                DLADOConnection ObjDL = new DLADOConnection();
                DataTable dtVale = new DataTable();
                // The middle argument is passed as 0, and the columns of the returned table decide
                // which of the two mappings below is used.
                dtVale = ObjDL.GetBPMActivity(workflowId, 0, ActivityID);
                DataColumnCollection dc = dtVale.Columns;

                if (dtVale.Rows.Count >= 1 && dc.Contains("ID_PI_UserGroup"))
                {
                    objActivity.ID_PI_UserGroup = (from r in dtVale.AsEnumerable()
                                                   select r.Field<long>("ID_PI_UserGroup"))
                                   .ToArray();
                }

                // When the ID_PI_UserGroup column is present, the table can hold several rows for
                // the activity. The scalar fields come from the first row, and ID_PI_UserGroup
                // collects the group id of every row. For example, three rows with groups 4, 7 and
                // 9 give ID_PI_UserGroup = {4, 7, 9}.
                if (dc.Contains("ID_PI_UserGroup"))
                {

                    objActivity = (from item in dtVale.AsEnumerable()
                                   select new BPMDefinitionActivites
                                   {
                                       // Columns read as non-nullable long or bool must hold a
                                       // value in the first row. A DBNull there makes Field<T>
                                       // throw, and the general catch wraps that exception.
                                       // IsParallel is read from the IsAllowParallel column.
                                       ID = item.Field<long>("ID"),
                                       ActivityName = item.Field<string>("ActivityName"),
                                       ActivityType = item.Field<string>("ActivityType"),
                                       ID_PI_UserGroup = (from r in dtVale.AsEnumerable()
                                                          select r.Field<long>("ID_PI_UserGroup"))
                                   .ToArray(),
                                       ActivityDescription = item.Field<string>("ActivityDescription"),
                                       DurationType = item.Field<string>("DurationType"),
                                       DurationInterval = item.Field<int?>("DurationInterval"),
                                       ID_PI_BPMDefinitionActivites_GoTo = item.Field<long?>("ID_PI_BPMDefinitionActivites_GoTo"),
                                       ReInspectionRequired = item.Field<bool>("ReInspectionRequired"),
                                       SignNotRequired = item.Field<bool>("SignNotRequired"),
                                       IsParallel = item.Field<bool>("IsAllowParallel"),
                                       IsAllowMultipleUsers = item.Field<bool?>("IsAllowMultipleUsers"),
                                       IsAllUserEditAccess = item.Field<bool>("IsAllUserEditAccess"),
                                       TaskNotRequired = item.Field<bool>("TaskNotRequired"),
                                       ServiceTypeId_CH_TblMastServiceType = item.Field<int?>("ServiceTypeId_CH_TblMastServiceType"),
                                       ParentId = item.Field<int?>("ParentId"),
                                       PhaseID = item.Field<long>("PhaseID"),
                                       Notification = item.Field<long?>("ID_PI_NotificationDefinition"),
                                       NotificationFailed = item.Field<long?>("Failed_ID_PI_NotificationDefinition"),
                                       RevisionRequired = item.Field<bool?>("RevisionRequired"),
                                       Separator = item.Field<string>("Separator"),
                                       StartNo = item.Field<int?>("StartNo"),
                                       ReviewAll = item.Field<bool?>("ReviewAll"),
                                       AllowChangeResponse = item.Field<bool?>("AllowChangeResponse"),
                                       AcceptLabelDescription = item.Field<string>("AcceptLabelDescription"),
                                       RejectLabelDescription = item.Field<string>("RejectLabelDescription"),
                                       EscalationNotRequired = item.Field<bool?>("EscalationNotRequired"),
                                       ID_PI_EscalationWorkflow = item.Field<long?>("ID_PI_EscalationWorkflow"),
                                       IsCommentsMandatory = item.Field<bool>("IsCommentsMandatory"),
                                       BOMNotRequired = item.Field<bool>("BOMNotRequired"),
                                       AllowDynamicActivity = item.Field<bool>("AllowDynamicActivity"),
                                       LayoutNotRequired = item.Field<bool>("LayoutNotRequired")
                                   }).FirstOrDefault();

                }
                else
                {
                    // Without the group column, only these six fields are mapped, and every other
                    // property keeps its default.
                    objActivity = (from item in dtVale.AsEnumerable()
                                   select new BPMDefinitionActivites
                                   {
                                       ID = item.Field<long>("ID"),
                                       ActivityName = item.Field<string>("ActivityName"),
                                       ActivityType = item.Field<string>("ActivityType"),
                                       ActivityDescription = item.Field<string>("ActivityDescription"),
                                       ParentId = item.Field<int?>("ParentId"),
                                       PhaseID = item.Field<long>("PhaseID")
                                   }).FirstOrDefault();
                }

                // An empty table makes FirstOrDefault return null, so the caller gets null rather
                // than an exception.
                return objActivity;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already WebFaultException<ExceptionContainer> pass through
                // unchanged. Only other exceptions are wrapped.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetWorkflowActivity");
            }




        }

        #endregion


        #region ViewReport
        /// <summary>
        /// Builds the project report and returns the path of the generated file.
        /// </summary>
        /// <param name="ProjectID">The project id.</param>
        /// <param name="ReportFormat">The report format code.</param>
        /// <param name="fileName">The output file name.</param>
        /// <param name="Domain">The domain.</param>
        /// <returns>The report path.</returns>
        public string ViewReport(long ProjectID, int ReportFormat, string fileName,string Domain)
        {
            BPMDefinitionActiviteslist objBASE = new BPMDefinitionActiviteslist();
            try
            {
                // A null fileName passes this check. A name containing invalid file name
                // characters stops the method here, and the ArgumentException leaves wrapped by
                // the general catch below.
                if (fileName != null && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    throw new ArgumentException("The file name contains invalid characters.", "fileName");

                DLADOConnection objAdo = new DLADOConnection();

                string htmlPages = "";
                string headerHtml = "";
                string footerHtml = "";
                Tuple<string, string, string> htmlPagelist = new Tuple<string, string, string>(htmlPages, headerHtml, footerHtml);
                string siteUrl = ConfigurationManager.AppSettings["SiteURL"];

                DataTable dt = new DataTable();
                // Each row of the annexure query gives one PdfPath, relative to
                // FileTransferLocation. These files are appended after all generated parts, in row
                // order.
                var pdfPath = from r in objAdo.GetAnnuxureReport(ProjectID, siteUrl).AsEnumerable()
                              select r.Field<string>("PdfPath");
                string[] pdfFilePath = pdfPath.ToArray();

                // The tuple from the data layer replaces the empty placeholder strings set above.
                htmlPagelist = objAdo.ViewReport(ProjectID, ReportFormat, siteUrl);

                string PrimaryReportPath = ConfigurationManager.AppSettings["FileTransferLocation"];

                string localpath = PrimaryReportPath;

                // The fragments arrive HTML-encoded and are decoded before any splitting or
                // rendering.
                string body2 = HttpUtility.HtmlDecode(htmlPagelist.Item2);
                string header2 = HttpUtility.HtmlDecode(htmlPagelist.Item1);
                string footer2 = HttpUtility.HtmlDecode(htmlPagelist.Item3);

                // Item2 (decoded as body2) becomes the list of activity pages and the Excel
                // body. Item1 is rendered as the separate "_task" document, and Item3 as the DORBEBEX
                // document.
                var htmlpagesList = body2;
                var header = header2;
                var footer = footer2;

                string reportFormatType = "";
                string[] pageList = null;
                // These default margins, in points, apply whenever the report format leaves a
                // value unset.
                int marginBottom = 50;
                int marginLeft = 10;
                int marginRight = 10;
                int marginTop = 140;
                var localpath2 = PrimaryReportPath;

                int i = 0;
                string[] arryLocations;

                HttpResponse response = HttpContext.Current.Response;

                string outputType = "PDF";
                string orientation = "P";
                PageSize pageSize = PageSize.A4;


                if (htmlpagesList != null)
                {
                    // Example: a body of "A<xyz><xyz>B" splits into "A", "" and "B". The empty
                    // segment is skipped later, so only two activity renders happen.
                    pageList = htmlpagesList.Split(new string[] { "<xyz>" }, StringSplitOptions.None);
                }
                if (header != null)
                {
                    arryLocations = header.Split(new string[] { "<xyz>" }, StringSplitOptions.None);
                }

                
                using (var ent = new pidevEntities())
                {
                    // An unknown ReportFormat code keeps every default: PDF output, portrait
                    // orientation, A4 and the margins above.
                    var objreport = ent.ReportFormats.Where(a => a.ReportFormatCode == ReportFormat).FirstOrDefault();
                    if (objreport != null)
                    {
                        reportFormatType = objreport.ReportFormatType;
                        if (objreport.MarginLeft.HasValue) marginLeft = (int)objreport.MarginLeft;
                        if (objreport.MarginTop.HasValue) marginTop = (int)objreport.MarginTop;
                        if (objreport.MarginRight.HasValue) marginRight = (int)objreport.MarginRight;
                        if (objreport.MarginBottom.HasValue) marginBottom = (int)objreport.MarginBottom;
                        // When the config is built, only "P" means portrait, and any other stored
                        // value gives landscape.
                        if (!string.IsNullOrEmpty(objreport.PageOrientation)) orientation = objreport.PageOrientation;
                        if (!string.IsNullOrEmpty(objreport.PageSize))
                        {
                            // On failure Enum.TryParse sets pageSize to the enum default, so A4
                            // has to be restored explicitly.
                            if (!Enum.TryParse(objreport.PageSize, out pageSize))
                                pageSize = PageSize.A4;
                        }

                    }
                    // Excel output needs both a format type of "E" and the BO domain. Every other
                    // combination produces a PDF.
                    if (reportFormatType == "E" && Domain == "BO") outputType = "excel";
                    
                }
                if (outputType == "excel")
                {
                    PrimaryReportPath += "Documents\\Reports\\MainReport\\Excel\\";
                    if (!Directory.Exists(PrimaryReportPath)) Directory.CreateDirectory(PrimaryReportPath);
                    // The .xls file holds the decoded body HTML as text, with no conversion to a
                    // spreadsheet format.
                    PrimaryReportPath = PrimaryReportPath + fileName + ".xls";

                    StringBuilder sb = new StringBuilder();
                    sb.Append(htmlpagesList);

                    System.IO.File.WriteAllText(PrimaryReportPath, sb.ToString());
                    response.Clear();
                    response.ClearContent();
                    response.ClearHeaders();
                    response.Buffer = true;
                    response.BufferOutput = true;
                    response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    response.AddHeader("Content-Disposition", string.Format("attachment; filename={0}", PrimaryReportPath));
                    response.Charset = "";
                    response.Write(sb.ToString());
                    response.Clear();
                }
                else
                {
                    PrimaryReportPath += "Documents\\Reports\\MainReport\\PDFFile\\";

                    PdfDocument document = new PdfDocument();
                    string secondaryReport = "";

                    var pdfConfig = new PdfGenerateConfig();
                    // The page number box starts 810 points from the top, near the bottom edge of
                    // a portrait A4 page (842 points high). The same box, font and format are used
                    // for every part.
                    XRect footerRect = new XRect(250, 810, 250, 220);
                    XFont xFont = new XFont("Verdana", 8, XFontStyleEx.Regular);
                    XStringFormat xStrFormat = new XStringFormat();
                    
                    {
                        pdfConfig = new PdfGenerateConfig
                        {
                            MarginBottom = marginBottom,
                            MarginLeft = marginLeft,
                            MarginRight = marginRight,
                            MarginTop = marginTop,
                            PageSize = pageSize,
                            PageOrientation = orientation == "P" ? PageOrientation.Portrait : PageOrientation.Landscape
                        };
                    }

                    // mainPDF collects the pages of every body segment and is later saved as the
                    // _Activity file.
                    PdfDocument mainPDF = PdfGenerator.GeneratePdf(string.Empty, pdfConfig);
                    
                    {
                        string htmlpagesPDFPath = PrimaryReportPath;
                        string DORBEBEXReportPath = PrimaryReportPath;

                        // localpath2 is the final output path, for example FileTransferLocation +
                        // Documents\Reports\MainReport\PDFFile\ + fileName + .pdf.
                        localpath2 = PrimaryReportPath + fileName + ".pdf";

                        if (!Directory.Exists(PrimaryReportPath)) Directory.CreateDirectory(PrimaryReportPath);
                        // A previous output with the same name, and its task and DORBEBEX parts, are
                        // deleted so the File.Exists checks below reflect only the files built in
                        // this run.
                        if (File.Exists(localpath2)) File.Delete(localpath2);
                        if (File.Exists(PrimaryReportPath + fileName + "_task.pdf")) File.Delete(PrimaryReportPath + fileName + "_task.pdf");
                        if (File.Exists(PrimaryReportPath + fileName + "_DORBEBEX.pdf")) File.Delete(PrimaryReportPath + fileName + "_DORBEBEX.pdf");

                        if (pageList != null && pageList.Any())
                        {
                            foreach (var htmlpages in pageList)
                            {
                                if (!string.IsNullOrEmpty(htmlpages))
                                {

                                    // Each segment is rendered on its own, so it starts on a fresh
                                    // page even when the previous segment ended part way down a
                                    // page.
                                    PdfDocument documentPCS = PdfGenerator.GeneratePdf(htmlpages, pdfConfig);

                                    // i counts only rendered segments, so the temporary files are
                                    // numbered _0, _1 and so on without gaps, even when empty
                                    // segments sit between them.
                                    secondaryReport = PrimaryReportPath + fileName + "_" + i.ToString() + ".pdf";

                                    documentPCS.Save(secondaryReport);

                                    // PdfSharp only lets pages be added to another document from a
                                    // document opened in Import mode. That is why the rendered
                                    // segment is saved to disk and read back before its pages are
                                    // copied.
                                    PdfDocument documentPCSMerge = PdfReader.Open(secondaryReport, PdfDocumentOpenMode.Import);
                                    CopyPages(documentPCSMerge, mainPDF);
                                    //Merge the file

                                    if (!Directory.Exists(secondaryReport))

                                        File.Delete(secondaryReport);

                                    i++;
                                }
                            }
                        }

                        // The numbering counts only the activity pages. With three activity pages
                        // they read "Page 1 of 3" to "Page 3 of 3", whatever the task, DORBEBEX
                        // and annexure parts add to the final file.
                        for (int m = 0; m < mainPDF.PageCount; m++)
                        {
                            PdfPage pageText = mainPDF.Pages[m];
                            double WidthText = (double)pageText.Width;
                            double HeightText = (double)pageText.Height;
                            XGraphics xg = XGraphics.FromPdfPage(pageText);
                            xg.DrawString(string.Format("Page {0} of {1}", m + 1, mainPDF.PageCount), xFont,
                                XBrushes.Black, footerRect, xStrFormat);
                            xg.Dispose();
                        }

                        // The activity pages are saved separately first. They are merged into the
                        // final file later, after the DORBEBEX and task parts, which fixes the page
                        // order.
                        localpath = PrimaryReportPath + fileName + "_Activity.pdf";
                        // The _Activity file is always written here, even when there are no body
                        // pages. The activity merge below therefore always runs, and the output
                        // file exists before the annexure loop reopens it.
                        mainPDF.Save(localpath);

                        htmlpagesPDFPath = htmlpagesPDFPath + fileName + "_task.pdf";

                        // A header fragment is rendered with its own fixed margins, including a
                        // top margin of 80, instead of the report format values. Its orientation
                        // is not set here.
                        if (header != "")
                        {
                            var pdfConfig1 = new PdfGenerateConfig();


                            pdfConfig1 = new PdfGenerateConfig
                            {
                                MarginBottom = 50,
                                MarginLeft = 10,
                                MarginRight = 10,
                                MarginTop = 80,
                                PageSize = pageSize
                            };

                            PdfDocument headerPDS = PdfGenerator.GeneratePdf(header, pdfConfig1);

                            for (int m = 0; m < headerPDS.PageCount; m++)
                            {
                                PdfPage pageText = headerPDS.Pages[m];
                                double WidthText = (double)pageText.Width;
                                double HeightText = (double)pageText.Height;
                                XGraphics xg = XGraphics.FromPdfPage(pageText);
                                xg.DrawString(string.Format("Page {0} of {1}", m + 1, headerPDS.PageCount), xFont,
                                    XBrushes.Black, footerRect, xStrFormat);
                                xg.Dispose();
                            }

                            // The task part carries its own numbering, which restarts at Page 1.
                            headerPDS.Save(htmlpagesPDFPath);


                            DORBEBEXReportPath = DORBEBEXReportPath + fileName + "_DORBEBEX.pdf";


                            if (footer != "")
                            {
                                // DORBEBEXDocument sets MarginTop to 0 on the config it is given. That
                                // change stays on the passed object after the call returns.
                                DORBEBEXDocument(footer, pdfConfig1, DORBEBEXReportPath);
                            }
                        }
                        else
                        {
                            // Without a header, the DORBEBEX part reuses the report format config.
                            // Its top margin is zeroed inside DORBEBEXDocument only after
                            // pdfConfig has already rendered every activity page.
                            DORBEBEXReportPath = DORBEBEXReportPath + fileName + "_DORBEBEX.pdf";


                            if (footer != "")
                            {
                                DORBEBEXDocument(footer, pdfConfig, DORBEBEXReportPath);
                            }
                        }

                        // The final file is assembled in this order: DORBEBEX pages, then task pages,
                        // then activity pages, then annexures. The DORBEBEX part, when present, creates
                        // the output file.
                        if (File.Exists(DORBEBEXReportPath))
                        {
                            // A new document receives the DORBEBEX pages, and saving it creates
                            // the output file at localpath2.
                            using (PdfDocument DORBEBEXReport = PdfReader.Open(DORBEBEXReportPath, PdfDocumentOpenMode.Import))
                            {

                                using (PdfDocument oPdfOutputDocument = new PdfDocument())
                                {
                                    CopyPages(DORBEBEXReport, oPdfOutputDocument);
                                    oPdfOutputDocument.Save(localpath2);
                                }


                            }
                        }

                        // If no DORBEBEX file was written, the output does not exist yet. In that case
                        // the task pages start from an empty document.
                        if (File.Exists(htmlpagesPDFPath))
                        {
                            PdfDocument headerPDF = new PdfDocument();

                            // Create the output document.
                            if (File.Exists(localpath2))
                                headerPDF = PdfReader.Open(localpath2, PdfDocumentOpenMode.Modify);
                            {
                                using (PdfDocument oPdfOutputDocument = headerPDF)
                                {
                                    // The task file is opened in Import mode so that its pages can
                                    // be copied. The using blocks close both documents after the
                                    // save.
                                    using (PdfDocument oPdfInputDocument = PdfReader.Open(htmlpagesPDFPath, PdfDocumentOpenMode.Import))
                                    {
                                        CopyPages(oPdfInputDocument, headerPDF);
                                        // Save the document...
                                        headerPDF.Save(localpath2);

                                    }
                                }
                            }
                        }

                        //Merge the activity pdf into the main pdf
                        if (File.Exists(localpath))
                        {
                            //Merge the file
                            PdfDocument mainPDFDoc = new PdfDocument();
                            // The activity pages are appended after whatever the output already
                            // holds. With no DORBEBEX or task file, they become the whole report.
                            if(File.Exists(localpath2))
                                mainPDFDoc = PdfReader.Open(localpath2, PdfDocumentOpenMode.Modify);
                            using (mainPDFDoc)
                            {
                                using (PdfDocument oPdfInputDocument = PdfReader.Open(localpath, PdfDocumentOpenMode.Import))
                                {
                                    CopyPages(oPdfInputDocument, mainPDFDoc);
                                    mainPDFDoc.Save(localpath2);
                                }
                            }

                        }

                        //Merge the annexure report pdfs into the main pdf.
                        for (int loop = 0; loop < pdfFilePath.Length; loop++)
                        {
                            // Each annexure path is prefixed with the configured
                            // FileTransferLocation itself, not with the report subfolder.
                            string filePath = ConfigurationManager.AppSettings["FileTransferLocation"] + pdfFilePath[loop];
                            PdfDocument mainPDFDoc = PdfReader.Open(filePath, PdfDocumentOpenMode.Import);
                            // The output is reopened and saved once per annexure. With two
                            // annexures, the file is written twice more, each time with the next
                            // annexure's pages at the end.
                            using (PdfDocument reportPDF = PdfReader.Open(localpath2, PdfDocumentOpenMode.Modify))
                            {
                                CopyPages(mainPDFDoc, reportPDF);
                                reportPDF.Save(localpath2);
                            }
                        }

                    }
                }

                // The intermediate _Activity, _task and _DORBEBEX files stay in the report folder
                // next to the returned file. The next run with the same fileName deletes or
                // overwrites them.
                return localpath2;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ViewReport");
            }
        }

        /// <summary>
        /// Copies the pages.
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        private void CopyPages(PdfDocument from, PdfDocument to)
        {
            // Pages are appended in source order after whatever the target already holds. Every
            // call in this file passes a source opened in Import mode, which PdfSharp needs in
            // order to add its pages to another document.
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }

        /// <summary>
        /// This renders the DORBEBEX HTML with no top margin, stamps "Page n of m" on each page, and
        /// saves the result to the given path, overwriting any existing file.
        /// </summary>
        private void DORBEBEXDocument(string DORBEBEXContent, PdfGenerateConfig config, string localpath2)
        {
            // This uses the same box, font and format as ViewReport, so the page number lands in
            // the same place in every part.
            XRect footerRect = new XRect(250, 810, 250, 220);
            XFont xFont = new XFont("Verdana", 8, XFontStyleEx.Regular);
            XStringFormat xStrFormat = new XStringFormat();
            config.MarginTop = 0;
            PdfDocument DORBEBEXReport = PdfGenerator.GeneratePdf(DORBEBEXContent, config);

            for (int m = 0; m < DORBEBEXReport.PageCount; m++)
            {
                PdfPage pageText = DORBEBEXReport.Pages[m];
                double WidthText = (double)pageText.Width;
                double HeightText = (double)pageText.Height;
                XGraphics xg = XGraphics.FromPdfPage(pageText);
                xg.DrawString(string.Format("Page {0} of {1}", m + 1, DORBEBEXReport.PageCount), xFont,
                    XBrushes.Black, footerRect, xStrFormat);
                xg.Dispose();
            }

            DORBEBEXReport.Save(localpath2);
        }
        #endregion

        /// <summary>
        /// Finds the PI_BPMActivitiesExecution row whose ID equals ActivityID and returns its
        /// ID_PI_BPMActivityStatus. With no such row, FirstOrDefault yields 0.
        /// </summary>
        public int getActivityStatus(long ActivityID)
        {
            int ActivityState = 0;
            using (var ent = new pidevEntities())
            {
                ActivityState = ent.PI_BPMActivitiesExecution.Where(a => a.ID == ActivityID).Select(a => a.ID_PI_BPMActivityStatus).FirstOrDefault();
            }
            return ActivityState;
        }


        #region Agendamentor Sub creation
        /// <summary>
        /// Either creates a location sub-entry under a schedule entry or updates the parent entry
        /// itself, and returns the id of the entry that was created or updated. The optional
        /// coordinate and pin colour arguments default to empty strings and are stored as given.
        /// </summary>
        public int SubAgendamentorCreation(int ParentAgendamentorId,int ActivityID ,int UserID, string Description, int AgendamentorId,string Longitude_X="",string Lattitude_Y="",string PinColorCode ="")
        {
            BLSchedule objBL = new BLSchedule();
            DLADOConnection objAdo = new DLADOConnection();
            QuickProcess QP = new QuickProcess();
            CH_tblAgendamentor AgendaDetails = new CH_tblAgendamentor();
            CH_tblAgendamentor AgenSubDetails = new CH_tblAgendamentor();
            int ServiceId = 0,
                PinNumber = 0;
            bool isReInspection = false;

            using (var ent = new pidevEntities())
            {
                // ServiceId comes from the project service linked to the parent entry and stays 0
                // when nothing matches. The parent row is loaded in this context and is used
                // detached after the context is disposed.
                ServiceId = (from a in ent.CH_tblAgendamentor
                   join
                   b in ent.CH_tblProjectServices on a.ProjectServiceId equals b.ProjectServiceId
                   where a.AgendamentorId == ParentAgendamentorId
                   select b.ServiceId).FirstOrDefault();
                AgendaDetails = ent.CH_tblAgendamentor.Where(a => a.AgendamentorId == ParentAgendamentorId).FirstOrDefault();
            }

            // A new sub-entry is created only when no AgendamentorId is given and either the
            // parent or the caller supplies a description. Otherwise the else branch updates the
            // parent row.
            if (AgendamentorId == 0 && (!string.IsNullOrEmpty(AgendaDetails.Description) || !string.IsNullOrEmpty(Description)))
            {
                // The new pin is one above the highest pin under the parent, so a highest pin of 4
                // gives pin 5.
                PinNumber = objBL.GetMaximumPinNumber(AgendaDetails.AgendamentorId) + 1;

                // The sub-entry copies the parent's StartTime and EndTime, is dated DateTime.Now,
                // and receives UserID in both user positions.
                AgenSubDetails = objBL.ReInspectionSchedule(UserID, ParentAgendamentorId, DateTime.Now, AgendaDetails.StartTime, AgendaDetails.EndTime,
                                UserID, ServiceId, "", Longitude_X, Lattitude_Y, PinColorCode,PinNumber);

                AgendamentorId = AgenSubDetails.AgendamentorId;

                // Without a caller description, the default is the translated lbl_SCHLocation
                // label followed directly by the pin number, for example Location5 for pin 5 when
                // the label resolves to Location.
                if (string.IsNullOrEmpty(Description))
                    Description = Translation.GetString("lbl_SCHLocation", "Location") + AgenSubDetails.PinNumber.ToString();

                isReInspection = true;
            }
            else
            {
                // This branch also runs when a non-zero AgendamentorId is passed. It still updates
                // the parent row, and AgendamentorId becomes the parent's id.
                using (var ent = new pidevEntities())
                {
                    AgendaDetails.Longitude_X = Longitude_X;
                    AgendaDetails.Lattitude_Y = Lattitude_Y;
                    AgendaDetails.PinColorCode = PinColorCode;
                    // A pin is assigned only when the parent has none (null or 0), and an existing
                    // pin is kept.
                    if (AgendaDetails.PinNumber == null || AgendaDetails.PinNumber == 0)
                    {
                        PinNumber = objBL.GetMaximumPinNumber(AgendaDetails.AgendamentorId) + 1;
                        AgendaDetails.PinNumber = PinNumber;
                    }
                    if (string.IsNullOrEmpty(Description))
                        Description = Translation.GetString("lbl_SCHLocation", "Location") + AgendaDetails.PinNumber.ToString();

                    AgendaDetails.Description = Description;
                    AgendaDetails.CreatedUserId = UserID;
                    AgendaDetails.CreatedDate = DateTime.Now;
                    // The parent entity was loaded by another context. Marking it Modified
                    // attaches it here, and SaveChanges writes every column, including the
                    // coordinates and pin colour set above.
                    ent.Entry(AgendaDetails).State = System.Data.Entity.EntityState.Modified;
                    ent.SaveChanges();
                    AgendamentorId = AgendaDetails.AgendamentorId;
                }
                
            }
            // After the update branch AgendamentorId equals the parent id. The parent link is
            // therefore saved only for a newly created sub-entry that has a description, flagged
            // with isReInspection true.
            if(!string.IsNullOrEmpty(Description) && AgendamentorId != ParentAgendamentorId)
            objAdo.SaveParentAgendamentorId(ParentAgendamentorId, AgendamentorId, Description, isReInspection);
            return AgendamentorId;
        }
        #endregion
    }
}
