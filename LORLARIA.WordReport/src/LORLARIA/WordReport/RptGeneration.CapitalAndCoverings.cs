/*
 * Builds a Word table of coverage descriptions and their values and places it in the document
 * ahead of the element that holds the given anchor. A single header cell spans both columns, and
 * each list entry then adds one two-cell row. An empty paragraph goes in first, and the table
 * follows it, so both land before the anchor's parent.
 */
#region References

using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using iTextSharp.text.pdf;
using OpenXmlPowerTools;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PI.TranslationLayer;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;

#endregion

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// xelement must have a parent, since the insertion is made relative to it. An empty list
        /// yields a table with only the header row.
        /// </summary>
        public static void CapitalAndCoverings(OpenXmlElement xelement, List<BLCoverageValues> LstCoveringValues)
        {
            Paragraph paragraph = new Paragraph();
            string text = string.Empty;
            // The 5500 dxa table width equals the two fixed column widths below, 4000 plus 1500.
            var table = new Table(
                new TableProperties(
                    new TableWidth { Width = "5500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                        new LeftBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                        new BottomBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                        new RightBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                        new InsideHorizontalBorder { Val = BorderValues.Inset, Size = 2, Space = 0 },
                        new InsideVerticalBorder { Val = BorderValues.Inset, Size = 2, Space = 0 }),
                    new TableLayout { Type = TableLayoutValues.Fixed },
                    new TableLook { Val = "04A0" })
            );
            string strstyle4 = StyleSource.GetTableStyleId("TableCapitals");
            TableCellProperties cprop6, cprop7;
            Run run = new Run();
            TableRow tr = new TableRow();
            TableCell tcell1 = new TableCell(getTextObsHeaderSpecial("Coberturas e capitais"));
            TableCell tcell2 = new TableCell();
            // A span of 2 lets the header cell stretch across both the description and value
            // columns.
            GridSpan gs = new GridSpan();
            gs.Val = 2;

            cprop6 = new TableCellProperties();
            cprop7 = new TableCellProperties();
            cprop6.Append(gs);
            // Cell properties are prepended because the schema requires them to come before the
            // cell's paragraph content.
            tcell1.PrependChild(cprop6);
            #region Heading
            tr.Append(tcell1);
            // The style reference goes into the table's own properties.
            table.GetFirstChild<TableProperties>().PrependChild(new TableStyle { Val = strstyle4 });
            table.Append(tr);
            #endregion
            #region Heading Values

            foreach (var DT in LstCoveringValues)
            {
                tr = new TableRow();
                // Ten spaces are appended after each description through the empty string padded
                // to length 10.
                tcell1 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "4000", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(DT.dbCoverageDescription + "".PadLeft(10)));
                tcell2 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(DT.dbCoverageValue + "".PadLeft(10), false, false, true));

                tr.Append(tcell1);
                tr.Append(tcell2);
                table.Append(tr);
            }

            #endregion
            paragraph.Append(run);
            // The anchor element itself stays in place, and the new content goes in front of its
            // parent.
            xelement.Parent.InsertBeforeSelf(paragraph);
            // The table goes directly after the paragraph, giving the order paragraph, table, then
            // the anchor's parent.
            paragraph.InsertAfterSelf(table);
            table = null;
            paragraph = null;
            run = null;
        }
    }
}
