/*
 * Builds a three-column Word table of observation results and inserts it into the document just
 * ahead of the parent of the given element. A caption row spanning all columns reads "Tabela N -
 * Cenários Possíveis", where N comes from the shared tblcount counter, which each call advances by
 * one. A header row follows, then one row per list item holding a running number from 1, the
 * item's dbObserDescription and its dbObservation. The columns are 1000, 4500 and 3500 dxa wide
 * inside a 9500-dxa fixed-layout table, and the table style id is looked up under the name
 * "TableScenarios".
 */
#region using

using System;
using System.Collections.Generic;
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
#endregion using

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        public static void CheckListExecutionCheckListResultViewObs(OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultViewObs)
        {
            // This is the running scenario number for the first column, so the first data row
            // shows 1, the second 2, and so on.
            int count = 1;

            // Fixed layout keeps the column widths as set instead of resizing them to fit content;
            // border sizes are in eighths of a point, so 2 gives quarter-point lines.
            Table table = new Table(new TableProperties(
                new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                    new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                    new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                    new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                    new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                    new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U },
                    new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U }),
                new TableLayout() { Type = TableLayoutValues.Fixed },
                new TableLook() { Val = "04A0" }));

            // An empty or null id still goes into the table-level style elements.
            string tableStyleId = StyleSource.GetTableStyleId("TableScenarios");
            TableStyle tableStyleRepr, tableStyle_;

            TableRow _dr = new TableRow();
            // Add header row
            tblcount = tblcount + 1;


            _dr = new TableRow();
            // The caption uses tblcount after the increment above, so if tblcount was 4 on entry
            // the caption reads "Tabela 5 - Cenários Possíveis".
            TableCell _dc = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Cenários Possíveis", false, false));
            // A span of 3 makes the caption cell cover all three columns of the rows below it.
            GridSpan _gs = new GridSpan() { Val = 3 };

            TableCellProperties _dcp = new TableCellProperties();
            NoWrap nowrap = new NoWrap();
            TableCellVerticalAlignment tableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            _dcp.Append(_gs);

            _dcp.Append(nowrap);
            _dcp.Append(tableCellVerticalAlignment);
            // Prepending puts the cell properties ahead of the paragraph, because the
            // WordprocessingML schema requires tcPr to be the first child of a cell.
            _dc.PrependChild(_dcp);
            _dr.Append(_dc);

            TableProperties tableProperties2 = new TableProperties();
            tableStyleRepr = new TableStyle() { Val = tableStyleId };
            TableProperties tableProperties1 = tableProperties2;
            tableProperties1.Append(tableStyleRepr);
            TableProperties tableProperties = tableProperties1;
            tableProperties.TableWidth = new TableWidth()
            {
                Width = "9500",
                Type = TableWidthUnitValues.Dxa
            };
            // A clone is needed because tableStyleRepr already belongs to tableProperties1, and an
            // element that has a parent cannot be placed elsewhere; setting TableStyle replaces
            // whatever style element the table's properties already held.
            table.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleRepr.CloneNode(true);

            table.Append(_dr);

            // Each cell gets its own properties object, because one element can sit under only one
            // parent.
            TableCellProperties _dcp1 = new TableCellProperties();
            TableCellProperties _dcp2 = new TableCellProperties();
            TableCellProperties _dcp3 = new TableCellProperties();

            //****SETUP for the table header
            TableRow _dr1 = new TableRow();
            // Each text gets ten trailing spaces from "".PadLeft(10); header texts pass true as
            // the second argument, while the caption and data cells pass false.
            TableCell _dc1 = new TableCell(getTextParaMeterHeader("Cenário" + "".PadLeft(10), true, false));

            _dcp1.Append(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });
            TableCell _dc2 = new TableCell(getTextParaMeterHeader("Descrição " + "".PadLeft(10), true, false));

            _dcp2.Append(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });
            TableCell _dc3 = new TableCell(getTextParaMeterHeader("Observações " + "".PadLeft(10), true, false));

            _dcp3.Append(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });

            _dc1.TableCellProperties = new TableCellProperties();
            _dc2.TableCellProperties = new TableCellProperties();
            _dc3.TableCellProperties = new TableCellProperties();

            // These are the width-bearing properties, and they replace the empty ones assigned
            // just above.
            _dc1.TableCellProperties = _dcp1;
            _dc2.TableCellProperties = _dcp2;
            _dc3.TableCellProperties = _dcp3;

            _dr1.Append(_dc1);
            _dr1.Append(_dc2);
            _dr1.Append(_dc3);

            // This is a new TableProperties, separate from the earlier one, since an element
            // that has a parent cannot be reused.
            tableProperties1 = new TableProperties();
            tableStyleRepr = new TableStyle() { Val = tableStyleId };
            tableProperties1.Append(tableStyleRepr);
            table.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleRepr.CloneNode(true);
            table.Append(_dr1);

            //this is where we add the table entries for the first Table
            foreach (var item in LstExecutionChkResultViewObs)
            {
                // A new row and new property objects are created on each pass, since the previous
                // ones are already attached to the table. If the list is empty, no data rows are
                // added and the table keeps only its caption and header rows.
                _dr1 = new TableRow();

                _dcp1 = new TableCellProperties();
                _dcp2 = new TableCellProperties();
                _dcp3 = new TableCellProperties();

                // The row number is turned into text with ten spaces appended, for example "1"
                // followed by ten spaces.
                _dc1 = new TableCell(getTextObsDetails(count.ToString() + "".PadLeft(10), false, false, false, ""));
                _dcp1.Append(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });

                // A null description concatenates as an empty string, which leaves only the ten
                // spaces in the cell.
                _dc2 = new TableCell(getTextObsDetails(item.dbObserDescription + "".PadLeft(10), false, false, false, ""));
                _dcp2.Append(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });

                _dc3 = new TableCell(getTextObsDetails(item.dbObservation + "".PadLeft(10), false, false, false, ""));
                _dcp3.Append(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });


                _dc1.TableCellProperties = new TableCellProperties();
                _dc2.TableCellProperties = new TableCellProperties();
                _dc3.TableCellProperties = new TableCellProperties();

                _dc1.TableCellProperties = _dcp1;
                _dc2.TableCellProperties = _dcp2;
                _dc3.TableCellProperties = _dcp3;
                _dr1.Append(_dc1);
                _dr1.Append(_dc2);
                _dr1.Append(_dc3);

                tableProperties = new TableProperties();
                tableStyle_ = new TableStyle() { Val = tableStyleId };
                tableProperties.Append(tableStyle_);
                // Each pass sets the table style again with the same id, so the finished table
                // still carries tableStyleId.
                table.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle_.CloneNode(true);

                table.Append(_dr1);

                // This advances to the next number, so the row after scenario 3 shows 4.
                count++;
            }

            // The table is placed immediately before xelement's parent, not before xelement
            // itself. Calling this repeatedly with the same xelement stacks tables in call order.
            xelement.Parent.InsertBeforeSelf(table);

            table = null;
        }
    }
}
