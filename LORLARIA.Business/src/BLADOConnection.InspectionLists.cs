/*
 * Exports dynamic-list reports to PDF and answers paged list queries for objects, projects,
 * inspections and sub tasks. The export asks BLDynamicList for report HTML and renders it with
 * NReco's HtmlToPdfConverter or, when the HTML lacks the text utf-8, with HtmlRenderer and
 * PdfSharp using per-list page settings read from the database. It then writes the file under the
 * DocumentFileLocation setting and returns its URL under SiteURL. The list methods reformat date
 * strings, turn their arguments into filter entries or a SQL WHERE fragment, and hand them to
 * BLDynamicList or DLADOConnection paging calls, which report the total row count back through a
 * ref parameter. Every public method except the export ends in the same catch pattern:
 * WebFaultException passes through, the enterprise-configuration message is replaced by its
 * translation, and other messages are wrapped by ExceptionContainer.PIException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using Newtonsoft.Json;
using System.ServiceModel.Web;
using LORLARIA.Data;
using System.Configuration;
using System.Net.Http.Headers;
using System.Net.Http;
using System.IO;
using WELMERIA.Utilities;
using System.Drawing.Printing;
using System.Diagnostics.Eventing.Reader;
using System.Data.SqlClient;
using System.Data.Common;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Drawing;
using PI.Connector;
using TheArtOfDev.HtmlRenderer.PdfSharp;
using PdfSharp;
using static LORLARIA.Data.BaseData.Constants;
using NReco.PdfGenerator;
using System.Security.Policy;
using System.Web;
using LORLARIA.Entity;
using static LORLARIA.Data.BaseData.Enumeration;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        #region ADO.NET
        #region Generic Report

        /// <summary>
        /// Exports one dynamic list as a PDF file and returns its public URL. The URL is built as
        /// SiteURL plus the relative Documents/Reports/MainReport/PDFFile path. If the report body
        /// returned by BLDynamicList (Item2) is null, nothing is rendered and null is returned.
        /// </summary>
        public string GetGenericReportExportToPDF(int clientId, int languageId, int verticalId, int userId, string listCode, string strCommonFilter, List<BLListFilterColumns> lstFilter, string sorting, string groupBy)
        {
            try
            {
                #region Report
                BLDynamicList dynamicListBL = new BLDynamicList();
                Tuple<string, string> result = new Tuple<string, string>("", "");
                string PDFFilePath = "";
                string strSiteUrl = ConfigurationManager.AppSettings["SiteURL"];

                // Item1 and Item2 come back as two HTML parts. Both are concatenated into the
                // content that is rendered. In the NReco branch, Item1 is also set as the page
                // header HTML, so it shows at the top of the content and on every page's header.
                result = dynamicListBL.GetGenericReportExportToPDF(clientId, languageId, verticalId, userId, listCode, strCommonFilter, lstFilter, sorting, groupBy);
                if (result.Item2 != null)
                {
                    // Entity-encoded markup is turned back into tags before rendering, for example
                    // "&lt;td&gt;" becomes "<td>". Without this step the renderers would print the
                    // markup as literal text.
                    string htmlcontent = HttpUtility.HtmlDecode(result.Item1 + result.Item2);
                    // Selects the renderer with a plain case-sensitive substring test on the
                    // decoded HTML. Content containing "utf-8" anywhere goes to NReco; content
                    // with only "UTF-8", or with no charset text at all, goes to the PdfSharp
                    // branch below.
                    if (htmlcontent.Contains("utf-8"))
                    {
                        // NReco branch: landscape A4 with fixed margins, the report header
                        // repeated as page header, and a page counter footer. Nothing from the
                        // ReportFormat table is used here.
                        var htmlToPdf = new HtmlToPdfConverter();

                        PageMargins pageMargins = new PageMargins();

                        pageMargins.Bottom = 10;
                        pageMargins.Top = 5;
                        pageMargins.Left = 10;
                        pageMargins.Right = 10;
                        htmlToPdf.Margins = pageMargins;

                        htmlToPdf.Orientation = NReco.PdfGenerator.PageOrientation.Landscape;
                        htmlToPdf.PageWidth = 200;
                        htmlToPdf.PageHeaderHtml = result.Item1;
                        // The converter fills the spans with classes page and topage with the
                        // current page number and the page count. On the third of seven pages this
                        // reads "Page: 3 of 7". The left margin pushes the text toward the right
                        // side of the page.
                        htmlToPdf.PageFooterHtml = @"<div style=""margin-left:600px;"">Page: <span class=""page""></span> of <span class=""topage""> </span></div>";
                        htmlToPdf.Size = NReco.PdfGenerator.PageSize.A4;

                        // A fresh GUID name per export keeps concurrent or repeated exports from
                        // overwriting each other's files in the shared folder.
                        string name = Guid.NewGuid().ToString();
                        string part2 = "Documents\\Reports\\MainReport\\PDFFile\\" + name + ".pdf";
                        // DocumentFileLocation is prefixed without adding a separator, so the
                        // setting must end with a backslash. The target folder must already exist,
                        // because File.WriteAllBytes does not create directories.
                        string filePath = ConfigurationManager.AppSettings["DocumentFileLocation"] + part2;
                        var pdfBytes = htmlToPdf.GeneratePdf(htmlcontent);
                        System.IO.File.WriteAllBytes(filePath, pdfBytes);

                        // Maps the same relative folder and file name onto SiteURL with forward
                        // slashes, so SiteURL must end with a slash for the link to resolve.
                        PDFFilePath = ConfigurationManager.AppSettings["SiteURL"] + "Documents/Reports/MainReport/PDFFile/" + name + ".pdf";
                    }
                    else
                    {
                        // PdfSharp branch defaults: A4 pages, margins of 10 left, 140 top, 10
                        // right and 50 bottom, and the page-number box at (250, 810). Any of these
                        // can be replaced by the list's ReportFormat row.
                        var pdf = new PdfDocument();
                        var margin = new PdfGenerateConfig();
                        var pageSize = PdfSharp.PageSize.A4;
                        int MarginBottom = 50;
                        int MarginLeft = 10;
                        int MarginRight = 10;
                        int MarginTop = 140;
                        double X_pos = 250;
                        // PdfSharp measures in points from the top-left corner. An A4 page is
                        // about 595 by 842 points, so a Y of 810 puts the page number near the
                        // bottom edge.
                        double Y_Pos = 810;

                        #region  Setting Page Print

                        XRect pagenoXPosition;
                        XFont pagenoFont;
                        XStringFormat pagenoFormat;

                        // Finds the list definition by list code, client and vertical. Its
                        // ReportFormatCode_ExportPDF then selects the ReportFormat row whose
                        // non-null fields override the defaults one field at a time.
                        using (var db = new pidevEntities())
                        {
                            var plista = db.PI_Lists.Where(a => a.ListCode == listCode
                                                && a.ClientID_CH_tblClientBasic == clientId
                                                && a.ID_Verticals == verticalId).FirstOrDefault();
                            // RF starts as a new ReportFormat rather than null. If no list
                            // definition matches, that new object's fields decide the overrides.
                            // If a list matches but no format row has its code, FirstOrDefault
                            // yields null and the check below keeps every default.
                            ReportFormat RF = new ReportFormat();
                            if (plista != null)
                            {
                                RF = db.ReportFormats.Where(a => a.ReportFormatCode == plista.ReportFormatCode_ExportPDF).FirstOrDefault();
                            }

                            if (RF != null)
                            {
                                if (RF.MarginLeft != null)
                                {
                                    // The nullable margins are cast to int, so a stored fractional
                                    // value is truncated, for example 12.7 becomes 12.
                                    MarginLeft = (int)RF.MarginLeft;
                                }
                                if (RF.MarginTop != null)
                                {
                                    MarginTop = (int)RF.MarginTop;
                                }
                                if (RF.MarginRight != null)
                                {
                                    MarginRight = (int)RF.MarginRight;
                                }
                                if (RF.MarginBottom != null)
                                {
                                    MarginBottom = (int)RF.MarginBottom;
                                }
                                // Only the exact texts A1, A2, A3 and A4 change the page size. Any
                                // other value, such as "a3" or "Letter", keeps the A4 default.
                                if (RF.PageSize != null)
                                {
                                    if (RF.PageSize == "A1")
                                    {
                                        pageSize = PdfSharp.PageSize.A1;
                                    }
                                    else if (RF.PageSize == "A2")
                                    {
                                        pageSize = PdfSharp.PageSize.A2;
                                    }
                                    else if (RF.PageSize == "A3")
                                    {
                                        pageSize = PdfSharp.PageSize.A3;
                                    }
                                    else if (RF.PageSize == "A4")
                                    {
                                        pageSize = PdfSharp.PageSize.A4;
                                    }
                                }
                                if (RF.PageNoXpos != null)
                                {
                                    // The page-number position accepts fractional values as
                                    // stored, since it stays a double.
                                    X_pos = (double)RF.PageNoXpos;
                                }
                                if (RF.PageNoYpos != null)
                                {
                                    Y_Pos = (double)RF.PageNoYpos;
                                }
                            }

                        }

                        // The page-number text is laid out inside a box 250 points wide and 220
                        // points tall, anchored at X_pos/Y_Pos. The same box, font and format are
                        // reused on every page.
                        pagenoXPosition = new XRect(X_pos, Y_Pos, 250, 220);
                        pagenoFont = new XFont("Verdana", 8);
                        pagenoFormat = new XStringFormat();

                        margin = new PdfGenerateConfig()
                        {
                            MarginBottom = MarginBottom, // it's needed to leave a space for footers on each page
                            MarginLeft = MarginLeft,
                            MarginRight = MarginRight,
                            MarginTop = MarginTop,
                            PageSize = pageSize
                        };
                        #endregion

                        // HtmlRenderer lays out the whole HTML into as many pages as the
                        // configured size and margins need. Only after that is the final page
                        // count known for numbering.
                        pdf = TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerator.GeneratePdf(htmlcontent, margin);
                        // Stamps each page after layout because the total is only available now.
                        // On the second of five pages the text reads "Page 2 of 5". Every page
                        // uses the same position.
                        for (int i = 0; i < pdf.PageCount; i++)
                        {
                            PdfPage p = pdf.Pages[i];
                            double Width = p.Width;
                            double Height = p.Height;
                            XGraphics graph = XGraphics.FromPdfPage(p);
                            graph.DrawString(string.Format("Page {0} of {1}", i + 1, pdf.PageCount), pagenoFont, XBrushes.Black, pagenoXPosition, pagenoFormat);
                            // Each page's graphics object is disposed before the next page opens
                            // its own, so no two XGraphics are active on the document at once.
                            graph.Dispose();
                        }

                        #region FileSave Logic
                        // Uses the same naming and folder scheme as the NReco branch, so the
                        // returned URL has the same shape whichever renderer ran.
                        string name = Guid.NewGuid().ToString();
                        string part2 = "Documents\\Reports\\MainReport\\PDFFile\\";

                        string filepath = ConfigurationManager.AppSettings["DocumentFileLocation"] + part2;
                        filepath = filepath + name + ".pdf";
                        pdf.Save(filepath);
                        PDFFilePath = ConfigurationManager.AppSettings["SiteURL"] + "Documents/Reports/MainReport/PDFFile/" + name + ".pdf";
                        #endregion
                    }
                }
                else
                {
                    // A null result tells the caller that no report body was produced. An empty
                    // string body does not take this path and is still rendered.
                    PDFFilePath = null;
                }
                return PDFFilePath;

                #endregion
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                // Faults that are already shaped for the service are rethrown as they are, instead
                // of being wrapped a second time by the handler below.
                throw exFault;
            }
            catch (Exception ex)
            {
                // Any other failure, including a missing folder or a renderer error, is wrapped
                // with this method's name.
                throw ExceptionContainer.PIException(ex, "GetGenericReportExportToPDF");
            }
        }

        /// <summary>
        /// Appends every page of from to the end of to, keeping their order. The count is read from
        /// from on each pass.
        /// </summary>
        private void CopyPages(PdfDocument from, PdfDocument to)
        {
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }

        /// <summary>
        /// Function returns the Order Detail
        /// </summary>
        public Tuple<string, List<Dictionary<string, object>>, List<Dictionary<string, object>>, List<Contacts>, List<Transfers>> GetAllObjectStaticDynamic(int clientId, int languageId, int verticalId, int IsUserEstablishment, int UserID, long entityId, int ObjectTypeId, long ObjectId, string StartDate, string EndDate, string objectGroupCode, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // Fetches one page of an object list and then enriches exactly the objects on that
            // page. The extra data is static attributes, dynamic attribute values, contacts and
            // current location. The page itself is returned as JSON in Item1; Item2 holds the
            // dynamic data and Item3 the static data.
            try
            {
                List<BLListFilterColumns> lstFilterColumns = new List<BLListFilterColumns>();
                BLListFilterColumns objFilterColumns = new BLListFilterColumns();

                // Dates are rewritten as yyyy/MM/dd to match the text that SQL style 111 produces
                // for ES.CreationDate below. Convert.ToDateTime parses with the current culture,
                // and an unparseable string throws; that error is wrapped by the catch.
                if (!string.IsNullOrEmpty(StartDate))
                {
                    StartDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(StartDate));
                }

                if (!string.IsNullOrEmpty(EndDate))
                {
                    EndDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(EndDate));
                }
                string _listCode = string.Empty;
                // A null or empty group code falls back to the general OBJECTLIST definition. Any
                // other code is used as the list code directly.
                if (string.IsNullOrEmpty(objectGroupCode))
                {
                    _listCode = "OBJECTLIST";
                }
                else
                {
                    _listCode = objectGroupCode;
                }
                // Each entry of data type "X" carries a complete condition in ColumnValue, for
                // example "IsUserEstablishment = 1", rather than a value to compare. This entry is
                // always added; the later ones only when their id is positive.
                objFilterColumns.DataType = "X";
                objFilterColumns.ColumnName = "IsUserEstablishment";
                objFilterColumns.ColumnValue = "IsUserEstablishment = " + IsUserEstablishment;
                objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                lstFilterColumns.Add(objFilterColumns);

                // An id of zero or less means "no filter" for entity, object and object type.
                if (entityId > 0)
                {
                    objFilterColumns = new BLListFilterColumns();
                    objFilterColumns.DataType = "X";
                    objFilterColumns.ColumnName = "EN.ID";
                    objFilterColumns.ColumnValue = "EN.ID = " + entityId;
                    objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                    lstFilterColumns.Add(objFilterColumns);
                }
                if (ObjectId > 0)
                {
                    objFilterColumns = new BLListFilterColumns();
                    objFilterColumns.DataType = "X";
                    objFilterColumns.ColumnName = "ES.ID";
                    objFilterColumns.ColumnValue = "ES.ID = " + ObjectId;
                    objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                    lstFilterColumns.Add(objFilterColumns);
                }
                if (ObjectTypeId > 0)
                {
                    objFilterColumns = new BLListFilterColumns();
                    objFilterColumns.DataType = "X";
                    objFilterColumns.ColumnName = "ES.NaturezaId_CH_tblMastNatureza";
                    objFilterColumns.ColumnValue = "ES.NaturezaId_CH_tblMastNatureza = " + ObjectTypeId;
                    objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                    lstFilterColumns.Add(objFilterColumns);
                }
                // The creation-date range applies only when both ends are given; a lone start or
                // end date is ignored. BETWEEN is inclusive. Comparing yyyy/MM/dd strings orders
                // them the same way as the dates themselves.
                if (!string.IsNullOrEmpty(StartDate) && !string.IsNullOrEmpty(EndDate))
                {
                    objFilterColumns = new BLListFilterColumns();
                    objFilterColumns.DataType = "X";
                    objFilterColumns.ColumnName = "ES.CreationDate";
                    objFilterColumns.ColumnValue = " CONVERT(varchar(10),ES.CreationDate, 111) Between '" + StartDate + "' AND '" + EndDate + "'";
                    objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                    lstFilterColumns.Add(objFilterColumns);
                }


                BLDynamicList objBllist = new BLDynamicList();
                DataSet dsResult = new DataSet();
                int recordCountValue = 0;

                // The paging call reports the total through an int, which is then copied into the
                // caller's long.
                dsResult = objBllist.GetDynamicListPagingData(clientId, languageId, verticalId, UserID, _listCode, filterCondition, lstFilterColumns, "", "", pageIndex, pageSize, ref recordCountValue);
                recordCount = recordCountValue;

                List<long> _lstTaskObjectTagIds = new List<long>();

                string resultTagID = string.Empty;
                // Walks the rows of the returned page. Each hdn_ObjectID goes into a list of longs
                // and each hdn_DynamicObjectID into a comma-joined string, so rows with dynamic
                // ids 7 and 9 give "7,9". An empty page leaves both empty. A DBNull object id
                // makes Convert.ToInt64 throw, and that is wrapped by the catch.
                foreach (DataRow dr in dsResult.Tables[0].Rows)
                {
                    _lstTaskObjectTagIds.Add(Convert.ToInt64(dr["hdn_ObjectID"]));

                    if (resultTagID != string.Empty)
                    {
                        resultTagID = resultTagID + "," + dr["hdn_DynamicObjectID"].ToString();
                    }
                    else
                    {
                        resultTagID = dr["hdn_DynamicObjectID"].ToString();
                    }
                }

                BLObject objBlObject = new BLObject();
                // Static data, contacts and locations are all looked up by the same list of object
                // ids taken from the current page, so they cover only what the page shows.
                List<Dictionary<string, object>> objStaticData = objBlObject.GetObjectbyIds(clientId, languageId, verticalId, BaseData.AttributeFamily.Object, _lstTaskObjectTagIds);
                List<Dictionary<string, object>> objDynamic = new List<Dictionary<string, object>>();
                DataTable dtDynamic = new DataTable();
                dtDynamic = this.GetAttributeValuesbyIds(clientId, languageId, verticalId, BaseData.AttributeFamily.Object, resultTagID);
                // Turns each attribute row into a column-name-to-value dictionary. DBNull becomes
                // null so that the values serialize as JSON null.
                foreach (DataRow row in dtDynamic.Rows)
                {
                    objDynamic.Add(row.Table.Columns.Cast<DataColumn>().ToDictionary(
                            c => c.ColumnName,
                            c => row[c] == DBNull.Value ? null : row[c]
                            ));
                }
                List<Contacts> lstPIContacts = new List<Contacts>();
                BLContacts objBLContact = new BLContacts();
                lstPIContacts = objBLContact.GetContactbyParentId(_lstTaskObjectTagIds, "E");

                List<Transfers> lstPITransfers = new List<Transfers>();
                BLTransfer objBlTransfer = new BLTransfer();
                lstPITransfers = objBlTransfer.GetCurrentLocation(_lstTaskObjectTagIds);

                // Newtonsoft serializes the DataTable as an array of row objects keyed by column
                // name.
                return Tuple.Create(Newtonsoft.Json.JsonConvert.SerializeObject(dsResult.Tables[0]), objDynamic, objStaticData, lstPIContacts, lstPITransfers);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                // A message equal to the configuration-issue constant is replaced by its
                // translation, with the English text as fallback. Any other non-empty message is
                // wrapped with the method name, and an exception with an empty message is rethrown
                // unchanged. Every list method below repeats this pattern.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllObjectStaticDynamic");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllObjectStaticDynamic");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the Order Detail
        /// </summary>
        public DataTable GetObjectByDynamicReferenceId(int clientId, int languageId, int verticalId, int UserID, string referenceId)
        {
            try
            {
                // Passes the request straight to the data layer; this method only adds the shared
                // error translation.
                return new LORLARIA.Data.DLADOConnection().GetObjectByDynamicReferenceId(clientId, languageId, verticalId, UserID, referenceId);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetObjectByDynamicReferenceId");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetObjectByDynamicReferenceId");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the List of Projects
        /// </summary>
        public DataTable GetAllProject(int clientId, int languageId, int verticalId, int UserID, int ScheduleID, bool myProjects, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount, long attributesFamilyId)
        {
            // Returns one page of projects through BLDynamicList. A positive attribute family id
            // picks a family-specific list definition. The ScheduleID and creation-date filters
            // are built the same way as in GetAllObjectStaticDynamic, and only the first table of
            // the result is returned.
            try
            {
                List<BLListFilterColumns> lstFilterColumns = new List<BLListFilterColumns>();
                BLListFilterColumns objFilterColumns = new BLListFilterColumns();

                LORLARIA.Data.DLADOConnection objDLADO = new LORLARIA.Data.DLADOConnection();

                if (!string.IsNullOrEmpty(StartDate))
                {
                    StartDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(StartDate));
                }

                if (!string.IsNullOrEmpty(EndDate))
                {
                    EndDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(EndDate));
                }
                string _listCode = "PROJECTLIST";
                if (attributesFamilyId > 0)
                {
                    // For example, family 12 selects the list code "PROJECTLIST_12"; zero or a
                    // negative id keeps "PROJECTLIST".
                    _listCode = _listCode + "_" + attributesFamilyId;
                }
                if (ScheduleID > 0)
                {
                    objFilterColumns = new BLListFilterColumns();
                    objFilterColumns.DataType = "X";
                    objFilterColumns.ColumnName = "AG.AgendamentorId";
                    objFilterColumns.ColumnValue = "AG.AgendamentorId = " + ScheduleID;
                    objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                    lstFilterColumns.Add(objFilterColumns);
                }


                // As with the object list, the PB.CreationDate range is used only when both dates
                // are present.
                if (!string.IsNullOrEmpty(StartDate) && !string.IsNullOrEmpty(EndDate))
                {
                    objFilterColumns = new BLListFilterColumns();
                    objFilterColumns.DataType = "X";
                    objFilterColumns.ColumnName = "PB.CreationDate";
                    objFilterColumns.ColumnValue = " CONVERT(varchar(10),PB.CreationDate, 111) Between '" + StartDate + "' AND '" + EndDate + "'";
                    objFilterColumns.FilterCondition = (int)DynamicFilter.CONDITION.NONE;
                    lstFilterColumns.Add(objFilterColumns);
                }

                BLDynamicList objBllist = new BLDynamicList();
                DataSet dsResult = new DataSet();
                int recordCountValue = 0;

                dsResult = objBllist.GetDynamicListPagingData(clientId, languageId, verticalId, UserID, _listCode, filterCondition, lstFilterColumns, "", "", pageIndex, pageSize, ref recordCountValue);
                recordCount = recordCountValue;

                return dsResult.Tables[0];
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllProject");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllProject");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the List of Projects
        /// </summary>
        public DataTable GetAllProjectList(int clientId, int languageId, int verticalId, int UserID, int ProductID, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // Reformats the dates and delegates paging and filtering of the project list to
            // DLADOConnection.
            try
            {
                DLADOConnection objDLADO = new DLADOConnection();

                if (!string.IsNullOrEmpty(StartDate))
                {
                    // This path and the data-layer methods below use dd/MM/yyyy, unlike the
                    // yyyy/MM/dd used for the BLDynamicList filters above. Both dates arrive at
                    // the data layer as strings in this form.
                    StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(StartDate));
                }

                if (!string.IsNullOrEmpty(EndDate))
                {
                    EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(EndDate));
                }

                // The caller's ref recordCount is passed as out, so the data layer must assign it;
                // any earlier value is replaced.
                return objDLADO.GetAllProjectList(clientId, languageId, verticalId, UserID, ProductID, StartDate, EndDate, filterCondition, pageSize, pageIndex, out recordCount);

            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllProjectList");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllProjectList");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the List of Objects of Projects
        /// </summary>
        public DataTable GetAllProjectObject(int clientId, int languageId, int verticalId, int UserID, int projectId, int ScheduleID, bool myInspections, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount, long attributesFamilyId = 0, int checklistID = 0)
        {
            // Resolves the business vertical id for the client and vertical before any other work.
            // Both the raw verticalId and the resolved id go to the data layer. The attribute
            // family and checklist ids default to 0 when the caller omits them.
            try
            {
                BLBusinessVerticals oBussinessVerticals = new BLBusinessVerticals();
                long _verticalId = oBussinessVerticals.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection objDLADO = new DLADOConnection();
                string filter = string.Empty;

                if (!string.IsNullOrEmpty(StartDate))
                {
                    StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(StartDate));
                }

                if (!string.IsNullOrEmpty(EndDate))
                {
                    EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(EndDate));
                }

                // Dates go through in dd/MM/yyyy form, and the record count comes back through out
                // as in GetAllProjectList.
                return objDLADO.GetAllProjectObject(clientId, languageId, verticalId, UserID, projectId, ScheduleID, myInspections, StartDate, EndDate, filterCondition, pageSize, pageIndex, _verticalId, out recordCount, attributesFamilyId, checklistID);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllProjectObject");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllProjectObject");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the List of All Inspections
        /// </summary>
        public DataTable GetAllInspectionsList(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, int productId, int ChecklistID, int ObjectTypeId, bool myInspections, string StartDate, string EndDate, bool IsShowClosedInspection, string filterCondition, int pageSize, int pageIndex, bool ShowDownloadedInspection, long attributesFamilyId, ref long recordCount)
        {
            // Same shape as GetAllProjectObject: resolve the business vertical id, reformat both
            // dates, then delegate every filter argument to the data layer unchanged.
            try
            {
                BLBusinessVerticals oBussinessVerticals = new BLBusinessVerticals();
                long _verticalId = oBussinessVerticals.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection objDLADO = new DLADOConnection();

                if (!string.IsNullOrEmpty(StartDate))
                {
                    StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(StartDate));
                }

                if (!string.IsNullOrEmpty(EndDate))
                {
                    EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(EndDate));
                }

                return objDLADO.GetAllInspectionsList(clientId, languageId, verticalId, UserID, InspectorID, EntityID, EstablishmentID, productId, ChecklistID, ObjectTypeId, myInspections, StartDate, EndDate, IsShowClosedInspection, filterCondition, pageSize, pageIndex, ShowDownloadedInspection, "", _verticalId, attributesFamilyId, out recordCount);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllInspectionsList");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the List of All Inspections
        /// </summary>
        public DataTable GetAllInspectionsListsPaging(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, bool myInspections, BaseFilters filters, int pageSize, int pageIndex, long attributesFamilyId, ref long recordCount, bool IsBO = false, bool IsAudit = false, long? ScheduleId = 0)
        {
            // Builds a WHERE fragment from the filters. Each condition starts with " AND ", so the
            // fragment can follow an existing condition, and it stays empty when no filter is set.
            // The start and end dates are rewritten inside the caller's BaseFilters object, so the
            // caller sees dd/MM/yyyy values afterwards.
            try
            {
                BLBusinessVerticals oBussinessVerticals = new BLBusinessVerticals();
                long verticalTypeId = oBussinessVerticals.GetBusinessVerticalId(clientId, verticalId);

                string whereClause = string.Empty;
                DLADOConnection objDLADO = new DLADOConnection();

                if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    // The date compared is the first non-null of the inspection date, start date,
                    // schedule date and creation date. It is cut to a DATE, and style 103 reads
                    // the dd/MM/yyyy string built just above. Each bound is inclusive and can be
                    // set without the other.
                    whereClause = whereClause + " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, '" + filters.StartDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    whereClause = whereClause + " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, '" + filters.EndDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.productID))
                {
                    // Product and checklist ids are comma lists reduced to numeric entries first,
                    // for example "3, x,5" becomes IN (3,5).
                    whereClause = whereClause + " AND PB.PIServiceTypeID IN (" + ToSafeIdList(filters.productID) + ")";
                }
                if (!string.IsNullOrEmpty(filters.checklistID))
                {
                    whereClause = whereClause + " AND PS.ServiceId IN (" + ToSafeIdList(filters.checklistID) + ")";
                }
                // Entity and establishment ids are appended as numbers only when positive.
                if (EntityID > 0)
                {
                    whereClause = whereClause + " AND PB.EntityId_PI_Entity = " + EntityID;
                }

                if(EstablishmentID > 0)
                {
                    whereClause = whereClause + " AND PO.EstablishmentId = " + EstablishmentID;
                }
                if (!string.IsNullOrEmpty(filters.objectIds))
                {
                    // Quotes are doubled so the value stays inside the SQL string literal. LIKE
                    // with % on both sides matches the text anywhere in ParentsIDs, so "12" also
                    // matches a value containing "112".
                    whereClause = whereClause + " AND ES.ParentsIDs Like '%" + filters.objectIds.Replace("'", "''") + "%'";
                }

                // The common filter goes to the data layer separately from the built WHERE
                // fragment. The ScheduleId defaults to 0 and the IsBO and IsAudit flags to false
                // when the caller omits them.
                return objDLADO.GetAllInspectionsListPaging(clientId, languageId, verticalId, UserID, InspectorID, myInspections, whereClause, filters.commonFilter, "", "", filters.inspectionStatus, filters.isShowClosedInspection, false, pageSize, pageIndex, verticalTypeId, attributesFamilyId, out recordCount, IsBO, IsAudit, ScheduleId);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllInspectionsListsPaging");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns the List of All Bulk Inspections
        /// </summary>
        public DataTable GetAllBulkInspectionsListsPaging(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, BaseFilters filters, int pageSize, int pageIndex, ref long recordCount, bool IsBO = false, bool IsAudit = false, long? ScheduleId = 0L)
        {
            // Bulk-inspection counterpart of GetAllInspectionsListsPaging. It builds the same
            // WHERE fragment except for the date, which is taken from the schedule date with the
            // creation date as fallback. Sorting and grouping are sent as empty strings.
            try
            {
                BLBusinessVerticals oBussinessVerticals = new BLBusinessVerticals();
                long verticalTypeId = oBussinessVerticals.GetBusinessVerticalId(clientId, verticalId);

                string whereClause = string.Empty;
                string havingClaus = filters.commonFilter;
                string sorting = string.Empty;
                string groupBy = string.Empty;

                DLADOConnection objDLADO = new DLADOConnection();

                if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    // Inclusive lower bound: a schedule or creation date on the start day itself
                    // is included.
                    whereClause = whereClause + " AND CONVERT(DATE, ISNULL(AG.ScheduleDate,PB.CreationDate)) >= CONVERT(DATE, '" + filters.StartDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    whereClause = whereClause + " AND CONVERT(DATE,ISNULL(AG.ScheduleDate, PB.CreationDate)) <= CONVERT(DATE, '" + filters.EndDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.productID))
                {
                    whereClause = whereClause + " AND PB.PIServiceTypeID IN (" + ToSafeIdList(filters.productID) + ")";
                }
                if (!string.IsNullOrEmpty(filters.checklistID))
                {
                    whereClause = whereClause + " AND PS.ServiceId IN (" + ToSafeIdList(filters.checklistID) + ")";
                }
                if (EntityID > 0)
                {
                    whereClause = whereClause + " AND PB.EntityId_PI_Entity = " + EntityID;
                }

                if (EstablishmentID > 0)
                {
                    whereClause = whereClause + " AND PO.EstablishmentId = " + EstablishmentID;
                }
                if (!string.IsNullOrEmpty(filters.objectIds))
                {
                    whereClause = whereClause + " AND ES.ParentsIDs Like '%" + filters.objectIds.Replace("'", "''") + "%'";
                }

                return objDLADO.GetAllBulkInspectionsListsPaging(clientId, languageId, verticalId, UserID, InspectorID, whereClause, filters.commonFilter, sorting, groupBy, filters.inspectionStatus, filters.isShowClosedInspection, false, pageSize, pageIndex, verticalTypeId, out recordCount, IsBO, IsAudit, ScheduleId);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllInspectionsListsPaging");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the numeric ids of a comma separated list
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            // Splits on commas, trims each part and keeps only the parts that parse as a long.
            // Each kept id is written back in canonical form, for example "007" becomes "7". So
            // "4, 9 ,abc" yields "4,9". When nothing parses, "0" is returned so that the IN list
            // is never empty. A null argument throws, which is why the callers test IsNullOrEmpty
            // first.
            List<string> safeIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    safeIds.Add(value.ToString());
                }
            }
            return safeIds.Count > 0 ? string.Join(",", safeIds) : "0";
        }

        /// <summary>
        /// Function returns the List of All Sub Tasks
        /// </summary>
        public DataTable GetSubTaskListsPaging(int clientId, int verticalId, int taskID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // Resolves the business vertical id and delegates sub-task paging for the task to the
            // data layer. recordCount is passed through by ref.
            try
            {
                BLBusinessVerticals oBussinessVerticals = new BLBusinessVerticals();
                long verticalTypeId = oBussinessVerticals.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection objDLADO = new DLADOConnection();

                return objDLADO.GetSubTaskListPaging(verticalTypeId, taskID, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> exFault)
            {
                throw exFault;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    // The method takes no language id, so the translation lookup uses 0 for the
                    // language.
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, 0, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetSubTaskListsPaging");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
