/*
 * Builds a two-column Word table from execution result headers and places it in the document just
 * ahead of the block that holds a given element. The first entry's range fills a header cell that
 * spans both columns. Each entry numbered 3 or above adds a row with its range and its
 * description. Numbers 3 and 5 get a red range cell and numbers 4 and 6 a green one.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using System;
using System.Collections.Generic;
using System.Linq;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault:AutoTableGeneration
    {
        public static void CalculationHeaderDescriptionFormula(DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            // Builds a results table from the list and inserts it before the parent of
            // xelement. The list must hold at least one item, since its first entry
            // supplies the header text.

            Table tbl = new Table(new TableProperties(
              new TableWidth() {Width="7300",Type=TableWidthUnitValues.Dxa },
              new TableBorders( 
                new TopBorder() { Val = new EnumValue<BorderValues>( BorderValues.Single), Size = 2, Space = 0 },
                new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                new TableLayout() { Type = TableLayoutValues.Fixed },
                new TableLook() { Val = "04A0" }
            ));

            // The style is looked up by name and later prepended to the table properties, because
            // a table style must be their first child.
            string style = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation2");

            TableRow tr = new TableRow();

            //header
            TableStyle tableStyle = new TableStyle() { Val = style };

            // The header text comes only from the first entry's range, even when that entry gets
            // no row of its own because its number is below 3.
            TableCell th = new TableCell(getTextObsHeaderSpecial(LstExecutionCorrectiveList[0].dbRange, true, true));
            TableCellProperties thProperties = new TableCellProperties();
            thProperties.Append(new GridSpan() { Val = 2 });
            thProperties.Append(new NoWrap());
            // Prepending keeps the cell properties ahead of the paragraph content, which is the
            // order a Word cell requires.
            th.PrependChild(thProperties);
            tr.Append(th);

            // The style goes into the table's own properties.
            tbl.GetFirstChild<TableProperties>().PrependChild(tableStyle);
            tbl.Append(tr);

            // Entries numbered 1 or 2 get no row, so a list numbered 1 to 6 yields the header row
            // plus four data rows.
            foreach (var item in LstExecutionCorrectiveList.Where(f => f.dbSno >= 3))
            {
                string colorCode = string.Empty;

                tr = new TableRow();

                // Numbers above 6 keep an empty color, so their range cell gets no shading.
                if ((item.dbSno == 3) || (item.dbSno == 5))
                {
                    colorCode = "ff0000";
                }
                else if ((item.dbSno == 4) || (item.dbSno == 6))
                {
                    colorCode = "00b050";
                }             

                int j = item.dbSno == 2 ? 1 : 0;

                // The widths 1300 and 6000 add up to the 7300 set for the table, and the fixed
                // layout keeps the columns at those sizes. Padding an empty string gives ten
                // spaces after the range text.
                TableCell tc1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails(item.dbRange + "".PadLeft(10), j != 0, true, false, colorCode));

                if (item.dbSno >= 3)
                {
                    // The cell's own properties, which hold its width, take the shading and no-wrap.
                    TableCellProperties tcbg1 = tc1.TableCellProperties;
                    NoWrap noWrap = new NoWrap();
                    // With an empty color no shading is added, and the cell keeps the default
                    // background.
                    if (!string.IsNullOrEmpty(colorCode))
                    {
                        tcbg1.Append(new Shading()
                        {
                            Val = ShadingPatternValues.Clear,
                            Color = "auto",
                            Fill = colorCode
                        });
                    }
                    // No-wrap is appended after any shading, which keeps the order Word expects
                    // for those cell properties.
                    tcbg1.Append(noWrap);
                }

                // The description cell is never colored because it always gets an empty color
                // code.
                TableCell tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails(item.dbDescription + "".PadLeft(10), j != 0, false, false, ""));

                tr.Append(tc1);
                tr.Append(tc2);

                tbl.Append(tr);
            }

            // The table goes in before the parent of xelement, not before xelement itself, so
            // xelement must have a parent.
            xelement.Parent.InsertBeforeSelf(tbl);

            tbl = null;
        }

    }
}
