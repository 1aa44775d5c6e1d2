/*
 * Builds a two-column Word table that lists coverages with their capital values and places it in
 * the document just ahead of the given element's parent. The table is assembled detached: its
 * properties first (fixed layout, 5500-twip width, single outer and inset inner borders, a style
 * looked up by name), then a header row whose single cell spans both columns, then one row per
 * list entry. Cell text comes from the getTextObsHeaderSpecial and getTextObsDetails helpers. Only
 * after every row is appended is the table inserted, so the document receives it complete.
 */
using System;
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

using WELMERIA.MSWord;
using System.Linq;

using LORLARIA.WordReport.DataSource;

using System.Runtime.Versioning;
using DW14 = DocumentFormat.OpenXml.Office2010.Word.Drawing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Set Covering and Capital Values
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="LstCoveringValues"></param>
        public static void CapitalAndCoverings(OpenXmlElement xelement, List<BLCoverageValues> LstCoveringValues)
        {
            // The table is inserted into the document only at the end.
            string tBHeader = string.Empty;
            // Fixed layout makes Word keep the stated widths instead of fitting them to content;
            // 5500 dxa (twentieths of a point) equals the 4000 + 1500 cell widths set for each
            // data row.
            DocumentFormat.OpenXml.Wordprocessing.Table tempTable =
                new DocumentFormat.OpenXml.Wordprocessing.Table(
                    new TableProperties(
                        new TableWidth() { Width = "5500", Type = TableWidthUnitValues.Dxa },
                         new TableBorders(
                         new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                         new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                         new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                         new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                         new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                         new InsideVerticalBorder()
                         {
                             Val = new EnumValue<BorderValues>(BorderValues.Inset),
                             Size = 2,
                             Space = 0
                         }),
                         new TableLayout() { Type = TableLayoutValues.Fixed },
                         new TableLook() { Val = "04A0" }
                    )
                    );


            // The style id may be empty; the table's properties are still given a TableStyle with
            // that value.
            string styleID = StyleSource.GetTableStyleId("TableCapitals");
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tableStyle =
                new DocumentFormat.OpenXml.Wordprocessing.TableStyle()
                { Val = styleID };


            DocumentFormat.OpenXml.Wordprocessing.TableRow tableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            // The header holds a single cell; the grid span set on it below widens it over both
            // data columns.
            DocumentFormat.OpenXml.Wordprocessing.TableCell headerCell =
              new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("Coberturas e capitais"));
            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
            // A span of 2 matches the two cells (description and value) in each data row.
            DocumentFormat.OpenXml.Wordprocessing.GridSpan nGridSpan = new DocumentFormat.OpenXml.Wordprocessing.GridSpan
            { Val = 2 };

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcp = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcpp = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            tcp.Append(nGridSpan);

            // Cell properties must be the first child of a cell, and the cell already holds its
            // paragraph, so they are prepended rather than appended.
            headerCell.PrependChild(tcp);
            tableRow1.Append(headerCell);

            // The style goes into the table's own properties; the header row follows them, since
            // rows are appended in display order.
            tempTable.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableProperties>().PrependChild(tableStyle);
            tempTable.Append(tableRow1);

            // An empty list gives a table with only the header row; a null list throws here when
            // the loop starts.
            foreach (BLCoverageValues drC in LstCoveringValues)
            {
                // A fresh row for each entry; the previous row object is already attached to the
                // table, so reusing the variable loses nothing.
                tableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                // "".PadLeft(10) is ten spaces, so a description "X" is written as "X" followed by
                // ten spaces.
                headerCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(
                        new TableCellWidth() { Width = "4000", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails(drC.dbCoverageDescription + "".PadLeft(10), false, false));

                // The value is written with its default ToString and no format string; only this
                // call passes the extra true argument, which distinguishes value cells from
                // description cells.
                tableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(
                        new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails(drC.dbCoverageValue.ToString() + "".PadLeft(10), false, false, true));


                // Description is appended before value so the cells line up with the 4000 and 1500
                // widths in column order.
                tableRow1.Append(headerCell);
                tableRow1.Append(tableCell);
                tempTable.Append(tableRow1);

            }

            // The table goes before the parent of the given element, not before the element
            // itself, so the element must have a parent.
            xelement.Parent.InsertBeforeSelf(tempTable);
            tempTable = null;

        }
    }
}
