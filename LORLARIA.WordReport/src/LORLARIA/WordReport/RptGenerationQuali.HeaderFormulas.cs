/*
 * Builds a two-column calculation table in a Word document from execution result header rows and
 * inserts it before the parent of a given element. A header row spanning both columns shows the
 * first item's range. Each item with dbSno 1 to 4 then adds a row of range and description, and
 * rows 3 and 4 are shaded. Table and cell properties are added in the order the WordprocessingML
 * schema expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenXml = DocumentFormat.OpenXml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using LORLARIA.WordReport.DataSource;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        public static void CalculationHeaderDescriptionFormula(OpenXml.OpenXmlElement xelement, List<LORLARIA.WordReport.DataSource.BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            // The 7300 dxa total width equals the 1300 plus 6000 of the two body cells. Border
            // sizes are in eighths of a point, so 2 is a quarter point. Fixed layout keeps Word
            // from resizing columns to fit their content.
            Table xt = new Table(new TableProperties(new TableWidth() { Width = "7300", Type = TableWidthUnitValues.Dxa },
           new TableBorders(
               new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
               new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
               new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
               new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
               new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U },
               new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U }),
               new TableLayout() { Type = TableLayoutValues.Fixed },
               new TableLook() { Val = "04A0" }
           ));
            string _tableStyleId = StyleSource.GetTableStyleId(@"TableCalculation2");
            TableRow tr = new TableRow();

            TableStyle tstyle = new TableStyle() { Val = _tableStyleId };
            TableStyle ctstyle = new TableStyle() { Val = _tableStyleId };

            // The header text comes from the first list item, so an empty list throws here before
            // anything is inserted. That item also gets its own row below if its dbSno is 1 to 4.
            TableCell tc = new TableCell(getTextObsHeaderSpecial(LstExecutionCorrectiveList[0].dbRange, true, true)
            );
            TableCell tc2 = new TableCell();

            // Spanning two grid columns lets the single header cell cover both the range and the
            // description columns.
            GridSpan gs = new GridSpan() { Val = 2 };

            #region AddingStylesToTheFirstTableCell
            TableCellProperties tp = new TableCellProperties();

            tp.Append(gs);
            var xx = new NoWrap();

            tp.Append(xx);
            #endregion

            // Cell properties must be the cell's first child, ahead of its paragraph, so they are
            // prepended rather than appended.
            tc.PrependChild(tp);

            tr.Append(tc);

            // The style goes into the table's own properties.
            xt.GetFirstChild<TableProperties>().PrependChild(tstyle);
            xt.Append(tr);

            // Rows follow list order, not dbSno order, and items with any other dbSno are left
            // out.
            foreach (var item in LstExecutionCorrectiveList.Where(x => x.dbSno == 1 || x.dbSno == 2 || x.dbSno == 3 || x.dbSno == 4))
            {
                string _highlight = string.Empty;
                tr = new TableRow();
                // A dbSno of 3 gives a red fill and 4 a green one. Rows 1 and 2 keep an empty
                // highlight, so they get no shading.
                if (item.dbSno == 3 || item.dbSno == 5)
                {
                    _highlight = "ff0000";
                }
                else if (item.dbSno == 4 || item.dbSno == 6)
                {
                    _highlight = "00b050";
                }

                // "".PadLeft(10) is ten spaces, so a range "5-10" is written as "5-10" followed by
                // ten blanks. The second argument is true only for row 2.
                tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }),
                            getTextObsDetails(item.dbRange + "".PadLeft(10), item.dbSno == 2, true, false, _highlight));

                // Shading is appended after the width already in the cell properties and before
                // NoWrap, which matches the schema's element order.
                if (item.dbSno >= 3)
                {
                    // The value cell's own properties, which hold its width, take the shading and
                    // no-wrap.
                    tp = tc.TableCellProperties;

                    xx = new NoWrap();
                    if (!string.IsNullOrEmpty(_highlight))
                    {
                        var shading = new Shading();
                        shading.Val = ShadingPatternValues.Clear;
                        shading.Color = "auto";
                        shading.Fill = _highlight;
                        var shadingHighlightColor = shading;
                        tp.Append(shadingHighlightColor);
                    }
                    tp.Append(xx);
                }

                // The description cell never takes shading, whatever the row.
                tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                       getTextObsDetails(item.dbDescription + "".PadLeft(10), item.dbSno == 2, false, false, ""));

                tr.Append(tc);
                tr.Append(tc2);
                xt.Append(tr);
            }

            // The table goes in before the parent of the given element, not before the element
            // itself.
            xelement.Parent.InsertBeforeSelf(xt);

            xt = null;
        }
    }
}
