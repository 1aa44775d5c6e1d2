/*
 * Builds a Word table of corrective actions and inserts it into an existing document ahead of a
 * given element. The static method builds a fixed-layout table with the Open XML SDK and takes its
 * caption number from the shared tblcount counter. It styles two header rows through StyleSource,
 * then adds one row per list entry, numbered by report year and a running counter. Rows are
 * appended in build order, so the caption row comes first, then the column header row, then the
 * data rows. The finished table is inserted before the parent of the passed element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{

    #region Class RptGenerationDefault
    public partial class RptGenerationDefault : AutoTableGeneration
    {
        /// <summary>
        /// Takes the anchor element, the actions to list and the year that prefixes every row
        /// number. An empty list still yields a table holding only its two header rows, while a
        /// null list fails when the foreach starts enumerating it.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, string p_ReportCreationyear)
        {
            // Running row number printed after the year; it starts at 1 and grows by one for each
            // data row.
            int cnt_Out = 1;

            string str = string.Empty;

            // The total width of 9500 twentieths of a point equals the two column widths, 1000
            // plus 8500. Fixed layout keeps those widths instead of fitting columns to their
            // content. Outer edges are drawn as single lines and inner edges as inset lines.
            Table table = new Table(
                        new TableProperties(
                            new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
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
                                }
                            ),
                            new TableLayout()
                            {
                                Type = TableLayoutValues.Fixed
                            },
                            new TableLook() { Val = "04A0" }
                        )
                    );

                  // tblcount is not a local, so its value carries over between calls. Incrementing
                  // it before the caption is built gives each generated table the next number; for
                  // example, a value of 4 on entry produces the caption for table 5.
                  tblcount = tblcount + 1;
            TableRow tr = new TableRow();
                    tr = new TableRow();
                    TableCell td = new TableCell(getTextObsHeaderSpecial("Tabela "+ tblcount.ToString()+" - Recomendações", false, false));
                    // The caption cell spans both grid columns, so it stretches across the number
                    // and description columns.
                    GridSpan colSpan = new GridSpan() { Val = 2 };
                    TableCellProperties headerCellProps = new TableCellProperties();

                    // The header style properties come first, then the span, no-wrap and vertical
                    // centring are set on the same properties object, each in its schema place.
                    headerCellProps = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);
                    if (td.TableCellProperties == null)
                        td.TableCellProperties = new TableCellProperties();
                    NoWrap od_wrap = new NoWrap();
                    TableCellVerticalAlignment ALERT_valign = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                    headerCellProps.GridSpan = colSpan;
                    headerCellProps.NoWrap = od_wrap;
                    headerCellProps.TableCellVerticalAlignment = ALERT_valign;

                    // Assigning the styled properties replaces whatever the cell held, so the
                    // empty properties object created above is discarded at this point.
                    td.TableCellProperties = headerCellProps;

                    tr.Append(td);
                    table.Append(tr);

                    tr = new TableRow();
                    TableCellProperties TableCellProps = new TableCellProperties();
                    // These column header cells carry their widths from the start. PadLeft(10) on
                    // an empty string appends ten spaces to each label.
                    td = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader("Número" + "".PadLeft(10), true, true));
                    TableCell td2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "8500", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader("Recomendações " + "".PadLeft(10), true, true));


                    headerCellProps = new TableCellProperties();
                    headerCellProps = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);

                    TableCellProps = new TableCellProperties();
                    TableCellProps = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);

                    if (td2.TableCellProperties == null)
                        td2.TableCellProperties = new TableCellProperties();

                    if (td.TableCellProperties == null)
                        td.TableCellProperties = new TableCellProperties();

                    // Each cell receives its own deep clones of the header style children, because
                    // an Open XML element can belong to only one parent. The clones are appended
                    // after the width element that is already present.
                    td.TableCellProperties.Append(headerCellProps.ChildElements.Select(e => e.CloneNode(true)));
                    td2.TableCellProperties.Append(TableCellProps.ChildElements.Select(e => e.CloneNode(true)));

                    tr.Append(td);
                    tr.Append(td2);

                    table.Append(tr);

                    // One row per corrective action, in list order.
                    foreach (var rec in LstExecutionCorrectiveList)
                    {
                        tr = new TableRow();

                        // The number cell reads year, separator and counter, followed by ten
                        // spaces. With year "2023", the third action reads "2023 - 3" plus the
                        // trailing spaces.
                        td = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(p_ReportCreationyear+ " - " + cnt_Out.ToString()+""+"".PadLeft(10), false, true, false, ""));
                        td2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "8500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(rec.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""));
                        // The counter advances only after the current number text has been built,
                        // so the first row shows 1.
                        cnt_Out = cnt_Out + 1;
                        tr.Append(td);
                        tr.Append(td2);

                        table.Append(tr);
                    }

                    // The table is inserted on its own, outside any run or paragraph, in a
                    // single step.

                    xelement.Parent.InsertBeforeSelf(table);

            // Clearing the local drops only this method's reference. The table itself remains in
            // the document tree it was inserted into.
            table = null;
        }
    }
    #endregion
}
