/*
 * Builds a small bordered two-column Word table from a list of execution result headers and places
 * it in the document just ahead of the parent of a given element. Table-level properties are
 * created first and become the table's first child, so the loop can later set the style on them.
 * Each result then adds one row holding a range cell and a description cell. The cell text comes
 * from getTextObsDetails, with formatting flags that depend on whether the row's dbSno is 1.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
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
        /// <summary>
        /// Requires a non-null list and an xelement that has a parent; rows follow the list's
        /// order, and the call returns nothing because its only effect is the inserted table.
        /// </summary>
        public static void CalculationHeaderDescriptionValue(OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            OpenXmlElement[] elements = new OpenXmlElement[1];

            // Widths are in dxa, twentieths of a point: the 2800 table width equals the 1300 range
            // cell plus the 1500 description cell, and the fixed layout keeps those widths instead
            // of resizing to fit the text.
            elements[0] = new TableProperties(new OpenXmlElement[]
                {
                    new TableWidth() { Width = "2800", Type = TableWidthUnitValues.Dxa},
                    new TableBorders(new OpenXmlElement[]
                        {
                             new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0},
                            new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0},
                            new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0},
                            new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0},
                            new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0},
                            new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0}
                        }
                    ),
                    new TableLayout() { Type = TableLayoutValues.Fixed},
                    new TableLook(){Val="04A0"}
                }
            );

            // Passing the properties array here makes TableProperties the table's first child,
            // which is what GetFirstChild<TableProperties>() reads inside the loop.
            Table element = new Table(elements);
            TableCellProperties tableCellProperties1 = new TableCellProperties();
            TableCellProperties tableCellProperties2 = new TableCellProperties();
            TableRow tableRow = new TableRow();

            // The style id is looked up once, and every row reuses the same value.
            string strTableStyleId = StyleSource.GetTableStyleId("TableCalculation3");
            TableStyle xTableStyle = new TableStyle() { Val = strTableStyleId };
            TableStyle descriptionTableStyle = new TableStyle() { Val = strTableStyleId };
            TableProperties xTableProperties = new TableProperties();
            // An empty list still inserts a table with properties but no rows.
            foreach (var bLExecutionResult in LstExecutionCorrectiveList)
            {
                xTableStyle = new TableStyle() { Val = strTableStyleId };
                xTableProperties = new TableProperties();
                xTableProperties.Append(xTableStyle);

                tableRow = new TableRow();

                OpenXmlElement[] elements1 = new OpenXmlElement[2];
                // Ten spaces are appended to the range text, so "0-10" becomes "0-10" followed by
                // ten blanks. The first two flags are true only for the row whose dbSno is 1, and
                // the last flag is false here but true for the description cell.
                elements1[1] = getTextObsDetails(bLExecutionResult.dbRange + "".PadLeft(10), bLExecutionResult.dbSno == 1 ? true : false, (bLExecutionResult.dbSno == 1) ? true : false, false);

                // The cell properties sit at index 0 because tcPr must come before the cell's
                // paragraph content in a WordprocessingML cell.
                elements1[0] = new TableCellProperties(
                                             new OpenXmlElement[]
                                            {
                                                            new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }
                                            }
                        );
                TableCell rangeCell = new TableCell(elements1);

                OpenXmlElement[] elements2 = new OpenXmlElement[2];

                elements2[1] = getTextObsDetails(bLExecutionResult.dbDescription + "".PadLeft(10), bLExecutionResult.dbSno == 1 ? true : false, (bLExecutionResult.dbSno == 1) ? true : false, true);
                elements2[0] = new TableCellProperties(
                                 new OpenXmlElement[]
                                            {
                                                new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }
                                            }
                        );
                TableCell descriptionCell = new TableCell(elements2);

                // The style is set on the table only when the style lookup returned a non-empty
                // id, so a missing "TableCalculation3" style leaves the table unstyled.
                if (!string.IsNullOrEmpty(strTableStyleId))
                {
                    // This runs once per row but always writes the same id, so the result is the
                    // same as setting it once.
                    element.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = strTableStyleId };
                }

                tableRow.Append(rangeCell);
                tableRow.Append(descriptionCell);
                // Rows are appended after the table properties, keeping the schema order of tblPr
                // before tr.
                element.Append(tableRow);
            }

            // The table itself is what gets inserted into the document.
            // The table goes in front of the parent of xelement, not xelement itself, so
            // xelement must already sit inside a paragraph or other parent.
            xelement.Parent.InsertBeforeSelf(element);
            // Only the local reference is cleared; the table stays attached to the document tree
            // where it was inserted.
            element = null;
        }

    }
}
