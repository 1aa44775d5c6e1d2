/*
 * Builds a two-column Word table of corrective actions from a list and inserts it into the
 * document before the parent of a given element. A title row spanning both columns carries a
 * running table number, and a header row labels the number and description columns. Each list item
 * then adds one row numbered by report year and position. The class-level counter tblcount is
 * incremented once per call, so tables built in sequence get consecutive numbers in their titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using LORLARIA.WordReport.DataSource;
namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// xelement must have a parent, because the finished table is inserted before
        /// xelement.Parent; if xelement is a run inside a placeholder paragraph, the table lands
        /// just before that paragraph. An empty list still produces a table with only the title and
        /// header rows. A null list fails in the foreach after tblcount has already been
        /// incremented.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, string p_ReportCreationyear)
        {
            // Starts at 1 so the first data row is numbered "year - 1" rather than "year - 0".
            int rowsCount = 1;
            string sColumnWidth;
            sColumnWidth = "";

            // The 9500 dxa table width equals the two column widths used below, 1000 + 8500, and
            // the fixed layout keeps Word from resizing those columns to fit their content. Dxa is
            // twentieths of a point, so 9500 dxa is about 6.6 inches.
            DocumentFormat.OpenXml.Wordprocessing.Table table = new DocumentFormat.OpenXml.Wordprocessing.Table(
                new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
                    new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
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
                    new TableLayout
                    {
                        Type = TableLayoutValues.Fixed

                    },
                    new TableLook()
                    {
                        Val = "04A0",
                    }
                    )
                );

            // Row 1

            tblcount = tblcount + 1;
            TableRow tr1 = new TableRow();
            TableCell tc1;
            TableCellProperties tcp1 = new TableCellProperties();
            TableCellProperties tcp2 = new TableCellProperties();
            TableCellProperties tcp3 = new TableCellProperties();

            tr1 = new TableRow();
            tc1 = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - Recomendações", false, false));

            // The span of 2 lets the title cell cover both columns of the rows below it.
            GridSpan gridSpan2 = new GridSpan()
            {
                Val = 2
            };
            // The header style comes back as a ready-made properties object, and the span, no-wrap
            // and centred vertical alignment are then set on it before it is attached to the title
            // cell.
            tcp2 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);

            if (tc1.TableCellProperties == null)
            {
                tc1.TableCellProperties = new TableCellProperties();
            }
            NoWrap noWrap2 = new NoWrap();
            TableCellVerticalAlignment tableCellVerticalAlignment2 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tcp2.GridSpan = gridSpan2;
            tcp2.NoWrap = noWrap2;
            tcp2.TableCellVerticalAlignment = tableCellVerticalAlignment2;
            // tcp2 replaces the properties element created just above, so this cell holds a
            // single properties element.
            tc1.TableCellProperties = tcp2;

            tr1.Append(tc1);
            table.Append(tr1);




            tr1 = new TableRow();
            tcp3 = new TableCellProperties();
            // "".PadLeft(10) yields ten spaces, so each header label is followed by ten spaces of
            // padding.
            tc1 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "1000", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader("Número" + "".PadLeft(10), true, true));
            TableCell tc2 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "8500", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader("Recomendações " + "".PadLeft(10), true, true));
            // Each header cell gets its own style object, and only clones of that object's
            // children are appended, because an OpenXml element can belong to only one parent.
            tcp1 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
            tcp3 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
            if (tc2.TableCellProperties == null)
            {
                tc2.TableCellProperties = new TableCellProperties();
            }
            if (tc1.TableCellProperties == null)
            {
                tc1.TableCellProperties = new TableCellProperties();
            }
            // Each style object's settings are copied into the cell's existing properties rather
            // than replacing them.
            tc1.TableCellProperties.Append(tcp1.ChildElements.Select(e => e.CloneNode(true)));
            tc2.TableCellProperties.Append(tcp3.ChildElements.Select(e => e.CloneNode(true)));

            tr1.Append(tc1);
            tr1.Append(tc2);
            table.Append(tr1);

            foreach (var dbItem in LstExecutionCorrectiveList)
            {
                TableRow tr = new TableRow();
                // The number cell joins the report year, " - ", the running count and ten spaces;
                // for the third item it reads the year followed by " - 3". Both data cells repeat
                // the header widths of 1000 and 8500 dxa so that the columns line up.
                TableCell tc = new TableCell(new TableCellProperties(new TableCellWidth { Width = "1000", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(p_ReportCreationyear + " - " + rowsCount.ToString() + "".PadLeft(10), false, true, false, ""));
                tc1 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "8500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(dbItem.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""));
                // Incremented only after the number cell's text has been built, so each row shows
                // the count before the increment.
                rowsCount++;
                tr.Append(tc);

                tr.Append(tc1);
                table.Append(tr);
            }

            // The table itself, not a wrapping paragraph, is what gets inserted into the document.

            xelement.Parent.InsertBeforeSelf(table);
            // Clearing the local variable does not remove anything, since the inserted table stays
            // in the document tree.
            table = null;
        }
    }
}
