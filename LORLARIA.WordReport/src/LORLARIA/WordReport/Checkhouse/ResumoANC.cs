/*
 * Builds a summary report of ANC rows in Word. It copies a template into a new .docx and fills its
 * mapped fields through ReportGeneration. Then, for each distinct ServiceID in
 * ReportDataSources.ResumoANC, it inserts content in front of the CUSTOMREPORT bookmark: a
 * heading, a subheading and a five-column table for each distinct parameter, and a two-column grid
 * of that service's photos between page breaks. Photos are read from disk into new ImageParts and
 * wrapped in small bordered caption tables. Because every insertion uses InsertBeforeSelf on the
 * same anchor, content appears in the order it is inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using System.Text.RegularExpressions;
namespace LORLARIA.WordReport.Checkhouse
{
    /// <summary>
    /// Keeps no fields; all state lives in method locals and in the shared ReportDataSources lists,
    /// which must be loaded before GenerateReport runs.
    /// </summary>
    public class ResumoANC
    {
        #region Get Text
        /// <summary>
        /// Get Text
        /// </summary>       
        public static Paragraph GetText(string pText)
        {
            // Builds a paragraph with one run holding pText in Arial Narrow for the ASCII and
            // high-ANSI ranges; FontSize is in half-points, so "24" gives 12 pt.
            Paragraph p = new Paragraph();
            Run r = new Run();
            RunProperties rp = new RunProperties();
            FontSize fz = new FontSize()
            {
                Val = "24"
            };
            RunFonts f = new RunFonts()
            {
                Ascii = "Arial Narrow",
                HighAnsi = "Arial Narrow"
            };          
            Text t = new Text(pText);
            // RunFonts goes in before FontSize because rFonts comes before sz in the
            // run-properties schema sequence.
            rp.Append(f);           
            rp.Append(fz);         
            r.Append(rp);
            r.Append(t);
            p.Append(r);
            return p;
        }
        #endregion Get Text

        #region
        /// <summary>
        /// Resumo dos ANCs - Summary of ANCs
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="templateId"></param>
        /// <param name="customReportID"></param>
        /// <returns></returns>
        public string GenerateReport(string templateName, int templateId, int customReportID)
        {
            // docFile first holds the MainReport location and is then rebuilt from it at the
            // assignment below, so the two steps must stay in this order.
            string docFile = Utilities.GetFileType(Utilities.FileType.MainReport, false);
            string s_templateFile = Utilities.GetFileType(Utilities.FileType.Template, false) + templateId + "_@" + templateName;
            // Drops the last five characters of the template name, which removes a ".dotx" or
            // ".docx" extension, e.g. "Resumo.dotx" becomes "Resumo"; a name shorter than five
            // characters throws ArgumentOutOfRangeException.
            string tempReportfileName = templateName.Substring(0, templateName.Length - 5);
            docFile = Utilities.GetFileType(docFile) + templateId + "_@" + tempReportfileName + "_" + customReportID + ".docx";
            // Photo paths from the data are appended directly to this folder, which is why it ends
            // with a backslash.
            string imageFileDirectory = System.Configuration.ConfigurationManager.AppSettings["LiteImages"] + "\\ImageFiles\\";
            // The converted copy must exist before Open, because the document is opened from
            // docFile in read-write mode.
            TemplateConverter.ConvertDOTXtoDOCX.Convert(s_templateFile, docFile);
            using (WordprocessingDocument wDoc = WordprocessingDocument.Open(docFile, true))
            {
                Document myDoc = wDoc.MainDocumentPart.Document;
                // Every block below is inserted just before this bookmark element, so the bookmark
                // ends up after all generated content.
                OpenXmlElement customReportBookmark = Utilities.GetBookmarkPlace(wDoc, "CUSTOMREPORT");
                List<LORLARIA.WordReport.DataSource.BLProjectRelatorio> templateMappingItemforRelatorio = LORLARIA.WordReport.DataSource.ReportDataSources.ReportGeneration_TemplateMappingItemforRelatorio;
                List<LORLARIA.WordReport.DataSource.BLRelatorioInfo> relatorioInfo = LORLARIA.WordReport.DataSource.ReportDataSources.ReportGeneration_RelatorioInfo;
                // Empty service-type and element lists, plus three empty strings, are passed on,
                // so only the template mappings and relatorio info feed the field filling.
                List<LORLARIA.WordReport.DataSource.BLServiceTypes> serviceType = new List<DataSource.BLServiceTypes>();
                List<LORLARIA.WordReport.DataSource.BLGetElementsForMappping> blgetaapElements = new List<DataSource.BLGetElementsForMappping>();

                ReportGeneration ReportControl = new ReportGeneration();
                // Fills the template's mapped fields before any summary content is added around
                // the bookmark.
                ReportControl.SetValuesToWordObject(wDoc                                                    
                                                    , templateMappingItemforRelatorio
                                                    , relatorioInfo
                                                    , serviceType
                                                    , blgetaapElements
                                                    , string.Empty
                                                    , string.Empty
                                                    , string.Empty);
                List<LORLARIA.WordReport.DataSource.ResumoANCDataSource> resumoANCItems = LORLARIA.WordReport.DataSource.ReportDataSources.ResumoANC;
                // LINQ GroupBy keeps first-occurrence order, so rows with ServiceIDs 4, 2, 4 give
                // the list [4, 2] and service 4's section comes first.
                var resumoANCItemsGroup = resumoANCItems.GroupBy(group => new { group.ServiceID }).Select(a => a.Key.ServiceID).ToList<int>();
                foreach (int serviceID in resumoANCItemsGroup)
                {
                    // The section heading is the ServiceDescription of the first row for that
                    // service.
                    string header = LORLARIA.WordReport.DataSource.ReportDataSources.ResumoANC.Where(a => a.ServiceID == serviceID).Select(s => s.ServiceDescription).FirstOrDefault();
                    customReportBookmark.InsertBeforeSelf(ReportControl.GetHeaderText(header, WELMERIA.MSWord.StyleSource.StyleType.Heading5));
                    // Empty Heading4 paragraphs act as spacers after each heading.
                    customReportBookmark.InsertBeforeSelf(ReportControl.GetHeaderText(string.Empty, WELMERIA.MSWord.StyleSource.StyleType.Heading4));
                    // Groups on the exact ParameterDescription text, while the lookups below
                    // compare trimmed values on both sides.
                    var resumoAncParameters = LORLARIA.WordReport.DataSource.ReportDataSources.ResumoANC.Where(a => a.ServiceID == serviceID)
                        .GroupBy(group => new { group.ParameterDescription })
                        .Select(a => a.Key.ParameterDescription).ToList<string>();

                    foreach (string parametername in resumoAncParameters)
                    {
                        // Takes the first matching row only to supply the subheading text; when
                        // nothing matches, no subheading is written, but the table below is still
                        // generated.
                        LORLARIA.WordReport.DataSource.ResumoANCDataSource sH = LORLARIA.WordReport.DataSource.ReportDataSources.ResumoANC.Where(p => p.ParameterDescription.Trim() == parametername.Trim() && p.ServiceID == serviceID).FirstOrDefault();
                        if (sH != null)
                        {
                            customReportBookmark.InsertBeforeSelf(ReportControl.GetHeaderText(sH.ParameterDescription, WELMERIA.MSWord.StyleSource.StyleType.Heading4));
                            customReportBookmark.InsertBeforeSelf(ReportControl.GetHeaderText(string.Empty, WELMERIA.MSWord.StyleSource.StyleType.Heading4));
                        }
                        // Collects every row for this service and parameter, and each one becomes
                        // one table row.
                        List<LORLARIA.WordReport.DataSource.ResumoANCDataSource> data = LORLARIA.WordReport.DataSource.ReportDataSources.ResumoANC.Where(a => a.ServiceID == serviceID && a.ParameterDescription.Trim() == parametername.Trim()).Select(a => a).ToList<LORLARIA.WordReport.DataSource.ResumoANCDataSource>();
                        GenerateTableData(customReportBookmark, data);
                    }

                    // Page breaks on both sides put the photo grid on its own page and start the
                    // next service on a fresh page.
                    customReportBookmark.InsertBeforeSelf(new Paragraph(new Run(new Break() { Type = BreakValues.Page })));
                    // The four zero IDs are not read by AddPhotoImageParts; only the bookmark and
                    // the ServiceID string take part in choosing and placing photos.
                    this.AddPhotoImageParts(wDoc, imageFileDirectory, 0, 0, 0, 0, customReportBookmark, serviceID.ToString());
                    customReportBookmark.InsertBeforeSelf(new Paragraph(new Run(new Break() { Type = BreakValues.Page })));
                 }
                // Saves the main document part before closing; the using block then disposes the
                // package.
                myDoc.Save();
                wDoc.Close();
            }

            // Returns an empty string in every case; the report is only delivered as the file at
            // docFile.
            return string.Empty;
        }
        #endregion

        #region Add Photo Image on document
        /// <summary>
        /// Add Photo Image on document
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="imageFileFolder"></param>
        /// <param name="pProjectId"></param>
        /// <param name="pProjectObjectId"></param>
        /// <param name="pRelatorioId"></param>
        /// <param name="pTemplateId"></param>
        /// <param name="bookMarkParent"></param>
        /// <param name="p_ProjectServiceId"></param>
        /// <returns></returns>
        public WordprocessingDocument AddPhotoImageParts(WordprocessingDocument parent, string imageFileFolder, int pProjectId, int pProjectObjectId, int pRelatorioId, int pTemplateId, OpenXmlElement bookMarkParent, string p_ProjectServiceId)
        {
            // GenerateImagePart overwrites these with each photo's real size, but the drawn size
            // comes from the fixed extents in GetPhotoImage.
            long imageWidthEMU = 100;
            long imageHeightEMU = 100;
            List<LORLARIA.WordReport.DataSource.BLPhotoManagement> p_PhotoEntity = new List<DataSource.BLPhotoManagement>();
            // Keeps photos with a path and a service ID equal to the given ID, ordered by the
            // number in the file name, e.g. "12_obra_IMG0007.jpg" sorts as 7.
            try
            {
                //check for service related photos
                p_PhotoEntity = LORLARIA.WordReport.DataSource.ReportDataSources.ReportGeneration_PhotosForRelatorioService
                                    .Where(b => b.dbPhotoAttachmentPath != null && b.dbServiceId != null && b.dbServiceId == p_ProjectServiceId.ToString())
                                    .OrderBy(a => SplitImageName(a.dbPhotoAttachmentPath)).ToList();

                // With a null bookmark, nothing is built or inserted and the document is returned
                // unchanged.
                if (bookMarkParent != null)
                {
                    Table table = new Table();

                    table.Append(new TableProperties());                    
                    table.Append(new TableGrid());

                    // i counts photos already processed and is compared with the total to find the
                    // last one; k counts cells in the current row and is reset at two.
                    int i = 0;
                    int k = 0;
                    TableRow tableRow = new TableRow();
                    foreach (LORLARIA.WordReport.DataSource.BLPhotoManagement pMgt in p_PhotoEntity)
                    {
                        // Each photo gets its own ImagePart, and its relationship ID is what the
                        // picture's Blip Embed points to.
                        ImagePart imagePart1 = parent.MainDocumentPart.AddNewPart<ImagePart>("image/png", null);
                        string rid = parent.MainDocumentPart.GetIdOfPart(imagePart1);
                        // The caption number is the text after the last underscore, up to the
                        // first dot, e.g. "12_obra_IMG0007.jpg" gives "IMG0007".
                        string photoname = pMgt.dbPhotoAttachmentPath.Substring(pMgt.dbPhotoAttachmentPath.LastIndexOf('_') + 1).Split('.')[0];

                        // A missing photo file is replaced by notFound.jpg from the same folder,
                        // so the cell still shows an image; if that file is missing too, OpenRead
                        // throws.
                        if (!File.Exists(imageFileFolder + pMgt.dbPhotoAttachmentPath))
                            GenerateImagePart(imagePart1, imageFileFolder + "notFound.jpg", ref imageWidthEMU, ref imageHeightEMU);
                        else
                            GenerateImagePart(imagePart1, imageFileFolder + pMgt.dbPhotoAttachmentPath, ref  imageWidthEMU, ref  imageHeightEMU);
                        i = i + 1;

                        // GetPhotoImage wraps its table in a run and a paragraph; the table is
                        // taken out and detached with Remove, since an Open XML element that still
                        // has a parent cannot be appended elsewhere.
                        Table photoTable = GetPhotoImage(rid, pMgt.dbPhotos, pMgt.dbZonaName, pMgt.dbElementName, pMgt.dbParameterName, photoname, pMgt.dbPhotoComment).Descendants<Table>().First();
                        photoTable.Remove();
                        // The empty paragraph after the nested table is needed because a Word
                        // table cell must end with a paragraph.
                        TableCell tCell = new TableCell(photoTable, new Paragraph());
                        tableRow.Append(tCell);

                        // Two photos fill a row: when the second cell is added, the row is
                        // committed and a new one started.
                        k++;
                        if (k == 2)
                        {
                            table.Append(tableRow);
                            k = 0;
                            tableRow = new TableRow();
                        }
                        // On the last photo of an odd count, the half-filled row is committed with
                        // a single cell; for an even count, k is already zero here.
                        if (i == p_PhotoEntity.Count)
                        {
                            if (k == 1)
                                table.Append(tableRow);
                        }
                        // A one-cell empty row follows every photo. With three photos, the rows
                        // come out as: spacer, photos 1 and 2, spacer, photo 3, spacer.
                        TableRow tableRow1 = new TableRow(new TableCell(GetText(string.Empty)));
                        table.Append(tableRow1);
                    }
                    // The grid is inserted only when there are photos, since a table needs at
                    // least one row.
                    if (p_PhotoEntity.Count > 0)
                        bookMarkParent.InsertBeforeSelf(table);
                }
                return parent;
            }
            catch (Exception ex)
            {
                // Any failure while reading images or building the grid is passed on to the
                // caller.
                throw ex;
            }
        }

        #endregion

        #region Generate Table Data

        /// <summary>
        /// Generate Table Data
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="dataList"></param>
        private void GenerateTableData(OpenXmlElement xmlElement, List<LORLARIA.WordReport.DataSource.ResumoANCDataSource> dataList)
        {
            // Builds the per-parameter table through the WELMERIA.MSWord wrapper, starting with a
            // header row.
            WELMERIA.MSWord.Table table = new WELMERIA.MSWord.Table("9500", 10);

            WELMERIA.MSWord.TableRow tableRow = new WELMERIA.MSWord.TableRow();
            WELMERIA.MSWord.TableCell tableCell;

            WELMERIA.MSWord.Paragraph para = new WELMERIA.MSWord.Paragraph();
            WELMERIA.MSWord.TableCellProperties tcp = new WELMERIA.MSWord.TableCellProperties();
            // One properties object, bold at size 24 with a grey fill, is shared by the header
            // cells, and its Width is changed between cells.
            tcp.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties { ParagraphFontProperties = new WELMERIA.MSWord.FontProperties { Bold = true, FontSize = "24" } };
            tcp.FillColor = "#a6a6a6";
            tableCell = new WELMERIA.MSWord.TableCell("Lote", tcp);
            tableRow.Append(tableCell);

            tableCell = new WELMERIA.MSWord.TableCell("Local", tcp);
            tableRow.Append(tableCell);

            tableCell = new WELMERIA.MSWord.TableCell("Elemento", tcp);
            tableRow.Append(tableCell);
            // The description column is set to width "1000" and the Nº Foto column after it to
            // "0"; the first three header cells are created before any width is set.
            tcp.Width = "1000";
            tableCell = new WELMERIA.MSWord.TableCell("Descrição da Anomalia", tcp);
            tableRow.Append(tableCell);
            tcp.Width = "0";
            tableCell = new WELMERIA.MSWord.TableCell("Nº Foto", tcp);
            tableRow.Append(tableCell);

            table.Append(tableRow);
            foreach (LORLARIA.WordReport.DataSource.ResumoANCDataSource item in dataList)
            {
                tableRow = new WELMERIA.MSWord.TableRow();
                tableCell = new WELMERIA.MSWord.TableCell(item.ProjectObjectDescription, false);
                tableRow.Append(tableCell);
                tableCell = new WELMERIA.MSWord.TableCell(item.ZonaDescription, false);
                tableRow.Append(tableCell);
                tableCell = new WELMERIA.MSWord.TableCell(item.ElementDescription, false);
                tableRow.Append(tableCell);
                // Each data row gets a fresh properties object for its observation cell: width
                // "1000" and not bold.
                tcp = new WELMERIA.MSWord.TableCellProperties();
                tcp.Width = "1000";
                tcp.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties { ParagraphFontProperties = new WELMERIA.MSWord.FontProperties { Bold = false } };
                tableCell = new WELMERIA.MSWord.TableCell(item.ServiceExecutionObservation, tcp);
                tableRow.Append(tableCell);
                // Counts comma-separated entries: null gives 0 and "a.jpg,b.jpg" gives 2, while an
                // empty string gives 1, because Split returns one empty element.
                int iamgescount = (item.Images == null ? 0 : item.Images.Split(',').Count());
                tableCell = new WELMERIA.MSWord.TableCell(iamgescount.ToString(), false);
                tableRow.Append(tableCell);
                table.Append(tableRow);
            }
            // The finished table goes into a wrapper paragraph, which is placed just before the
            // anchor, after content already inserted there.
            para.AppendWithoutRun(table);
            xmlElement.InsertBeforeSelf(para);
        }
        #endregion

        /// <summary>
        /// To split name without extension and return as long
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        private long SplitImageName(string imageName)
        {
            // Uses the same underscore-and-dot rule as the photo caption, so the sort key and the
            // displayed number come from the same part of the name.
            string photoname = imageName.Substring(imageName.LastIndexOf('_') + 1).Split('.')[0];
            // Splitting on every non-digit and joining the pieces keeps only the digits, e.g.
            // "IMG0007" becomes "0007".
            photoname = String.Join(null, Regex.Split(photoname, "[^\\d]"));
            // "0007" parses to 7; a name with no digits leaves an empty string and throws
            // FormatException, and more than 19 digits throws OverflowException.
            return Convert.ToInt64(photoname);
        }

        #region Generate Image Part

        private void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref long imageWidthEMU, ref long imageHeightEMU)
        {
            byte[] imageData;
            System.Drawing.Bitmap bmp;
            // English Metric Units per inch, used to turn pixel size and DPI into drawing size,
            // e.g. 1200 px at 96 dpi is 12.5 in, or 11430000 EMU.
            long Emu_Inch = 914400;
            using (FileStream imageFileStream = System.IO.File.OpenRead(imageFilePath))
            {
                imageData = new byte[imageFileStream.Length];
                imageFileStream.Read(imageData, 0, imageData.Length);
                // Rewinds the stream, because reading the bytes left it at the end and Bitmap must
                // read from the start to get the dimensions.
                imageFileStream.Position = 0;
                bmp = new System.Drawing.Bitmap(imageFileStream);

                //get the image dimensions in English metric units (EMUs)
                imageWidthEMU = (long)((bmp.Width / bmp.HorizontalResolution) * Emu_Inch);
                imageHeightEMU = (long)((bmp.Height / bmp.VerticalResolution) * Emu_Inch);

            }

            // Writes the original file bytes unchanged into the image part; only the measurements
            // come from the Bitmap.
            using (BinaryWriter writer = new BinaryWriter(part.GetStream()))
            {
                writer.Write(imageData);
                writer.Flush();
            }
        }

        #endregion Generate Image Part

        #region Photo image region
        /// <summary>
        /// Returns a paragraph whose run holds a one-column caption table for one photo; the caller
        /// only uses the table.
        /// </summary>
        private Paragraph GetPhotoImage(string pImageid, string pImgDesc, string pZona, string pElement, string pParamentr, string pPhotoname, string pPhotoComment)
        {
            try
            {
                var paragraph = new Paragraph();
                var run1 = new Run();

                // The picture is drawn as a fixed square of 2313000 EMU, about 2.53 inches,
                // whatever the source image's size.
                Int64 imageWidthEMU = 2313000;
                Int64 imageHeightEMU = 2313000;
                
                // Width 4000 dxa is 4000 twentieths of a point, about 2.78 inches. Outer borders
                // are single and inside borders inset, all of size 4 (eighths of a point).
                Table table1 = new Table();
                table1.Append(
                new TableProperties(

                new TableWidth() { Width = "4000", Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                      new TopBorder
                      {
                          Val =
                            new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 4,
                          Space = 0,
                          Color = "000000"
                      },
                      new LeftBorder
                      {
                          Val =
                              new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 4,
                          Space = 0,
                          Color = "000000"
                      },
                      new BottomBorder
                      {
                          Val =
                            new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 4,
                          Space = 0,
                          Color = "000000"
                      },
                      new RightBorder
                      {
                          Val =
                              new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 4,
                          Space = 0,
                          Color = "000000"
                      },
                      new InsideHorizontalBorder
                      {
                          Val =
                              new EnumValue<BorderValues>(
                              BorderValues.Inset),
                          Size = 4,
                          Space = 0,
                          Color = "000000"
                      },
                      new InsideVerticalBorder
                      {
                          Val =
                              new EnumValue<BorderValues>(
                              BorderValues.Inset),
                          Size = 4,
                          Space = 0,
                          Color = "000000"
                      })));
                table1.Append(new TableGrid());

                //row1
                TableRow row1 = new TableRow(new TableCell(GenerateMainDocumentPart(pImageid, pImgDesc, imageWidthEMU, imageHeightEMU)));
                
                // The caption rows all use GetText, so they share Arial Narrow at 12 pt.
                TableRow rowZona = new TableRow(new TableCell(GetText("Zona : " + pZona)));

                //row Element
                TableRow rowElement = new TableRow(new TableCell(GetText("Elemento : " + pElement)));

                //row Paramentr
                TableRow rowParamenter = new TableRow(new TableCell(GetText("Parâmetros : " + pParamentr)));

                //row Photoname
                TableRow rowPhotoname = new TableRow(new TableCell(GetText("Nº Foto : " + pPhotoname)));
                TableRow row2Comment = new TableRow(new TableCell(GetText("Comentários : " + pPhotoComment)));

                // Row heights are in twentieths of a point: 1050 is 52.5 pt for the image row, 465
                // is 23.25 pt for parameters and 200 is 10 pt for comments.
                row1.Append(
                    new TableRowProperties(
                        new TableRowHeight()
                        {
                            Val = 1050
                        }));

                rowParamenter.Append(
                    new TableRowProperties(
                        new TableRowHeight()
                        {
                            Val = (UInt32Value)(465)
                        }));

                row2Comment.Append(
                    new TableRowProperties(
                        new TableRowHeight()
                        {
                            Val = (UInt32Value)(200)
                        }));
                // The image row is built first but added fifth, so the final order is Zona,
                // Elemento, Parâmetros, Nº Foto, the picture, then Comentários.
                table1.Append(rowZona);
                table1.Append(rowElement);
                table1.Append(rowParamenter);
                table1.Append(rowPhotoname);
                table1.Append(row1);
                table1.Append(row2Comment);

                // The whole caption table is appended inside a run and returned as a paragraph;
                // the caller moves the table itself into one grid cell.
                run1.Append(table1);

                paragraph.Append(run1);

                Paragraph para = paragraph;
                return para;
            }
            catch (Exception ex) { throw ex; }
        }

        private Paragraph GenerateMainDocumentPart(string pImgId, string pDesc, Int64 cxHeight, Int64 cyWidth)
        {
            // cxHeight is used as the horizontal extent Cx and cyWidth as the vertical Cy, in both
            // the inline extent and the shape transform. Stretch with FillRectangle scales the
            // embedded image to fill that box.
            var element =
                 new Paragraph(
                     new Run(
                         new RunProperties(new NoProof()),
                         new Drawing(
                             new DW.Inline(
                                 new DW.Extent() { Cx = cxHeight, Cy = cyWidth },
                                   new DW.EffectExtent()
                                   {
                                       LeftEdge = 19050L,
                                       TopEdge = 0L,
                                       RightEdge = 0L,
                                       BottomEdge = 0L
                                   },
                                   new DW.DocProperties()
                                   {
                                       Id = (UInt32Value)1U,
                                       Name = "Picture 0",
                                       Description = pDesc
                                   },
                                   new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                                   new A.Graphic(
                                       new A.GraphicData(
                                           new PIC.Picture(
                                               new PIC.NonVisualPictureProperties(
                                                   new PIC.NonVisualDrawingProperties()
                                                   {
                                                       Id = (UInt32Value)0U,
                                                       Name = pDesc
                                                   },
                                                   new PIC.NonVisualPictureDrawingProperties()),
                                               new PIC.BlipFill(
                                                   new A.Blip()
                                                   {
                                                       Embed = pImgId,
                                                       CompressionState =
                                                 A.BlipCompressionValues.Print
                                                   },
                                                   new A.Stretch(
                                                       new A.FillRectangle())),
                                               new PIC.ShapeProperties(
                                                   new A.Transform2D(
                                                       new A.Offset() { X = 0L, Y = 0L },
                                                       new A.Extents() { Cx = cxHeight, Cy = cyWidth }),
                                                   new A.PresetGeometry(
                                                       new A.AdjustValueList()
                                                   )
                                                   { Preset = A.ShapeTypeValues.Rectangle }))
                                       )
                                       { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                               )
                               {
                                   // Zero distances leave no wrap spacing around the inline
                                   // picture inside its cell.
                                   DistanceFromTop = (UInt32Value)0U,
                                   DistanceFromBottom = (UInt32Value)0U,
                                   DistanceFromLeft = (UInt32Value)0U,
                                   DistanceFromRight = (UInt32Value)0U
                               })));
            return element;

        }
        #endregion Photo image region
    }
}
