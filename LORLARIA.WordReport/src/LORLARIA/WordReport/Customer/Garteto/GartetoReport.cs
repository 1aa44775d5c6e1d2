/*
 * Fills an existing Word document in place with report content from a GartetoDataSource, then
 * saves it. GenerateReport drives the run in three steps. First it loads styles and uses
 * GenerateTable to place one table per non-empty DataTable before the CONTEUDOPRINCIPAL bookmark.
 * Next it uses GartetoImagePrinting to place grids of images, one group per category, before the
 * PHOTOS bookmark. Last it replaces text placeholders that contain [#IMG_ with pictures.
 * GartetoImagePrinting calls DrawText to stamp each image's text onto the picture file on disk
 * before embedding it. Both image steps read files from the Images\Execution folder under the
 * DocumentFileLocation app setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.Utilities;
using OpenXmlPowerTools;

namespace LORLARIA.WordReport.Customer.Garteto
{
    /// <summary>
    /// Holds only the two inputs of a run, so both properties must be set before GenerateReport;
    /// nothing else is kept between calls.
    /// </summary>
    public class GartetoReport
    {
        /// <summary>
        /// Supplies the DataSet of tables, the per-table TestResult lookup, the category image
        /// lists and the answers whose bookmarks name image placeholders.
        /// </summary>
        public GartetoDataSource ReportDatasource { get; set; }
        /// <summary>
        /// Path of the Word file that GenerateReport opens for editing and saves back to the same
        /// file.
        /// </summary>
        public string ReportFile { get; set; }
        /// <summary>
        /// Opens ReportFile for editing and runs its three fill steps in a fixed order: tables,
        /// category photos, then placeholder images. The photo step matches placeholders against
        /// the document body, so tables and image grids already inserted are searched too. Any
        /// exception thrown before the Save call leaves the using block without saving.
        /// </summary>
        public void GenerateReport()
        {
            using (WordprocessingDocument oDocument = WordprocessingDocument.Open(ReportFile, true))
            {
                MainDocumentPart mainPart = oDocument.MainDocumentPart;
                Document doc = mainPart.Document;
                // Styles are loaded from the template first, because the generated tables refer to
                // style names such as GartetoTable.
                WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(mainPart.StyleDefinitionsPart);
                // GetBookmarkPlace yields an element at the bookmark, or null. When the bookmark
                // is absent, no data tables are written and the run goes on to the photos.
                var oTablePlace = Utilities.GetBookmarkPlace(oDocument, "CONTEUDOPRINCIPAL");
                if (oTablePlace != null)
                {
                    // New content is inserted next to the bookmark element's parent rather than
                    // the element itself, so tables land at block level beside the paragraph that
                    // holds the bookmark.
                    var tableparent = oTablePlace.Parent;
                    var beforePagaraph = new Paragraph();
                    // Tables are written in the DataSet's order. Each gets its own preceding empty
                    // paragraph, which keeps consecutive tables from touching.
                    for (int j = 0; j < ReportDatasource.ReportDatasource.Tables.Count; j++)
                    {
                        // Tables with no rows are skipped entirely, so they produce neither a
                        // heading row nor a spacer paragraph.
                        if (ReportDatasource.ReportDatasource.Tables[j].Rows.Count > 0)
                        {
                            Table oTable1 = new Table(new TableProperties(new TableWidth() { Width = "9000" }));
                            WordReportRework _wr = new WordReportRework();
                            string testRes = string.Empty;
                            // The result text shown in the table's header row is looked up in
                            // TestResult by the DataTable's name, so every non-empty table name
                            // needs an entry there.
                            testRes = ReportDatasource.TestResult[ReportDatasource.ReportDatasource.Tables[j].TableName].ToString();
                            oTable1 = GenerateTable(ReportDatasource.ReportDatasource.Tables[j], testRes);
                            beforePagaraph = new Paragraph();
                            // Order trace for two tables A and B: the spacer goes directly before
                            // the anchor, then the table goes directly after the spacer. This
                            // gives spacerA, A, anchor, and then spacerA, A, spacerB, B, anchor,
                            // keeping the source order.
                            tableparent.InsertBeforeSelf(beforePagaraph);
                            beforePagaraph.InsertAfterSelf(oTable1);
                        }
                    }
                }
                //=======================images print==========================
                oTablePlace = Utilities.GetBookmarkPlace(oDocument, "PHOTOS");
                // Without a PHOTOS bookmark, all category images are skipped, but placeholder
                // images are still processed below.
                if (oTablePlace != null)
                {
                    // Categories are emitted in nested source order. Each call inserts before the
                    // same anchor, so later categories appear below earlier ones.
                    foreach (RepeatQuestions rq in ReportDatasource.ReportImages)
                    {
                        foreach (Categories cat in rq.Categories)
                        {
                            // Empty categories must be filtered here, because GartetoImagePrinting
                            // divides by the image count and would fail with zero images.
                            if (cat.images.Count > 0)
                            {
                                GartetoImagePrinting(oDocument, oTablePlace, cat.images, cat.Descripton);
                            }
                        }
                    }
                }
                ///=========================Image Print============================///
                var imagePath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
                // Flattens the Answers of every inspection item and keeps only answers whose
                // BookMark contains [#IMG_; answers with a null BookMark are dropped before
                // Contains is called.
                var answers = ReportDatasource.ReportInspectionDatasource.SelectMany(parent1 => parent1.Answers, (parent1, child) => new { parent1, child }).Where(a => a.child.BookMark != null && a.child.BookMark.Contains("[#IMG_")).Select(a => a.child).ToList();
                var imgW = (long)0;
                var imgH = (long)0;
                WELMERIA.MSWord.Image oImage = new WELMERIA.MSWord.Image();
                foreach (var answer in answers)
                {
                    var imgW_f = (long)0;
                    var imgH_f = (long)0;
                    // A placeholder matches only when one whole Text element equals the bookmark
                    // ignoring case. Placeholder text split across several runs, or with other
                    // text beside it, is not found.
                    var texts = oDocument.MainDocumentPart.Document.Body.Descendants<Text>().ToList().Where(bm => bm.Text.ToString().ToUpper() == answer.BookMark.ToUpper()).ToList();
                    // A missing placeholder is only logged, and the answer is skipped.
                    if (texts.Count == 0)
                    {
                        Logger.TraceLog("Placeholder text not found", "");
                    }
                    else
                    {
                        foreach (var text in texts)
                        {
                            if (text == null)
                            {
                                Logger.TraceLog("placeholder not found", "");
                            }
                            else if (!(text.Parent is Run))
                            {
                                // A Drawing has to go inside a Run here, so a placeholder whose
                                // Text has any other parent is logged and left in the document.
                                Logger.TraceLog("invalied operation(run not found)", "");
                            }
                            else
                            {
                                // Every image of the answer goes into the same run, in dictionary
                                // order, each one before the placeholder text.
                                foreach (var _val in answer.Images)
                                {
                                    // Each image gets a new JPEG image part and relationship id,
                                    // which the Drawing built below refers to.
                                    ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                                    string rId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                                    // The dictionary key is the file name under the execution
                                    // image folder.
                                    var sPath = imagePath + _val.Key;
                                    if (!File.Exists(sPath))
                                    { Logger.TraceLog("image not exist" + answer.BookMark, ""); }
                                    else
                                    {
                                        WELMERIA.MSWord.Image oImageAsnwer = new WELMERIA.MSWord.Image();
                                        Bitmap oBitmap = (Bitmap)System.Drawing.Image.FromFile(sPath);
                                        imgW_f = 100;
                                        imgH_f = 100;
                                        // These bounds are reset for every image, because the
                                        // lines below overwrite imgW and imgH with the scaled
                                        // size.
                                        imgW = 6400800;
                                        imgH = 108039100;
                                        double ratio = (double)imgW / (double)oBitmap.Width;
                                        double ratio1 = (double)imgH / (double)oBitmap.Height;
                                        // The smaller of the two ratios fits the picture inside
                                        // both bounds and keeps its aspect ratio. For a 3200 x
                                        // 2400 bitmap, the ratios are 2000.25 and about 45016, so
                                        // 2000.25 wins, giving 6400800 x 4800600.
                                        double ratioToUse = Math.Min(ratio, ratio1);
                                        imgW = (int)(oBitmap.Width * ratioToUse);
                                        imgH = (int)(oBitmap.Height * ratioToUse);
                                        // imgW_f and imgH_f are passed by reference to
                                        // DrawingElement, which may change them. They are reset to
                                        // 100 for each image.
                                        Drawing _drawing = oImageAsnwer.DrawingElement(imagePart, rId, sPath, _val.Key, imgW, imgH, true, ref imgW_f, ref imgH_f);
                                        // Inserting before the placeholder text keeps several
                                        // images in their dictionary order inside the run.
                                        text.Parent.InsertBefore(_drawing, text);
                                    }
                                }
                                // The placeholder is removed once all its images are handled, even
                                // when none of the files existed.
                                text.Remove();
                            }
                        }
                    }
                }
                // Saves the edited XML part before the package is closed; the using block then
                // disposes the package.
                doc.Save();
                oDocument.Close();
            }
        }
        /// <summary>
        /// Builds an eight-column grid table with a fixed layout and the GartetoTable style. It has
        /// a shaded header row holding the result text and an Evaluation label, a shaded row of
        /// column names, and then one row per DataRow. Formatting of each data row depends on the
        /// value in the row's first column.
        /// </summary>
        private Table GenerateTable(DataTable dataTable, string testResult)
        {
            var table = new Table();
            var tableProperties1 = new TableProperties();
            // The GartetoTable style has to exist in the document's styles; GenerateReport loads
            // them from the template before calling this method.
            var tableStyle1 = new TableStyle() { Val = "GartetoTable" };
            var tableWidth1 = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            var tableLayout = new TableLayout
            {
                Type = TableLayoutValues.Fixed
            };
            var tableLook1 = new TableLook() { Val = "04A0" };
            tableProperties1.Append(tableStyle1);
            tableProperties1.Append(tableWidth1);
            tableProperties1.Append(tableLayout);
            tableProperties1.Append(tableLook1);
            // Table Grid
            var tableGrid1 = new TableGrid();
            // The eight grid widths add up to 10278. The header row below covers them with spans
            // of 3, 3, 1 and 1, which also come to eight columns.
            var gridColumn1 = new GridColumn() { Width = "558" };
            var gridColumn2 = new GridColumn() { Width = "3490" };
            var gridColumn3 = new GridColumn() { Width = "810" };
            var gridColumn4 = new GridColumn() { Width = "990" };
            var gridColumn5 = new GridColumn() { Width = "990" };
            var gridColumn6 = new GridColumn() { Width = "810" };
            var gridColumn7 = new GridColumn() { Width = "810" };
            var gridColumn8 = new GridColumn() { Width = "1820" };

            tableGrid1.Append(gridColumn1);
            tableGrid1.Append(gridColumn2);
            tableGrid1.Append(gridColumn3);
            tableGrid1.Append(gridColumn4);
            tableGrid1.Append(gridColumn5);
            tableGrid1.Append(gridColumn6);
            tableGrid1.Append(gridColumn7);
            tableGrid1.Append(gridColumn8);

            // First header row: a combined cell with the test result, a combined Evaluation cell,
            // and two cells that start vertical merges.
            TableRow tableRow11 = new TableRow() { RsidTableRowAddition = "00FE1E08", RsidTableRowProperties = "00EF700D" };

            TableRowProperties tableRowProperties2 = new TableRowProperties();
            TableRowHeight tableRowHeight1 = new TableRowHeight() { Val = (UInt32Value)374U };

            tableRowProperties2.Append(tableRowHeight1);

            TableCell tableCell10 = new TableCell();

            TableCellProperties tableCellProperties10 = new TableCellProperties();
            TableCellWidth tableCellWidth10 = new TableCellWidth() { Width = "4158", Type = TableWidthUnitValues.Dxa };
            // Spanning three grid columns makes this cell cover the first, second and third grid
            // columns.
            GridSpan gridSpan2 = new GridSpan() { Val = 3 };
            Shading shading11 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "D9D9D9", ThemeFill = ThemeColorValues.Background1, ThemeFillShade = "D9" };
            TableCellVerticalAlignment tableCellVerticalAlignment10 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

            tableCellProperties10.Append(tableCellWidth10);
            tableCellProperties10.Append(gridSpan2);
            tableCellProperties10.Append(shading11);
            tableCellProperties10.Append(tableCellVerticalAlignment10);

            Paragraph paragraph15 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties13 = new ParagraphProperties();
            Justification justification14 = new Justification() { Val = JustificationValues.Left };

            paragraphProperties13.Append(justification14);

            Run run15 = new Run();
            Text text12 = new Text();
            // An empty result still prints the TEST RESULTS label, followed by nothing.
            text12.Text = "TEST RESULTS : " + testResult;

            run15.Append(text12);

            paragraph15.Append(paragraphProperties13);
            paragraph15.Append(run15);

            tableCell10.Append(tableCellProperties10);
            tableCell10.Append(paragraph15);

            TableCell tableCell11 = new TableCell();

            TableCellProperties tableCellProperties11 = new TableCellProperties();
            TableCellWidth tableCellWidth11 = new TableCellWidth() { Width = "2790", Type = TableWidthUnitValues.Dxa };
            // Covers grid columns four to six, after the three taken by the result cell.
            GridSpan gridSpan3 = new GridSpan() { Val = 3 };
            Shading shading12 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "D9D9D9", ThemeFill = ThemeColorValues.Background1, ThemeFillShade = "D9" };
            TableCellVerticalAlignment tableCellVerticalAlignment11 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

            tableCellProperties11.Append(tableCellWidth11);
            tableCellProperties11.Append(gridSpan3);
            tableCellProperties11.Append(shading12);
            tableCellProperties11.Append(tableCellVerticalAlignment11);

            Paragraph paragraph16 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties14 = new ParagraphProperties();
            Justification justification15 = new Justification() { Val = JustificationValues.Center };

            paragraphProperties14.Append(justification15);

            Run run16 = new Run();

            Text text13 = new Text();
            text13.Text = "Evaluation";

            run16.Append(text13);

            paragraph16.Append(paragraphProperties14);
            paragraph16.Append(run16);

            tableCell11.Append(tableCellProperties11);
            tableCell11.Append(paragraph16);

            TableCell tableCell12 = new TableCell();

            TableCellProperties tableCellProperties12 = new TableCellProperties();
            TableCellWidth tableCellWidth12 = new TableCellWidth() { Width = "810", Type = TableWidthUnitValues.Dxa };
            // Restart marks this cell as the top of a vertical merge. The cell holds three empty
            // centred paragraphs, which give it height.
            VerticalMerge verticalMerge1 = new VerticalMerge() { Val = MergedCellValues.Restart };
            Shading shading13 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "D9D9D9", ThemeFill = ThemeColorValues.Background1, ThemeFillShade = "D9" };

            tableCellProperties12.Append(tableCellWidth12);
            tableCellProperties12.Append(verticalMerge1);
            tableCellProperties12.Append(shading13);

            Paragraph paragraph17 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties15 = new ParagraphProperties();
            Justification justification16 = new Justification() { Val = JustificationValues.Center };

            ParagraphMarkRunProperties paragraphMarkRunProperties10 = new ParagraphMarkRunProperties();
            FontSize fontSize2 = new FontSize() { Val = "20" };
            FontSizeComplexScript fontSizeComplexScript2 = new FontSizeComplexScript() { Val = "20" };

            paragraphMarkRunProperties10.Append(fontSize2);
            paragraphMarkRunProperties10.Append(fontSizeComplexScript2);

            paragraphProperties15.Append(justification16);
            paragraphProperties15.Append(paragraphMarkRunProperties10);

            paragraph17.Append(paragraphProperties15);

            Paragraph paragraph18 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties16 = new ParagraphProperties();
            Justification justification17 = new Justification() { Val = JustificationValues.Center };

            ParagraphMarkRunProperties paragraphMarkRunProperties11 = new ParagraphMarkRunProperties();
            FontSize fontSize3 = new FontSize() { Val = "20" };
            FontSizeComplexScript fontSizeComplexScript3 = new FontSizeComplexScript() { Val = "20" };

            paragraphMarkRunProperties11.Append(fontSize3);
            paragraphMarkRunProperties11.Append(fontSizeComplexScript3);

            paragraphProperties16.Append(justification17);
            paragraphProperties16.Append(paragraphMarkRunProperties11);

            paragraph18.Append(paragraphProperties16);

            Paragraph paragraph19 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties17 = new ParagraphProperties();
            Justification justification18 = new Justification() { Val = JustificationValues.Center };

            paragraphProperties17.Append(justification18);

            Run run17 = new Run();

            paragraph19.Append(paragraphProperties17);
            paragraph19.Append(run17);

            tableCell12.Append(tableCellProperties12);
            tableCell12.Append(paragraph17);
            tableCell12.Append(paragraph18);
            tableCell12.Append(paragraph19);

            TableCell tableCell13 = new TableCell();

            TableCellProperties tableCellProperties13 = new TableCellProperties();
            TableCellWidth tableCellWidth13 = new TableCellWidth() { Width = "1818", Type = TableWidthUnitValues.Dxa };
            // Same merge start and empty paragraphs as the previous cell, for the last grid
            // column.
            VerticalMerge verticalMerge2 = new VerticalMerge() { Val = MergedCellValues.Restart };
            Shading shading14 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "D9D9D9", ThemeFill = ThemeColorValues.Background1, ThemeFillShade = "D9" };

            tableCellProperties13.Append(tableCellWidth13);
            tableCellProperties13.Append(verticalMerge2);
            tableCellProperties13.Append(shading14);

            Paragraph paragraph20 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties18 = new ParagraphProperties();
            Justification justification19 = new Justification() { Val = JustificationValues.Center };

            ParagraphMarkRunProperties paragraphMarkRunProperties12 = new ParagraphMarkRunProperties();
            FontSize fontSize5 = new FontSize() { Val = "20" };
            FontSizeComplexScript fontSizeComplexScript5 = new FontSizeComplexScript() { Val = "20" };

            paragraphMarkRunProperties12.Append(fontSize5);
            paragraphMarkRunProperties12.Append(fontSizeComplexScript5);

            paragraphProperties18.Append(justification19);
            paragraphProperties18.Append(paragraphMarkRunProperties12);

            paragraph20.Append(paragraphProperties18);

            Paragraph paragraph21 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties19 = new ParagraphProperties();
            Justification justification20 = new Justification() { Val = JustificationValues.Center };

            ParagraphMarkRunProperties paragraphMarkRunProperties13 = new ParagraphMarkRunProperties();
            FontSize fontSize6 = new FontSize() { Val = "20" };
            FontSizeComplexScript fontSizeComplexScript6 = new FontSizeComplexScript() { Val = "20" };

            paragraphMarkRunProperties13.Append(fontSize6);
            paragraphMarkRunProperties13.Append(fontSizeComplexScript6);

            paragraphProperties19.Append(justification20);
            paragraphProperties19.Append(paragraphMarkRunProperties13);

            paragraph21.Append(paragraphProperties19);

            Paragraph paragraph22 = new Paragraph() { RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };

            ParagraphProperties paragraphProperties20 = new ParagraphProperties();
            Justification justification21 = new Justification() { Val = JustificationValues.Center };

            paragraphProperties20.Append(justification21);

            Run run18 = new Run();

            paragraph22.Append(paragraphProperties20);
            paragraph22.Append(run18);

            tableCell13.Append(tableCellProperties13);
            tableCell13.Append(paragraph20);
            tableCell13.Append(paragraph21);
            tableCell13.Append(paragraph22);

            tableRow11.Append(tableRowProperties2);
            tableRow11.Append(tableCell10);
            tableRow11.Append(tableCell11);
            tableRow11.Append(tableCell12);
            tableRow11.Append(tableCell13);

            // Second row: one shaded, centred cell per DataColumn showing the column name.
            TableRow tableRow1 = new TableRow() { RsidTableRowAddition = "00EF700D", RsidTableRowProperties = "00EF700D" };
            TableCellProperties tableCells;
            Shading shadings;
            TableCellVerticalAlignment justifications;
            ParagraphMarkRunProperties paragraphMarkRunProperties;
            FontSize fontSizes;
            FontSizeComplexScript fontSizeComplexScript;
            RunProperties runProperties7;
            Text text11;
            TableRowProperties tableRowProperties1;
            TableJustification tableJustification1;
            TableRow tableRow2;

            // Table properties, then the grid, then the rows: this is the child order
            // WordprocessingML expects inside a table.
            table.Append(tableProperties1);
            table.Append(tableGrid1);
            table.Append(tableRow11);

            Bold oBold = new Bold();
            // Every column-name cell is given the same width of 558, whatever the column. The cell
            // count follows the DataTable's column count, not the eight grid columns.
            foreach (DataColumn dc in dataTable.Columns)
            {
                tableCell10 = new TableCell();
                tableCellWidth10 = new TableCellWidth() { Width = "558", Type = TableWidthUnitValues.Dxa };
                paragraph15 = new Paragraph() { RsidParagraphMarkRevision = "00EF700D", RsidParagraphAddition = "00FE1E08", RsidParagraphProperties = "00FE1E08", RsidRunAdditionDefault = "00FE1E08" };
                paragraphProperties13 = new ParagraphProperties();
                justification14 = new Justification() { Val = JustificationValues.Center };
                tableCells = new TableCellProperties();
                shadings = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "D9D9D9", ThemeFill = ThemeColorValues.Background1, ThemeFillShade = "D9" };
                justifications = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tableCells.Append(tableCellWidth10);
                tableCells.Append(shadings);
                tableCells.Append(justifications);
                paragraphMarkRunProperties = new ParagraphMarkRunProperties();
                fontSizes = new FontSize() { Val = "20" };
                fontSizeComplexScript = new FontSizeComplexScript() { Val = "20" };
                paragraphMarkRunProperties.Append(fontSizes);
                paragraphMarkRunProperties.Append(fontSizeComplexScript);
                paragraphProperties13.Append(justification14);
                paragraphProperties13.Append(paragraphMarkRunProperties);
                run15 = new Run() { RsidRunProperties = "00EF700D" };
                runProperties7 = new RunProperties();
                fontSize2 = new FontSize() { Val = "20" };
                fontSizeComplexScript2 = new FontSizeComplexScript() { Val = "20" };
                runProperties7.Append(fontSize2);
                runProperties7.Append(fontSizeComplexScript2);
                text11 = new Text();
                text11.Text = dc.ColumnName.ToString();
                run15.Append(runProperties7);
                run15.Append(text11);
                paragraph15.Append(paragraphProperties13);
                paragraph15.Append(run15);
                tableCell10.Append(tableCells);
                tableCell10.Append(paragraph15);
                tableRow1.Append(tableCell10);
            }
            table.Append(tableRow1);
            // One table row per DataRow, with one cell per column in the DataTable's column order.
            foreach (DataRow dr in dataTable.Rows)
            {
                tableRowProperties1 = new TableRowProperties();
                tableJustification1 = new TableJustification() { Val = TableRowAlignmentValues.Left };
                tableRow2 = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                tableRowProperties1 = new TableRowProperties();
                tableRowProperties1.Append(tableJustification1);
                foreach (DataColumn dc in dataTable.Columns)
                {
                    paragraph15 = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                    paragraphProperties13 = new ParagraphProperties();
                    // Alignment depends on the row's first value, not the cell's own value. A row
                    // whose first value is empty is centred in every cell; any other row is left
                    // aligned.
                    if (dr[0].ToString() == "")
                    {
                        justification14 = new Justification() { Val = JustificationValues.Center };
                    }
                    else
                    {
                        justification14 = new Justification() { Val = JustificationValues.Left };
                    }
                    tableCell10 = new TableCell();
                    tableCells = new TableCellProperties();
                    // Data cells carry no width of their own and use automatic, unshaded fill,
                    // unlike the grey cells of both header rows.
                    shadings = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
                    justifications = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                    fontSizes = new FontSize() { Val = "20" };
                    fontSizeComplexScript = new FontSizeComplexScript() { Val = "20" };
                    paragraphMarkRunProperties = new ParagraphMarkRunProperties();
                    paragraphMarkRunProperties.Append(fontSizes);
                    paragraphMarkRunProperties.Append(fontSizeComplexScript);
                    tableCells.Append(shadings);
                    tableCells.Append(justifications);
                    paragraphProperties13.Append(justification14);
                    paragraphProperties13.Append(paragraphMarkRunProperties);
                    runProperties7 = new RunProperties();
                    fontSize2 = new FontSize() { Val = "20" };
                    fontSizeComplexScript2 = new FontSizeComplexScript() { Val = "20" };
                    runProperties7.Append(fontSize2);
                    runProperties7.Append(fontSizeComplexScript2);
                    // A row whose first value is exactly # is bold in every cell, and it stays
                    // left aligned because # is not empty.
                    if (dr[0].ToString() == "#")
                    {
                        oBold = new Bold();
                        runProperties7.Append(oBold);
                    }
                    run15 = new Run();
                    text11 = new Text();
                    // A null database value prints as an empty string, because DBNull gives an
                    // empty string from ToString.
                    text11.Text = dr[dc].ToString();
                    run15.Append(runProperties7);
                    run15.Append(text11);
                    paragraph15.Append(paragraphProperties13);
                    paragraph15.Append(run15);
                    tableCell10.Append(tableCells);
                    tableCell10.Append(paragraph15);
                    tableRow2.Append(tableCell10);
                }
                // Row properties are prepended after the cells are added, so they come before the
                // cells as WordprocessingML requires.
                tableRow2.PrependChild(tableRowProperties1);
                table.Append(tableRow2);
            }
            return table;
        }
        /// <summary>
        /// Inserts one category's images before the anchor's parent as a series of borderless
        /// tables, each wrapped in its own paragraph. The first table holds a bold caption row with
        /// the category name. Images go two per row, or one per row when the category has a single
        /// image. Each image file is first stamped by DrawText with its dictionary value, and the
        /// stamped file replaces the original on disk. Callers must pass at least one image.
        /// </summary>
        internal void GartetoImagePrinting(WordprocessingDocument oDocument, OpenXmlElement xElement, Dictionary<string, string> images, string category)
        {
            // At most two images per row. This value is lowered below to the image count when
            // fewer images are given.
            int ColumnInTable = 2;
            // A4Width is passed to every WELMERIA table constructor in this method, so all image
            // tables share the same width.
            var A4Width = "10000";
            string ImageName = string.Empty;
            int eImagefilecounter = 0;
            int RowInTable = 0;
            // Records whether at least one table has been inserted. The final step uses it so the
            // caption is still written when no image could be placed.
            bool captionFlushed = false;
            long cm165 = 0;
            long cm219 = 0;
            WELMERIA.MSWord.Paragraph categoryPara = new WELMERIA.MSWord.Paragraph();
            categoryPara.Append(new ParagraphProperties(new SpacingBetweenLines { Before = "0", After = "0" }));
            // The GartetoImageTable style plus explicit none borders on every side and inside edge
            // keep the grid borderless.
            WELMERIA.MSWord.Table oTable = new WELMERIA.MSWord.Table(A4Width, (UInt32Value)0U);
            oTable.Append(new TableProperties(
new TableStyle() { Val = "GartetoImageTable" },
new TableBorders(
     new TopBorder
     {
         Val =new EnumValue<BorderValues>(BorderValues.None),
         Size = (UInt32Value)0U
     },
     new LeftBorder
     {
         Val = new EnumValue<BorderValues>(BorderValues.None),
         Size = (UInt32Value)0U
     },
     new BottomBorder
     {
         Val = new EnumValue<BorderValues>(BorderValues.None),
         Size = (UInt32Value)0U
     },
     new RightBorder
     {
         Val = new EnumValue<BorderValues>(BorderValues.None),
         Size = (UInt32Value)0U
     },
                new InsideHorizontalBorder
                {
                    Val = new EnumValue<BorderValues>(BorderValues.None),
                    Size = (UInt32Value)0U
                },
                new InsideVerticalBorder
                {
                    Val = new EnumValue<BorderValues>(BorderValues.None),
                    Size = (UInt32Value)0U
                })));
            // Caption row: a single cell with the category name in bold, with no spacing above or
            // below.
            TableRow rows = new TableRow(new TableRowProperties(new TableRowHeight() { Val = (UInt32Value)5U }));
            TableCell cell = new TableCell();
            Paragraph para1 = new Paragraph(new ParagraphProperties(new SpacingBetweenLines { Before = "0", After = "0" }));
            Text txtAlpa;
            Run run12 = new Run();
            txtAlpa = new Text(category);
            run12.AppendChild<RunProperties>(new RunProperties()).AppendChild<Bold>(new Bold { Val = OnOffValue.FromBoolean(true) });
            run12.Append(txtAlpa);
            para1.Append(run12);
            cell.Append(para1);
            rows.Append(cell);
            oTable.Append(rows);
            // A fresh row is started to collect the image cells of the first image row.
            rows = new TableRow(new TableRowProperties(new TableRowHeight() { Val = (UInt32Value)5U }));
            string imagePath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
            // With one image the column count becomes 1. With zero images it would become 0, and
            // the modulo below would throw DivideByZeroException.
            if (images.Count < ColumnInTable)
            {
                ColumnInTable = images.Count();
            }
            // reminingTableCount is the number of image rows, rounded up. For example, 5 images in
            // 2 columns give remainder 1 and 2 + 1 = 3 rows.
            int remainder = images.Count % ColumnInTable;
            int reminingTableCount = (images.Count / ColumnInTable);
            if (remainder > 0)
            {
                reminingTableCount = reminingTableCount + 1;
            }
            long cmW = 0;
            long cmH = 0;
            int eColumnInTable = ColumnInTable;
            foreach (var _val in images)
            {
                ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                string rId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                // The extension is taken from the last dot. A key with no dot, or with its only
                // dot at position 0, is treated as having .jpg appended, so a key of photo is read
                // as the file photo.jpg.
                eImagefilecounter = _val.Key.LastIndexOf(".");
                if (eImagefilecounter <= 0) { ImageName = ".jpg"; }
                else { ImageName = _val.Key.Remove(0, eImagefilecounter); }

                // Only extensions in the list from Utilities.GetExtension are processed. Other
                // images are skipped without a cell and without changing the row counters.
                if (Utilities.GetExtension().Contains(ImageName.ToLower().ToString()))
                {
                    string sPath = string.Empty;
                    string tPath = string.Empty;
                    // Builds the source path and a temporary copy path with _1 before the
                    // extension. For example, abc.png has a copy at abc_1.png, and abc with no
                    // extension uses abc.jpg and abc_1.jpg.
                    if (eImagefilecounter <= 0)
                    {
                        sPath = imagePath + _val.Key + ImageName;
                        tPath = imagePath + _val.Key + "_1" + ImageName;
                        if (File.Exists(sPath)) { File.Copy(sPath, tPath, true); }
                    }
                    else
                    {
                        sPath = imagePath + _val.Key;
                        string sExtension = Path.GetExtension(sPath);
                        string sFileName = Path.GetFileNameWithoutExtension(sPath);
                        tPath = imagePath + sFileName + "_1" + sExtension;
                        if (File.Exists(sPath)) { File.Copy(imagePath + sFileName + sExtension, tPath, true); }
                    }
                    // The stamp is drawn from the copy because Image.FromFile keeps its file
                    // locked until the bitmap is disposed. This lets the original be deleted and
                    // rewritten with the stamped image, after which the copy is removed.
                    if (File.Exists(sPath))
                    {
                        Bitmap oBitmap = DrawText(tPath, _val.Value);
                        File.Delete(sPath);
                        oBitmap.Save(sPath);
                        oBitmap.Dispose();
                        File.Delete(tPath);
                    }

                    // A missing source file gives no cell. The row counters still only advance for
                    // images that are really placed.
                    if (File.Exists(sPath))
                    {
                        Bitmap oBitmap = (Bitmap)Bitmap.FromFile(sPath);
                        // The bounding box depends on how many columns each row holds. Both values
                        // are reset for each image before the aspect-fit below overwrites them.
                        if (eColumnInTable == 5)
                        {
                            cmW = 1162715;
                            cmH = 1356500;
                        }
                        else if (eColumnInTable == 4)
                        {
                            cmW = 1493602;
                            cmH = 1742536;
                        }
                        else if (eColumnInTable == 3)
                        {
                            cmW = 1999531;
                            cmH = 2332784;
                        }
                        else if (eColumnInTable == 2 || eColumnInTable == 1)
                        {
                            cmW = 2666041;
                            cmH = 2677993;
                        }
                        cm165 = 100;
                        cm219 = 100;
                        double ratio = (double)cmW / (double)oBitmap.Width;
                        double ratio1 = (double)cmH / (double)oBitmap.Height;
                        // Aspect-fit example for 2 columns and a 4000 x 3000 bitmap. The ratios
                        // are 666.51 and 892.66, the smaller is used, and the size becomes 2666041
                        // x 1999530.
                        double ratioToUse = Math.Min(ratio, ratio1);
                        cmW = (int)(oBitmap.Width * ratioToUse);
                        cmH = (int)(oBitmap.Height * ratioToUse);
                        // cm165 and cm219 are reset to 100 before each call and passed by
                        // reference to the WELMERIA cell constructor.
                        WELMERIA.MSWord.TableCell wcell = new WELMERIA.MSWord.TableCell(imagePart, rId, sPath, _val.Key, true, cmW, cmH, ref cm165, ref cm219);
                        rows.Append(wcell);
                        // An empty cell is added after the image for single-column categories, and
                        // on the last row when the count is odd. This keeps such rows at two cells
                        // wide.
                        if (eColumnInTable == 1 || (reminingTableCount == 1 && remainder > 0))
                        {
                            cell = new TableCell();
                            para1 = new Paragraph(new ParagraphProperties(new SpacingBetweenLines { Before = "0", After = "0" }));
                            cell.Append(para1);
                           rows.Append(cell);
                        }
                        RowInTable = RowInTable + 1;
                        // A row is flushed when it is full or is the short last row. Trace for 3
                        // images in 2 columns: image 2 fills the row and flushes, leaving one row
                        // to go. Image 3 is then padded and flushed on its own.
                        if (eColumnInTable == RowInTable || (reminingTableCount == 1 && remainder > 0))
                        {
                            oTable.Append(rows);
                            // Each flushed row is added to the current table, which is wrapped in
                            // a paragraph and inserted before the anchor's parent. Rows therefore
                            // appear top to bottom in the order they were filled.
                            categoryPara.AppendWithoutRun(oTable);
                            xElement.Parent.InsertBeforeSelf(categoryPara);
                            // The count of rows still to build drives the padding check above, so
                            // it must go down exactly once per flushed row.
                            if (reminingTableCount > 0) { reminingTableCount = reminingTableCount - 1; }
                            RowInTable = 0;
                            captionFlushed = true;
                            // Tables after the first get no caption row, so the category name
                            // appears only once, above the first image row.
                            categoryPara = new WELMERIA.MSWord.Paragraph();
                            categoryPara.Append(new ParagraphProperties(new SpacingBetweenLines { Before = "0", After = "0" }));
                            oTable = new WELMERIA.MSWord.Table(A4Width, (UInt32Value)0U);
                            oTable.Append(new TableProperties(
                     new TableStyle() { Val = "GartetoImageTable" },
           new TableBorders(
                     new TopBorder
                     {
                         Val = new EnumValue<BorderValues>(BorderValues.None),
                         Size = (UInt32Value)0U
                     },
                     new LeftBorder
                     {
                         Val = new EnumValue<BorderValues>(BorderValues.None),
                         Size = (UInt32Value)0U
                     },
                     new BottomBorder
                     {
                         Val = new EnumValue<BorderValues>(BorderValues.None),
                         Size = (UInt32Value)0U
                     },
                     new RightBorder
                     {
                         Val = new EnumValue<BorderValues>(BorderValues.None),
                         Size = (UInt32Value)0U
                     },
                                new InsideHorizontalBorder
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.None),
                                    Size = (UInt32Value)0U
                                },
                                new InsideVerticalBorder
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.None),
                                    Size = (UInt32Value)0U
                                })));
                            rows = new TableRow(new TableRowProperties(new TableRowHeight() { Val = (UInt32Value)5U }));                            
                        }
                    }
                }
            }
            // This handles a row that was filled but never flushed. It also writes the
            // caption-only table when nothing was inserted, for example when every image was
            // skipped or missing.
            if (RowInTable > 0 || !captionFlushed)
            {
                if (RowInTable > 0) { oTable.Append(rows); }
                categoryPara.AppendWithoutRun(oTable);
                xElement.Parent.InsertBeforeSelf(categoryPara);
            }
        }
        /// <summary>
        /// Loads an image, paints a white box near its bottom-right corner, and writes the given
        /// text centred in it in black. The caller owns the returned bitmap and must dispose it;
        /// until then the source file stays locked.
        /// </summary>
        private Bitmap DrawText(string imageFile, string ObservationText)
        {
            RectangleF rf = new RectangleF();
            Bitmap bmp = (Bitmap)System.Drawing.Image.FromFile(imageFile); // load image
            float bww = bmp.Width;
            float bhh = bmp.Height;
            // Portrait images get a wider box. For a 4000 x 3000 landscape image, the box is at x
            // 3360, y 2730 with size 600 x 240. A portrait image's box starts at 73% of the width
            // and is 25% wide instead of 15%.
            if (bhh > bww)
            {
                rf = new RectangleF(bww / 100 * 73, bhh / 100 * 91, bww / 100 * 25, bhh / 100 * 8);
            }
            else
            {
                rf = new RectangleF(bww / 100 * 84, bhh / 100 * 91, bww / 100 * 15, bhh / 100 * 8);
            }
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The white fill hides whatever was under the box, so the text stays readable on
                // any picture.
                g.FillRectangle(Brushes.White, rf);
                // The font's em height in pixels equals the box height. Text that does not fit the
                // layout box is wrapped and clipped to it by DrawString.
                using (System.Drawing.Font f = new System.Drawing.Font("Times New Roman", rf.Height, GraphicsUnit.Pixel))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Center;
                        g.DrawString(ObservationText, f, Brushes.Black, rf, sf);
                    }
                }
            }
            return bmp;
        }
        /// <summary>
        /// Searches the installed image decoders for one whose FormatID equals the format's Guid,
        /// returning null when none matches.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
        {
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
        // Finds a Font object that is no larger than proposedSize.
        private System.Drawing.Font FindBestFitFont(Graphics g, string text, System.Drawing.Font font, Size proposedSize)
        {
            // Compute that actual size required.
            SizeF finalSize = g.MeasureString(text, font);

            // Measures again after each shrink and stops as soon as both the width and the height
            // fit.
            while (finalSize.Height > proposedSize.Height ||
                finalSize.Width > proposedSize.Width)
            {
                // The text does not fit so make the font smaller.
                System.Drawing.Font oldFont = font;
                // Each step keeps 90% of the size, so a 20 point font goes to 18, then 16.2, and
                // so on, keeping its name and style.
                font = new System.Drawing.Font(font.Name,
                    (float)(font.Size * 0.9),
                    font.Style);
                // Each replaced font is disposed, including the one passed in, so the caller must
                // not use its original font after this method has shrunk it.
                oldFont.Dispose();

                // See how much room the text now requires.
                finalSize = g.MeasureString(text, font);
            }
            // Returns the first font that fits, or the original font when it already fit.
            return font;
        }
    }
}
