/*
 * Builds a two-column Word table from a list of execution result headers and places it in the
 * document just before the parent of a given element. Each header becomes one row: its range goes
 * in the left cell and its description in the right cell. The text of each cell is built by
 * getTextObsDetails, and the cells are then given fixed widths and centred vertically. The table
 * style comes from a single lookup of the "TableCalculation3" style id, made before any rows are
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using LORLARIA.WordReport.DataSource;
using LORLARIA.TranslationLayer;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Linq.Expressions;
using DocumentFormat.OpenXml.Math;
using WELMERIA.MSWord;
using Paragraph = WELMERIA.MSWord.Paragraph;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        /// <summary>
        /// Needs xelement to have a parent, because the finished table is inserted next to that
        /// parent. The rows follow the order of LstExecutionCorrectiveList.
        /// </summary>
        public static void CalculationHeaderDescriptionValue(OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            string strNormalStyleID = "";
            // The fixed layout keeps the 2800 dxa total width, which equals the two cell widths of
            // 1300 + 1500 used below. In OOXML a border Size is given in eighths of a point, so
            // Size 2 draws quarter-point lines: single lines on the outside and inset lines
            // between cells.
            var tables = new Table(
                                new TableProperties(
                                     new TableWidth() { Width = "2800", Type = TableWidthUnitValues.Dxa },
                                   new TableBorders(
                                    new TopBorder()
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },
                                    new LeftBorder()
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },
                                    new BottomBorder()
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },
                                    new RightBorder()
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },
                                    new InsideHorizontalBorder()
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                        Size = 2,
                                        Space = 0
                                    },
                                    new InsideVerticalBorder()
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                        Size = 2,
                                        Space = 0
                                    }),
                                    new TableLayout()
                                    {
                                        Type = TableLayoutValues.Fixed
                                    },
                                    new TableLook()
                                    {
                                        Val = "04A0"
                                    }
                                 )
                                );

            TableCellProperties tcp = new TableCellProperties();
            TableCellProperties tcp1 = new TableCellProperties();
            TableRow tableRow = new TableRow();
            // The lookup runs once, and its result is reused for every row and for the table
            // style.
            string tableStyleid = StyleSource.GetTableStyleId("TableCalculation3");
            TableStyle styleId = new TableStyle { Val = tableStyleid };
            TableStyle styleId1 = new TableStyle { Val = tableStyleid };
            var tablePropA = new TableProperties();
            // With an empty list no rows are appended and the table style is never set, but the
            // table is still inserted with only its properties.
            foreach (BLExecutionResultHeader header in LstExecutionCorrectiveList)
            {
                styleId = new TableStyle { Val = tableStyleid };
                tablePropA = new TableProperties();
                tablePropA.Append(styleId);

                tableRow = new TableRow();

                // "".PadLeft(10) is ten spaces, so a range of "0-5" becomes "0-5" followed by ten
                // spaces. The second and third arguments are true only for the header whose dbSno
                // is 1. The fourth argument is false here and true for the description cell.
                TableCell rangeCell = new TableCell(new TableCellProperties(
                                 new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }
                             )
                            , getTextObsDetails(header.dbRange + "".PadLeft(10), (header.dbSno == 1 ? true : false), (header.dbSno == 1 ? true : false), false));
                TableCell descriptionCell = new TableCell(new TableCellProperties(
                                 new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }
                             )
                              , getTextObsDetails(header.dbDescription + "".PadLeft(10), (header.dbSno == 1 ? true : false), (header.dbSno == 1 ? true : false), true));

                // The style is set on the table only when the style lookup returned a non-empty id.
                if (!string.IsNullOrEmpty(tableStyleid))
                {
                    // This runs on every row and replaces the table's style with the same id each
                    // time, so the result does not depend on how many rows there are.
                    tables.GetFirstChild<TableProperties>().TableStyle = new TableStyle { Val = tableStyleid };
                }

                // TableCellProperties must exist before the vertical alignment is set on the next
                // lines.
                if (rangeCell.TableCellProperties == null)
                {
                    rangeCell.TableCellProperties = new TableCellProperties();
                }
                if (descriptionCell.TableCellProperties == null)
                {
                    descriptionCell.TableCellProperties = new TableCellProperties();
                }
                // Both cells of a row are centred vertically, whatever height the row takes from
                // its longer text.
                rangeCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                descriptionCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tableRow.Append(rangeCell);
                tableRow.Append(descriptionCell);
                // Rows are appended after the TableProperties child, which the lookup at the style
                // step depends on being the table's first TableProperties.
                tables.Append(tableRow);

            }

            // The table becomes the sibling just before xelement's parent, not a child of it, so
            // it sits outside the element that xelement belongs to.
            xelement.Parent.InsertBeforeSelf<Table>(tables);
            tables = null;
        }
    }
}
