/*
 * Builds a Word table of range and description pairs from a list of execution result headers and
 * places it in an Open XML document just ahead of a placeholder. The table's borders, fixed layout
 * and total width are fixed in code. Its style id comes from a lookup through StyleSource and is
 * applied to the table only when there is at least one entry. Each entry becomes one row of two
 * vertically centred cells, whose text runs come from getTextObsDetails. The whole table is built
 * in memory first and attached to the document in a single insert at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using LORLARIA.WordReport.DataSource;
using System.Data.SqlClient;
using OpenXmlPowerTools;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Builds one two-column table with a row per entry in LstExecutionCorrectiveList and
        /// inserts it before the parent of xelement. An empty list
        /// still inserts a table with borders but no rows.
        /// </summary>
        public static void CalculationHeaderDescriptionValue(DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            string HeaderDescripionValue = string.Empty;
            //---------------------------DATA FOR ROW-------------------------
            Table objTable2 = new Table(
                new TableProperties(
                   new TableWidth() { Width = "2800", Type = TableWidthUnitValues.Dxa },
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
                       new TableLayout { Type = TableLayoutValues.Fixed },
                       new TableLook()
                       {
                           Val = "04A0"
                       }));


            TableCellProperties tblCellProp = new TableCellProperties();
            TableCellProperties tblCellProp1 = new TableCellProperties();
            TableRow tbRow = new TableRow();
            // An empty or null style id still gives the table properties a TableStyle whose Val is
            // that value.
            string tblStyle = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation3");
           
            TableStyle tblStyleElement = new TableStyle() { Val = tblStyle };

            TableStyle tblStyleElement1 = new TableStyle() { Val = tblStyle };

            TableProperties objtableProperties = new TableProperties();


            // Rows are appended in the list's order, so the first entry becomes the top row. A
            // null list throws here, before anything is inserted into the document.
            foreach (BLExecutionResultHeader act in LstExecutionCorrectiveList)
            {

                // The table's own properties hold the style, set once.
                if (objTable2.GetFirstChild<TableProperties>().TableStyle == null)
                {
                    // Because this assignment sits inside the loop, an empty list leaves the table
                    // with no TableStyle, keeping only the borders, fixed layout and look set
                    // above.
                    objTable2.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = tblStyle };
                }


                // A fresh row on each pass keeps every entry's two cells in their own row.
                tbRow = new TableRow();
                // The 1300 and 1500 cell widths add up to the table's 2800 dxa width. The text
                // gets ten spaces appended, so a range of "0-5" is passed as "0-5" followed by ten
                // spaces. Only the entry whose dbSno is 1 passes true for the two flags, and every
                // other entry passes false.
                TableCell rangeCell = new TableCell(
                                        new TableCellProperties(
                                            new TableCellWidth()
                                            {
                                                Width = "1300",
                                                Type = TableWidthUnitValues.Dxa
                                            }),
                                        getTextObsDetails((act.dbRange + "".PadLeft(10)), act.dbSno == 1 ? true : false, act.dbSno == 1 ? true : false, false, string.Empty));

                // The dbSno flags match the range cell's, so both cells of that row are treated
                // alike. The fourth argument is true here but false for the range cell.
                TableCell descriptionCell = new TableCell(
                                        new TableCellProperties(
                                            new TableCellWidth()
                                            {
                                                Width = "1500",
                                                Type = TableWidthUnitValues.Dxa
                                            }),
                                        getTextObsDetails((act.dbDescription + "".PadLeft(10)), act.dbSno == 1 ? true : false, act.dbSno == 1 ? true : false, true, string.Empty));

                // A TableCellProperties is made here if a cell has none, so that the vertical
                // alignment can always be set.
                if (rangeCell.TableCellProperties == null)
                {
                    rangeCell.TableCellProperties = new TableCellProperties();
                }
                if (descriptionCell.TableCellProperties == null)
                {
                    descriptionCell.TableCellProperties = new TableCellProperties();
                }
                // With the fixed layout, a long description wraps inside its 1500 width. Centring
                // both cells vertically keeps the shorter range text level with it.
                rangeCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                { Val = TableVerticalAlignmentValues.Center };

                descriptionCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                { Val = TableVerticalAlignmentValues.Center };

                // The range cell is appended first, so it becomes the left 1300-wide column and
                // the description becomes the right 1500-wide column.
                tbRow.Append(rangeCell);
                tbRow.Append(descriptionCell);
                // Rows are added after the table properties, so TableProperties stays the first
                // child that GetFirstChild finds on later passes.
                objTable2.Append(tbRow);







            }
            // The table is put before the parent of xelement, not before xelement itself, so
            // the table lands ahead of the whole placeholder paragraph.
            xelement.Parent.InsertBeforeSelf(objTable2);

            //Release Object
            objTable2 = null;

        }
    }    

}
