/*
 * Builds a bordered Word table from a generic list and inserts it into an existing document, ahead
 * of the parent of a bookmark element. AutoTablePrintingListToWordReport assembles three kinds of
 * rows: a single spanning caption row, a column-heading row driven by LstTableCaption, and one row
 * per data item whose cells come from the item's public properties through reflection. Printdata
 * produces the paragraph inside every cell. It reads the shared static StyleDataSource.TableHeader
 * and TableContent settings for fonts, shading, spacing, size and colour, so those need to be
 * populated before the table is built. Column widths and alignments are matched to data properties
 * by position in LstTableCaption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using DocumentFormat.OpenXml;
using WELMERIA.MSWord;
using System.Reflection;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;

namespace LORLARIA.WordReport
{
    public class AutoTableGeneration
    {
        #region  Creating Properties to Bind data into word table dynamically ----------------
        /// <summary>
        /// Builds the whole table in memory and attaches it to the document only at the end.
        /// LstGeneralReportProperties needs at least one entry, because only index 0 is read.
        /// LstTableCaption needs at least as many entries as T has public properties, because each
        /// data cell indexes it by property position; fewer entries throw
        /// ArgumentOutOfRangeException. An empty LstReportDatas still yields the caption and
        /// heading rows.
        /// </summary>
        public static void AutoTablePrintingListToWordReport<T>(object BookMarkParent1, List<AutoTableGenerationProperties> LstGeneralReportProperties,
            List<AutoTableGenerationProperties> LstTableCaption, IEnumerable<T> LstReportDatas)
        {
            TableRow tr = new TableRow();

            // Table width is 9500 twentieths of a point (475 pt). Border sizes are in eighths of a
            // point, so Size 2 is a quarter-point line. Outer edges are single lines and inner
            // grid lines use the inset style. The fixed layout keeps the given cell widths instead
            // of resizing them to content.
            Table tbl = new Table(
            new TableProperties(
            new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
            new TableBorders(
            new TopBorder
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Size = 2,
                Space = 0
            },
            new LeftBorder
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Size = 2,
                Space = 0
            },
            new BottomBorder
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Size = 2,
                Space = 0
            },
            new RightBorder
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Size = 2,
                Space = 0
            },
            new InsideHorizontalBorder
            {
                Val = new EnumValue<BorderValues>(BorderValues.Inset),
                Size = 2,
                Space = 0
            },
            new InsideVerticalBorder
            {
                Val = new EnumValue<BorderValues>(BorderValues.Inset),
                Size = 2,
                Space = 0
            }),
            new TableLayout() { Type = TableLayoutValues.Fixed },
            new TableLook() { Val = "04A0" }));

            tr = new TableRow();

            TableProperties p1;
            // The style id is looked up by name and set on the table's properties.
            var StyleId = StyleSource.GetTableStyleId("TableCompanyHistory");

            // Caption row: one centred, non-wrapping cell spanning nine grid columns. Printdata is
            // called with IsHeader true and IsSecondHeader false, so it applies the header fonts
            // but not the header shading, spacing, size, colour or bold.
            tr.Append(
                new TableCell(
                       new TableCellProperties(
                           new GridSpan() { Val = 9 },
                               new NoWrap(),
                                   new TableCellVerticalAlignment()
                                   {
                                       Val =
                                       TableVerticalAlignmentValues.Center
                                   }),
                   Printdata(LstGeneralReportProperties[0].TableCaption, LstGeneralReportProperties[0].TableHeaderForeColor, string.Empty, string.Empty, LstGeneralReportProperties[0].TableCaptionBold
                   , "Center", false, false, true, false)));

            
            p1 = tbl.GetFirstChild<TableProperties>();
            // The TableStyle setter replaces any existing style child, so repeating this before
            // each append still leaves the table with the single StyleId.
            p1.TableStyle = new TableStyle() { Val = StyleId };
            tbl.Append(tr);

            // BookMarkParent1 must be an OpenXmlElement that has a parent, because the finished
            // table is placed before that parent.
            OpenXmlElement OpenXmlBookMark = (OpenXmlElement)BookMarkParent1;

            tr = new TableRow();

            // Heading row: one cell per caption entry, each with its own width in twentieths of a
            // point and its own alignment. Passing IsHeader and IsSecondHeader as true makes
            // Printdata apply the full header styling and bold.
            foreach (AutoTableGenerationProperties TableCaption in LstTableCaption)
            {
                TableCell tc1 = new TableCell(
                           new TableCellProperties(
                               new TableCellWidth()
                               {
                                   Width = TableCaption.TableColoumnsWidth,
                                   Type = TableWidthUnitValues.Dxa
                               }),
                            Printdata(TableCaption.TableColoumnsCaption, string.Empty, string.Empty, string.Empty, TableCaption.TableCaptionBold, TableCaption.TableColoumnsAlign, false, false, true, true));


                // Sets the header shading fill on the whole cell, alongside the run shading
                // Printdata adds, so the background covers the cell and not only the text.
                if (StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                {
                    // Creates cell properties if absent so that Shading can be assigned.
                    if (tc1.TableCellProperties == null) { tc1.TableCellProperties = new TableCellProperties(); }
                    tc1.TableCellProperties.Shading = new Shading
                    {
                        Val = ShadingPatternValues.Clear,
                        Color = "auto",
                        Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                    };
                }

                tr.Append(tc1);
            }

            p1 = tbl.GetFirstChild<TableProperties>();
            p1.TableStyle = new TableStyle() { Val = StyleId };
            tbl.Append(tr);

            tr = new TableRow();
            int cellcount = 0;

            // Data rows: one row per item, and within it one cell per public property of T in the
            // order reflection returns them. cellcount ties each property to the caption entry at
            // the same position, which supplies its width, bold flag and alignment.
            foreach (T ReportProperties in LstReportDatas)
            {
                tr = new TableRow();
                // Reset per row so that every row starts again at the first caption entry.
                cellcount = 0;
                foreach (PropertyInfo column in typeof(T).GetProperties())
                {
                    TableCellProperties cellProperties = new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = LstTableCaption[cellcount].TableColoumnsWidth,
                                Type = TableWidthUnitValues.Dxa
                            });
                    // Convert.ToString turns a null property value into an empty string. Ten
                    // spaces are appended to every value, so 42 becomes "42" followed by ten
                    // spaces. IsHeader false makes Printdata use the TableContent fonts.
                    tr.Append(
                    new TableCell(
                        cellProperties,
                        Printdata(Convert.ToString(column.GetValue(ReportProperties, null)) + "".PadLeft(10)
                                    , string.Empty
                                    , string.Empty
                                    , string.Empty
                                    , LstTableCaption[cellcount].TableDetailsBold
                                    , LstTableCaption[cellcount].TableDetailsAlign, false, false, false, false)));

                    cellcount++;
                }
                p1 = tbl.GetFirstChild<TableProperties>();
                p1.TableStyle = new TableStyle() { Val = StyleId };
                tbl.Append(tr);
            }

            // The table itself is what gets inserted at the bookmark.
            OpenXmlBookMark.Parent.InsertBeforeSelf(tbl);
            tbl = null;
        }

        /// <summary>
        /// Returns a new paragraph holding one run with pText, used as the content of every cell.
        /// Alignment and optional top and bottom borders go on the paragraph properties. Run
        /// styling comes from StyleDataSource.TableHeader when IsHeader is true and from
        /// StyleDataSource.TableContent otherwise. IsSecondHeader has an effect only together with
        /// IsHeader.
        /// </summary>
        public static Paragraph Printdata(string pText, string pColor, string pFont, string pFontSize
                                        , bool pBold, string pAlign
                                        , bool TopBorders, bool bottomBorders
                                        , bool IsHeader, bool IsSecondHeader)
        {
            Paragraph paragraph = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Text text2;
            ParagraphMarkRunProperties paragraphMarkRunProperties1;
            SpacingBetweenLines spacing;

            Run run1 = new Run();

            text2 = new Text(pText);


            Justification justification2;
            // The comparison is exact and case-sensitive: only "Right" and "Center" are
            // recognised. Any other value, including null or "center", falls back to left.
            if (pAlign == "Right")
            {
                justification2 = new Justification() { Val = JustificationValues.Right };
            }
            else if (pAlign == "Center")
            {
                justification2 = new Justification() { Val = JustificationValues.Center };
            }
            else
            {
                justification2 = new Justification() { Val = JustificationValues.Left };
            }
            paragraphProperties1.Append(justification2);


            run1.Append(text2);

            if (TopBorders)
            {
                ParagraphBorders paragraphBorders = new ParagraphBorders();
                // Border Size 6 is in eighths of a point (0.75 pt). Space 1 is the gap in points
                // between border and text.
                TopBorder topBorder = new TopBorder() { Val = BorderValues.Single, Color = "auto", Size = 6, Space = 1 };
                paragraphBorders.Append(topBorder);
                paragraphProperties1.Append(paragraphBorders);
            }

            if (bottomBorders)
            {
                // Reuses the borders element created for a top border, so both edges sit in one
                // ParagraphBorders; otherwise a new one is appended.
                ParagraphBorders paragraphBorders = paragraphProperties1.GetFirstChild<ParagraphBorders>() ?? paragraphProperties1.AppendChild(new ParagraphBorders());
                BottomBorder bottomBorder = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = 6, Space = 1 };
                paragraphBorders.Append(bottomBorder);
            }

            if (IsHeader)
            {
                if (StyleDataSource.TableHeader != null)
                {
                    // Only the Ascii and HighAnsi font slots are copied. The same fonts go to the
                    // paragraph mark and to the run, so the end-of-paragraph mark matches the
                    // text.
                    if (StyleDataSource.TableHeader.StyleRunProperties != null && StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                    {
                        RunFonts paragraphMarkRunFonts1 = new RunFonts() { Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii, HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi };

                        paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
                        paragraphMarkRunProperties1.Append(paragraphMarkRunFonts1);
                        paragraphProperties1.Append(paragraphMarkRunProperties1);

                        // Creates fresh run properties. The second-header steps below add to this
                        // object rather than replace it.
                        run1.RunProperties = new RunProperties();
                        run1.RunProperties.RunFonts = new RunFonts();
                        run1.RunProperties.RunFonts.Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                        run1.RunProperties.RunFonts.HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;
                    }
                }

                // Second-header styling: each piece is copied only if the style source defines it.
                if (IsSecondHeader)
                {
                    if (StyleDataSource.TableHeader != null)
                    {
                        if (StyleDataSource.TableHeader.StyleParagraphProperties != null)
                        {
                            if (StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                            {
                                if (run1.RunProperties == null) { run1.RunProperties = new RunProperties(); }
                                // Keeps any existing run shading; only an absent shading is filled
                                // from the header style.
                                if (run1.RunProperties.Shading == null)
                                {
                                    run1.RunProperties.Shading = new Shading
                                    {
                                        Val = ShadingPatternValues.Clear,
                                        Color = "auto",
                                        Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                    };
                                }
                            }

                            // Only After, Before and Line are copied from the style's spacing, and
                            // they replace any spacing on the paragraph.
                            if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null && StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                            {
                                spacing = new SpacingBetweenLines()
                                {
                                    After = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After,
                                    Before = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before,
                                    Line = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line
                                };
                                paragraphProperties1.SpacingBetweenLines = spacing;
                            }
                        }

                        if (StyleDataSource.TableHeader.StyleRunProperties != null)
                        {
                            if (StyleDataSource.TableHeader.StyleRunProperties.FontSize != null)
                            {
                                if (run1.RunProperties == null) { run1.RunProperties = new RunProperties(); }
                                // FontSize Val is in half-points, so 20 means 10 pt.
                                run1.RunProperties.FontSize = new FontSize()
                                {
                                    Val = StyleDataSource.TableHeader.StyleRunProperties.FontSize.Val
                                };
                            }
                            if (StyleDataSource.TableHeader.StyleRunProperties.Color != null)
                            {
                                if (run1.RunProperties == null) { run1.RunProperties = new RunProperties(); }
                                run1.RunProperties.Color = new Color()
                                {
                                    Val = StyleDataSource.TableHeader.StyleRunProperties.Color.Val
                                };
                            }
                        }
                    }

                    // Bold is set on every second-header run, whether or not the style source
                    // defines any run properties.
                    if (run1.RunProperties == null) { run1.RunProperties = new RunProperties(); }
                    Bold Bold = new Bold();
                    run1.RunProperties.Bold = Bold;
                }
            }
            else
            {
                // Body cells take only the content fonts, copied to both the paragraph mark and
                // the run. Without TableContent fonts, the run gets no properties of its own.
                if (StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleRunProperties != null && StyleDataSource.TableContent.StyleRunProperties.RunFonts != null)
                {
                    RunFonts paragraphMarkRunFonts1 = new RunFonts() { Ascii = StyleDataSource.TableContent.StyleRunProperties.RunFonts.Ascii, HighAnsi = StyleDataSource.TableContent.StyleRunProperties.RunFonts.HighAnsi };

                    paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
                    paragraphMarkRunProperties1.Append(paragraphMarkRunFonts1);
                    paragraphProperties1.Append(paragraphMarkRunProperties1);

                    run1.RunProperties = new RunProperties();
                    run1.RunProperties.RunFonts = new RunFonts();
                    run1.RunProperties.RunFonts.Ascii = StyleDataSource.TableContent.StyleRunProperties.RunFonts.Ascii;
                    run1.RunProperties.RunFonts.HighAnsi = StyleDataSource.TableContent.StyleRunProperties.RunFonts.HighAnsi;
                }
            }

            // The properties are appended before the run so that they come first in the paragraph.
            paragraph.Append(paragraphProperties1);
            paragraph.Append(run1);

            return paragraph;
        }
        #endregion Creating Properties to Bind data into word table dynamically 
    }

}
