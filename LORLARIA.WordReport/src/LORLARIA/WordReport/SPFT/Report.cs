/*
 * Fills a Word template in place. Generate opens the file at ReportFilePath for editing, writes
 * the caller's placeholder values, inserts an inspection-results table at its marker, fills any
 * marker still left with a default value, and can then convert the file to PDF. The constructor
 * wraps the caller's list in a Placeholders instance. Generate runs the steps in a fixed order on
 * one open document, and AddInspectionResults and CollectDefaultPlaceholders are only called from
 * there. Placeholders.Items is shared state that Generate replaces midway, so after a call it no
 * longer holds the constructor's entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;

namespace LORLARIA.WordReport.SPFT
{
    public class Report
    {
        /// <summary>
        /// Starts with the caller's entries; Generate replaces them with the markers left over
        /// after the first pass.
        /// </summary>
        Placeholders placeholders;
        /// <summary>
        /// Keeps a reference to the caller's list, not a copy, so its entries are the same objects
        /// that Generate later edits.
        /// </summary>
        public Report(List<PlaceholdersParam> placeholderData)
        {
            placeholders = new Placeholders();
            placeholders.Items = placeholderData;
        }
        public List<InspectionType> InspectionTypes { get; set; }
        public List<InspectionType> InspectionResults { get; set; }

        public string ReportName { get; set; }

        public string ReportFilePath { get; set; }

        /// <summary>
        /// When true, Generate passes the filled file to PrintFile and stores the returned path in
        /// ReportFilePath.
        /// </summary>
        public bool PDF { get; set; }
        /// <summary>
        /// Returns true on success and never returns false. A missing path, a missing file or any
        /// failure while editing is logged and rethrown. DefaultPrintValue becomes the text of
        /// every marker that neither the caller's list nor the table filled.
        /// </summary>
        public bool Generate(string DefaultPrintValue = "")
        {
            try
            {
                if (string.IsNullOrEmpty(ReportFilePath))
                {
                    throw new CustomException("Template file property is empty");
                }
                if (!File.Exists(ReportFilePath))
                {
                    throw new CustomException("Report file noe found");
                }
                // Opened for editing, so all changes land in the template file itself; the using
                // block releases the file even when a step throws.
                using (WordprocessingDocument wordDocument = WordprocessingDocument.
                    Open(ReportFilePath, true))
                {
                    Logger.TraceLog(" updating placeholders(funtion Updatevalues(document); called");
                    //Adding prefix for Image
                    foreach (PlaceholdersParam param in
                    this.placeholders.Items.Where(a => a.IsImage == true && a.IsQRCodeImage == false))
                    {
                        string Prefix = LORLARIA.WordReport.Utilities.GetFileType(LORLARIA.WordReport.Utilities.FileType.Signatures);
                        param.Text = Prefix + param.Text;
                    }
                    this.placeholders.UpdateValues(wordDocument, DefaultPrintValue);
                    // Only InspectionResults builds the table; InspectionTypes is not read in this
                    // method. The table goes in before the default pass, which would otherwise
                    // replace its "[#tinspectionresults#]" marker.
                    if (InspectionResults != null)
                    {
                        AddInspectionResults(wordDocument);
                    }
                    // The rescan runs after the table is inserted, so it also sees the table's
                    // text. Each marker it finds gets DefaultPrintValue as its text, and this list
                    // replaces the caller's entries for good.
                    this.placeholders.Items = CollectDefaultPlaceholders(wordDocument, DefaultPrintValue);
                    // With no markers left, the second pass is skipped; each collected item
                    // already carries DefaultPrintValue as its Text.
                    if (this.placeholders.Items.Count > 0)

                        this.placeholders.UpdateValues(wordDocument, "");
                    wordDocument.Close();
                }
                // Runs after the using block, so the document is closed before conversion.
                if (PDF)
                {
                    ReportFilePath = LORLARIA.WordReport.GeneratePDF.GeneratePDF.PrintFile(ReportFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Logs only the message and rethrows, so the caller still receives the exception.
                Logger.TraceLog(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Builds a two-column table with one row per InspectionResults entry, in list order. It
        /// puts the table in place of the first paragraph holding the marker and saves the main
        /// part. An empty list still yields a table with only its properties and grid, and that
        /// table still replaces the marker.
        /// </summary>
        private void AddInspectionResults(WordprocessingDocument wordDocument)
        {
            // The whole table takes the place of the paragraph holding "[#tinspectionresults#]".
            DocumentFormat.OpenXml.Wordprocessing.Table table1 = new DocumentFormat.OpenXml.Wordprocessing.Table();

            TableProperties tableProperties1 = new TableProperties();
            TableStyle tableStyle1 = new TableStyle() { Val = "TableGrid" };


            // Width 0 with type Auto leaves the table width to its content and the grid columns
            // below.
            TableWidth tableWidth1 = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            TableJustification tableJustification1 = new TableJustification() { Val = TableRowAlignmentValues.Left };
            TableLook tableLook1 = new TableLook() { Val = "04A0" };

            tableProperties1.Append(tableStyle1);
            tableProperties1.Append(tableWidth1);
            tableProperties1.Append(tableJustification1);
            tableProperties1.Append(tableLook1);

            TableGrid tableGrid1 = new TableGrid();
            // Widths are in twentieths of a point: 1800 is 1.25 inches for the label column and
            // 450 is 0.3125 inches for the mark column. The cell widths inside the loop repeat
            // these values.
            GridColumn gridColumn1 = new GridColumn() { Width = "1800" };
            GridColumn gridColumn2 = new GridColumn() { Width = "450" };

            tableGrid1.Append(gridColumn1);
            tableGrid1.Append(gridColumn2);

            table1.Append(tableProperties1);
            table1.Append(tableGrid1);
            // Declared once but given new element objects on every pass of the loop. An Open XML
            // element can have only one parent, so reusing one object across rows would throw on
            // the second append.
            DocumentFormat.OpenXml.Wordprocessing.TableRow tableRow1; DocumentFormat.OpenXml.Wordprocessing.TableRowProperties tableRowProperties1; DocumentFormat.OpenXml.Wordprocessing.TableJustification tableJustification2; DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell1; DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties1; DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth1; DocumentFormat.OpenXml.Wordprocessing.TableCellBorders tableCellBorders1; DocumentFormat.OpenXml.Wordprocessing.TopBorder topBorder1; DocumentFormat.OpenXml.Wordprocessing.LeftBorder leftBorder1; DocumentFormat.OpenXml.Wordprocessing.BottomBorder bottomBorder1; DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph1; DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties1; DocumentFormat.OpenXml.Wordprocessing.Justification justification1; DocumentFormat.OpenXml.Wordprocessing.BookmarkStart bookmarkStart1; DocumentFormat.OpenXml.Wordprocessing.BookmarkEnd bookmarkEnd1; DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph2; DocumentFormat.OpenXml.Wordprocessing.Run run1;
            foreach (var result in InspectionResults)
            {
                paragraph2 = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                tableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                tableRowProperties1 = new TableRowProperties();
                tableJustification2 = new TableJustification() { Val = TableRowAlignmentValues.Left };
                tableRowProperties1.Append(tableJustification2);

                // Every row's first paragraph gets a start marker with this same name and id,
                // while only one end marker is appended after all rows.
                bookmarkStart1 = new BookmarkStart() { Name = "_GoBack", Id = "0" };

                paragraphProperties1 = new ParagraphProperties();
                justification1 = new Justification() { Val = JustificationValues.Left };

                paragraphProperties1.Append(justification1);

                tableCell1 = new TableCell();
                tableCellProperties1 = new TableCellProperties();
                tableCellWidth1 = new TableCellWidth() { Width = "1800", Type = TableWidthUnitValues.Dxa };

                tableCellBorders1 = new TableCellBorders();
                // The label cell's top, left and bottom borders are turned off; its right border
                // and the mark cell keep the table style's borders.
                topBorder1 = new TopBorder() { Val = BorderValues.Nil };
                leftBorder1 = new LeftBorder() { Val = BorderValues.Nil };
                bottomBorder1 = new BottomBorder() { Val = BorderValues.Nil };
                tableCellBorders1.Append(topBorder1);
                tableCellBorders1.Append(leftBorder1);
                tableCellBorders1.Append(bottomBorder1);
                tableCellProperties1.Append(tableCellBorders1);
                tableCellProperties1.Append(tableCellWidth1);
                run1 = new Run();
                DocumentFormat.OpenXml.Wordprocessing.Text text2 = new DocumentFormat.OpenXml.Wordprocessing.Text();
                text2.Text = result.TypeName;

                run1.Append(text2);

                paragraph2.Append(paragraphProperties1);
                paragraph2.Append(bookmarkStart1);
                paragraph2.Append(run1);

                tableCell1.Append(tableCellProperties1);
                tableCell1.Append(paragraph2);

                TableCell tableCell2 = new TableCell();
                TableCellProperties tableCellProperties2 = new TableCellProperties();
                TableCellWidth tableCellWidth2 = new TableCellWidth() { Width = "450", Type = TableWidthUnitValues.Dxa };

                tableCellProperties2.Append(tableCellWidth2);

                Paragraph paragraph8 = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };

                Run run11 = new Run();
                DocumentFormat.OpenXml.Wordprocessing.Text text16 = new DocumentFormat.OpenXml.Wordprocessing.Text();
                // A used entry shows X in the mark column; an unused one leaves the cell blank.
                if (result.Used)
                {
                    text16.Text = "X";
                }
                else
                {
                    text16.Text = string.Empty;
                }

                run11.Append(text16);

                paragraph8.Append(run11);

                tableCell2.Append(tableCellProperties2);
                tableCell2.Append(paragraph8);

                tableRow1.Append(tableRowProperties1);
                tableRow1.Append(tableCell1);
                tableRow1.Append(tableCell2);

                table1.Append(tableRow1);
            }

            bookmarkEnd1 = new BookmarkEnd() { Id = "0" };
            table1.Append(bookmarkEnd1);
            paragraph1 = new Paragraph() { RsidParagraphMarkRevision = "00296796", RsidParagraphAddition = "00226194", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00226194" };


            SectionProperties sectionProperties1 = new SectionProperties() { RsidRPr = "00296796", RsidR = "00226194" };
            PageSize pageSize1 = new PageSize() { Width = (UInt32Value)12240U, Height = (UInt32Value)15840U };
            PageMargin pageMargin1 = new PageMargin() { Top = 1440, Right = (UInt32Value)1440U, Bottom = 1440, Left = (UInt32Value)1440U, Header = (UInt32Value)720U, Footer = (UInt32Value)720U, Gutter = (UInt32Value)0U };
            Columns columns1 = new Columns() { Space = "720" };
            DocGrid docGrid1 = new DocGrid() { LinePitch = 360 };

            List<Paragraph> paragraphs = new List<Paragraph>();
            // InnerText joins all runs of a paragraph, so the marker is found even when Word has
            // split it across runs; ToLower makes the match case-insensitive.
            paragraphs = wordDocument.MainDocumentPart.Document.Descendants<Paragraph>().ToList();
            Logger.TraceLog("Start Updating placeholders, paragraph count:" + paragraphs.Count().ToString());
            foreach (Paragraph paragraph in paragraphs)
            {
                OpenXmlElement parent = paragraph.Parent;
                if (paragraph.InnerText.ToLower().Contains("[#tinspectionresults#]"))
                {
                    // Inserting before removing keeps the paragraph valid as the reference point.
                    // The break matters because table1 now has a parent and can be placed only
                    // once, so any later marker paragraph stays as text for the default pass.
                    parent.InsertBefore(table1, paragraph);
                    paragraph.Remove();
                    break;
                }
            }
            // Saved whether or not the marker was found; with no marker, the built table is simply
            // dropped.
            wordDocument.MainDocumentPart.Document.Save();
        }

        /// <summary>
        /// Lists every distinct [#...#] marker still in the body's paragraphs, in first-seen order,
        /// each with DefaultPrintValue as its text. Names are compared exactly, so markers
        /// differing only in case become separate entries.
        /// </summary>
        private static List<PlaceholdersParam> CollectDefaultPlaceholders(WordprocessingDocument wordDocument, string DefaultPrintValue = "")
        {
            List<Paragraph> paras = new List<Paragraph>();
            List<Paragraph> paragraphs = wordDocument.MainDocumentPart.Document.Descendants<Paragraph>().ToList();
            List<PlaceholdersParam> items = new List<PlaceholdersParam>();
            List<String> names = new List<string>();
            String placeHolder = String.Empty;
            string text = String.Empty;
            int placeHolderStart = 0;
            int placeHolderEnd = 0;
            String defaultvalue = DefaultPrintValue;
            foreach (Paragraph paragraph in paragraphs)
            {
                text = paragraph.InnerText;
                // Each pass takes the first marker and then strips all its copies from the local
                // text, which lets the loop end. For example, "[#a#] x [#b#] [#a#]" yields [#a#]
                // and leaves " x [#b#] ", then yields [#b#] and leaves " x  ".
                while (text.Contains("[#"))
                {
                    placeHolderStart = text.IndexOf("[#");
                    // The end is the first "#]" in the text, which is expected to come after the
                    // start. The length adds 2 to include the closing pair; in "[#a#]", start 0
                    // and end 3 give length 5.
                    placeHolderEnd = text.IndexOf("#]");
                    placeHolder = text.Substring(placeHolderStart, placeHolderEnd - placeHolderStart + 2);
                    // names mirrors items, so a marker that appears in several paragraphs is added
                    // only once.
                    if (!names.Contains(placeHolder))
                    {
                        PlaceholdersParam item = new PlaceholdersParam();
                        item.Name = placeHolder;
                        item.Text = defaultvalue;
                        items.Add(item);
                        names.Add(placeHolder);
                    }
                    text = text.Replace(placeHolder, "");
                }
            }

            return items;
        }
    }
}
