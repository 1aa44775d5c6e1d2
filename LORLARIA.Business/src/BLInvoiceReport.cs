/*
 * Builds an invoice report PDF from three HTML strings fetched by
 * DLADOConnection.ViewInvoiceReport and returns the path of the result. The second string is split
 * into sections on a literal delimiter. Each non-empty section is rendered with HtmlRenderer's
 * PdfGenerator, saved to a temp file, reopened, and its pages are copied into one collecting
 * document that then gets "Page n of m" footers. DORBEBEXDocument renders the third string into
 * its own temp file with separate footers. The intermediate files are merged into the final file,
 * DORBEBEX pages first, and then deleted.
 */
using LORLARIA.Data;
using LORLARIA.WordReport;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;
using CH.Business;
using System.Web;
using TheArtOfDev.HtmlRenderer.PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
namespace LORLARIA.Business
{
    public class BLInvoiceReport
    {
        #region ViewinvoiceReport
        /// <summary>
        /// Builds the invoice report PDF.
        /// </summary>
        /// <returns>Path of the generated PDF file.</returns>
        public string ViewInvoiceReport(int clientId, int userId, int productId, long invoiceEntityId, long invoiceObjectId,
                                              DateTime fromDate, DateTime toDate, string entityName)
        {
            try
            {
                DLADOConnection dlADOConnection = new DLADOConnection();

                string UploadedFileName = string.Empty;
                string fileLocation = string.Empty;
                string OldFileName = string.Empty;
                string SiteURL = ConfigurationManager.AppSettings["SiteURL"];
                Tuple<string, string, string> result = dlADOConnection.ViewInvoiceReport(clientId, userId, productId, invoiceEntityId, invoiceObjectId, fromDate, toDate, SiteURL, entityName);

                fileLocation = ConfigurationManager.AppSettings["FileTransferLocation"];
                string localpath = fileLocation;

                // HtmlDecode returns null for null input, which is why the section content is
                // null-checked below.
                string insuranceContent = HttpUtility.HtmlDecode(result.Item2);

                string contentMain = HttpUtility.HtmlDecode(result.Item1);
                string DORBEBEXContent = HttpUtility.HtmlDecode(result.Item3);

                // The 180-point top margin applies to the section pages; DORBEBEXDocument sets it
                // to 0 for its own pages.
                int marginBottom = 50;
                int marginLeft = 50;
                int marginRight = 50;
                int marginTop = 180;

                // 'P' selects portrait; any other character gives landscape.
                char pageoritation = char.Parse("P");
                PdfSharp.PageSize Pagesize = PdfSharp.PageSize.A4;

                string localpath1 = string.Empty;
                // The GUID "N" format gives 32 hex digits without hyphens, so separate calls write
                // to separate files.
                string filename = "invoice_report_" + Guid.NewGuid().ToString("N");
                int j = 0;
                string[] InsList = null;
                if (insuranceContent != null)
                {
                    // StringSplitOptions.None keeps empty entries. For example, "a<xyz><xyz>b"
                    // gives three entries with an empty middle one, which the loop skips without
                    // advancing j.
                    InsList = insuranceContent.Split(new string[] { "<xyz>" }, StringSplitOptions.None);
                }
                // Replaces the configured location, so every file here is written under the system
                // temp directory.
                localpath = System.IO.Path.GetTempPath();
                string localpath2 = localpath;
                PdfDocument Pdf = new PdfDocument();
                PdfGenerateConfig myconfig = new PdfGenerateConfig();

                // On A4 (about 595 by 842 points), a box starting at x 250, y 810 sits near the
                // bottom of the page, where the footer text is drawn.
                XRect rect = new XRect(250, 810, 250, 220);
                XFont font = new XFont("Verdana", 8, XFontStyleEx.Regular);
                // Text alignment can be done using Gfx.DrawString, XTextFormatter or passing an XStringFormat object 
                XStringFormat format = new XStringFormat();
                myconfig = new PdfGenerateConfig
                {
                    MarginBottom = marginBottom,
                    MarginLeft = marginLeft,
                    MarginRight = marginRight,
                    MarginTop = marginTop,
                    PageSize = Pagesize,
                    PageOrientation = pageoritation == 'P' ? PdfSharp.PageOrientation.Portrait : PdfSharp.PageOrientation.Landscape,

                };
                // The collecting document starts from empty HTML, and the section pages are
                // appended to it.
                PdfDocument pdfDocument = PdfGenerator.GeneratePdf(string.Empty, myconfig);
                // localpath1 is the final output path; an existing file there is removed so the
                // merges below start from nothing.
                localpath1 = localpath + filename + ".pdf";
                if (!Directory.Exists(localpath))
                {
                    Directory.CreateDirectory(localpath);
                }

                // delete old file
                if (File.Exists(localpath1))
                {
                    File.Delete(localpath1);
                }
                if (InsList != null && InsList.Any())
                {

                    foreach (string str in InsList)
                    {
                        string insContent = "";
                        if (!string.IsNullOrEmpty(str))
                        {
                            insContent = str;


                            // Each section is rendered as its own document, so each one begins on
                            // a new page.
                            PdfDocument Pdf1 = PdfGenerator.GeneratePdf(insContent, myconfig);
                            // The counter j gives each section its own temp file, for example
                            // invoice_report_<id>_0.pdf and invoice_report_<id>_1.pdf.
                            localpath2 = localpath + filename + "_" + j + ".pdf";
                            Pdf1.Save(localpath2);

                            // PdfSharp only lets AddPage take pages from another document when
                            // that document is opened in Import mode.
                            PdfDocument one = PdfReader.Open(localpath2, PdfDocumentOpenMode.Import);
                            this.CopyPages(one, pdfDocument);

                            if (!Directory.Exists(localpath2))
                            {

                                File.Delete(localpath2);
                            }
                            j++;

                        }
                    }
                }

                // page footer
                for (int i = 0; i < pdfDocument.PageCount; i++)
                {
                    // Numbering runs across all sections combined. For example, sections of 2 and
                    // 3 pages give "Page 1 of 5" through "Page 5 of 5"; DORBEBEX pages are
                    // numbered on their own.
                    PdfPage page1 = pdfDocument.Pages[i];

                    double width = page1.Width;
                    double height = page1.Height;


                    // open graphics context for page and yes, you can use a using-statement
                    XGraphics gfx = XGraphics.FromPdfPage(page1);

                    // DrawString overloads are the same as with WPF
                    gfx.DrawString(string.Format("Page {0} of {1}", i + 1, pdfDocument.PageCount), font, XBrushes.Black, rect, format);

                    gfx.Dispose();

                }

                // From here on, localpath2 is the DORBEBEX temp file and localpath is the temp
                // file holding the collected sections.
                localpath2 = localpath + filename + "_DORBEBEX.pdf";

                localpath += filename + "_insplist.pdf";
                // The sections file is written only when at least one page was collected;
                // otherwise the sections merge below is skipped.
                if (pdfDocument.PageCount > 0)
                {
                    pdfDocument.Save(localpath);
                }


                if (DORBEBEXContent != "")
                {
                    DORBEBEXDocument(DORBEBEXContent, myconfig, localpath2);
                }

                // localpath1 was removed above, so in this block the DORBEBEX pages go into a new
                // document that is saved as the final file.
                if (File.Exists(localpath2))
                {
                    PdfDocument one11 = new PdfDocument();
                    if (File.Exists(localpath1))
                    {
                        one11 = PdfReader.Open(localpath1, PdfDocumentOpenMode.Modify);
                    }
                    using (one11)
                    using (PdfDocument two6 = PdfReader.Open(localpath2, PdfDocumentOpenMode.Import))
                    {
                        CopyPages(two6, one11);
                        one11.Save(localpath1);
                    }
                }


                // merge content of Insurance List
                if (File.Exists(localpath))
                {
                    // Modify mode reopens the final file written from the DORBEBEX pages, so the
                    // section pages land after them. Without that file, a new document receives
                    // the section pages.
                    PdfDocument one1 = new PdfDocument();
                    if (File.Exists(localpath1))
                    {
                        one1 = PdfReader.Open(localpath1, PdfDocumentOpenMode.Modify);
                    }
                    using (one1)
                    using (PdfDocument two5 = PdfReader.Open(localpath, PdfDocumentOpenMode.Import))
                    {
                        CopyPages(two5, one1);
                        one1.Save(localpath1);
                    }
                }
                // Only the intermediate files are removed here; localpath1 is kept.
                if (File.Exists(localpath2))
                {
                    File.Delete(localpath2);
                }
                if (File.Exists(localpath))
                {
                    File.Delete(localpath);
                }
                // When neither intermediate file exists, nothing has been written at this path.
                return localpath1;


            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already in service form pass through unwrapped.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ViewinvoiceReport");
            }
        }

        /// <summary>
        /// Appends every page of from to the end of to, keeping their order; from must be opened in
        /// Import mode.
        /// </summary>
        private void CopyPages(PdfDocument from, PdfDocument to)
        {
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }

        /// <summary>
        /// Renders the DORBEBEX HTML with its own "Page n of m" footers, numbered only over these
        /// pages, and saves it to localpath2 for ViewInvoiceReport to merge.
        /// </summary>
        private void DORBEBEXDocument(string DORBEBEXContent, PdfGenerateConfig config, string localpath2)
        {
            // Define rect and text format
            XRect rect = new XRect(250, 810, 250, 220);
            XFont font = new XFont("Verdana", 8, XFontStyleEx.Regular);
            // Text alignment can be done using Gfx.DrawString, XTextFormatter or passing an XStringFormat object 
            XStringFormat format = new XStringFormat();
            // This changes the caller's config object itself, so its top margin stays 0 after the
            // call.
            config.MarginTop = 0;
            PdfDocument Pdf = PdfGenerator.GeneratePdf(DORBEBEXContent, config);
            for (int i = 0; i < Pdf.PageCount; i++)
            {
                PdfPage page1 = Pdf.Pages[i];

                double width = page1.Width;
                double height = page1.Height;


                // open graphics context for page and yes, you can use a using-statement
                XGraphics gfx = XGraphics.FromPdfPage(page1);

                // DrawString overloads are the same as with WPF
                gfx.DrawString(string.Format("Page {0} of {1}", i + 1, Pdf.PageCount), font, XBrushes.Black, rect, format);

                gfx.Dispose();

            }


            // ViewInvoiceReport checks for this file's existence before merging it.
            Pdf.Save(localpath2);

        }
        #endregion

    }
}
