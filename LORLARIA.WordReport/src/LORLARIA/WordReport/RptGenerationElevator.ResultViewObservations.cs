/*
 * Renders a list of execution results as a three-column Word table of numbered scenarios, their
 * descriptions and observations, and places it in the document ahead of the element that contains
 * a given anchor element. The method builds the whole table in memory with Open XML SDK elements
 * before inserting it: a caption row spanning all columns, a column-header row, then one row per
 * list item. Cell text comes from the inherited helpers getTextObsHeaderSpecial,
 * getTextParaMeterHeader and getTextObsDetails, and the table style id comes from StyleSource. The
 * shared tblcount counter is advanced once per call, so captions are numbered across the report in
 * the order tables are generated.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.Word;
using DocumentFormat.OpenXml.Wordprocessing;
using OpenXmlPowerTools;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Expects xelement to have a parent, because the table is inserted relative to that
        /// parent, and expects a non-null list; xelement itself is left in place.
        /// </summary>
        public static void CheckListExecutionCheckListResultViewObs(OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultViewObs)
        {
            // Running row number for the first column, starting at 1, so the third list item is
            // shown as 3.
            int index = 1;
            // Create tables
            var paragraph = new Paragraph();
            // The table is 9500 dxa (twentieths of a point) wide with fixed layout, so the cell
            // widths set below are used as given rather than fitted to content. Outer borders are
            // single and inner borders inset, each of size 2, which OOXML measures in eighths of a
            // point. The column widths used later add up to 1000 + 4500 + 3500 = 9000 dxa.
            var table = new Table(
                new TableProperties(
                    new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2,
                            Space = 0,
                        },
                        new LeftBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2,
                            Space = 0,
                        },
                        new BottomBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2,
                            Space = 0,
                        },
                        new RightBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2,
                            Space = 0,
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 2,
                            Space = 0,
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 2,
                            Space = 0,
                        }),
                    new TableLayout()
                    {
                        Type = TableLayoutValues.Fixed
                    },
                    new TableLook
                    {
                        Val = "04A0"
                    }));
            // This may return null or empty.
            string strTable = StyleSource.GetTableStyleId("TableScenarios");
            TableRow tr = new TableRow();
            // tblcount is state kept outside this method and is incremented before the caption is
            // built. If two tables were produced earlier, it becomes 3 and the caption reads
            // "Tabela 3 - Cenários Possíveis".
            tblcount = tblcount + 1;
            tr = new TableRow();

            TableCell tc = new TableCell(getTextObsHeaderSpecial("Tabela " + (tblcount) + " - Cenários Possíveis", false, false));
            
            // Spanning three grid columns lets the single caption cell cover the full width of the
            // three-column rows that follow.
            GridSpan gridSpan_Merge = new GridSpan();
            gridSpan_Merge.Val = 3;
            
            TableCellProperties tcp_header = new TableCellProperties();
            NoWrap noWrap = new NoWrap();
            TableCellVerticalAlignment vAlign = new TableCellVerticalAlignment();

            vAlign.Val = TableVerticalAlignmentValues.Center;

            tcp_header.Append(gridSpan_Merge);
            tcp_header.Append(noWrap);
            tcp_header.Append(vAlign);
            // PrependChild puts the cell properties ahead of the cell's text content, which is
            // where the Word schema expects them inside a cell.
            tc.PrependChild(tcp_header);
            if (tc.TableCellProperties == null)
            {
                tc.TableCellProperties = new TableCellProperties();
            }
            // Assigning through the typed property replaces the vertical-alignment child already
            // in the properties rather than adding a second one.
            tc.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tr.Append(tc);

            TableProperties tblProp = new TableProperties();
            tblProp.Append(new TableStyle() { Val = strTable });
            tblProp.TableWidth = new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa };
            // GetFirstChild returns the TableProperties given to the table's constructor, so the
            // style id is written into the table itself. The same assignment is repeated after
            // each row with the same value.
            table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = strTable };
            table.Append(tr);

            TableCellProperties tcp_TR1 = new TableCellProperties();
            TableCellProperties tcp_TR2 = new TableCellProperties();
            TableCellProperties tcp_TR3 = new TableCellProperties();

            tr = new TableRow();
            
            // "".PadLeft(10) is ten spaces, so the label passed is "Cenário" followed by ten
            // spaces. The same suffix is added to every header and body text in this table.
            TableCell tc_header1 = new TableCell(getTextParaMeterHeader("Cenário" + "".PadLeft(10), true, false, true));
            // Header widths of 1000, 4500 and 3500 dxa match the widths given to each body row, so
            // the columns line up under the fixed layout.
            tcp_TR1.Append(new TableCellWidth()
                {
                    Type = TableWidthUnitValues.Dxa,
                    Width = "1000"
                });
            TableCell tc_header2 = new TableCell(getTextParaMeterHeader("Descrição " + "".PadLeft(10), true, false, true));
            tcp_TR2.Append(new TableCellWidth()
                {
                    Type = TableWidthUnitValues.Dxa,
                    Width = "4500"
                });
            TableCell tc_header3 = new TableCell(getTextParaMeterHeader("Observações " + "".PadLeft(10), true, false, true));
            tcp_TR3.Append(new TableCellWidth()
                {
                    Type = TableWidthUnitValues.Dxa,
                    Width = "3500"
                });

            // Assigning here gives each cell empty properties, which tcp_TR1..3 replace below.
            // The alignment is set afterwards.
            tc_header1.TableCellProperties = new TableCellProperties();
            tc_header2.TableCellProperties = new TableCellProperties();
            tc_header3.TableCellProperties = new TableCellProperties();

            // tcp_TR1..3 hold the width. They become the cells' own properties.
            tc_header1.TableCellProperties = tcp_TR1;
            tc_header2.TableCellProperties = tcp_TR2;
            tc_header3.TableCellProperties = tcp_TR3;

            // Vertical alignment is set after the assignment, so it is the alignment value the
            // cell ends up with.
            tc_header1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tc_header2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tc_header3.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

            tr.Append(tc_header1);
            tr.Append(tc_header2);
            tr.Append(tc_header3);

            tblProp = new TableProperties();
            tblProp.Append(new TableStyle() { Val = strTable });
            tblProp.TableWidth = new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa };
            table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = strTable };
            table.Append(tr);
            // Rows are added in list order. An empty list leaves only the caption and header rows,
            // and a null list makes the foreach throw a NullReferenceException.
            foreach (BLExecutionResultView RowObs in LstExecutionChkResultViewObs)
            {
                tr = new TableRow();
                TableCellProperties tp1 = new TableCellProperties();
                TableCellProperties tp2 = new TableCellProperties();
                TableCellProperties tp3 = new TableCellProperties();

                // The first column shows the running number plus the ten-space suffix, for example
                // "1" followed by ten spaces for the first item.
                TableCell tc1 = new TableCell(getTextObsDetails(index.ToString() + "".PadLeft(10), false, false, false, ""));
                tp1.Append(new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "1000"
                    });
                // If dbObserDescription is null, string concatenation treats it as empty and the
                // cell gets only the ten spaces. The same holds for dbObservation in the third
                // cell.
                TableCell tc2 = new TableCell(getTextObsDetails(RowObs.dbObserDescription + "".PadLeft(10), false, false, false, ""));
                tp2.Append(new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "4500"
                    });
                TableCell tc3 = new TableCell(getTextObsDetails(RowObs.dbObservation + "".PadLeft(10), false, false, false, ""));
                tp3.Append(new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "3500"
                    });

                // As in the header row, these empty properties are replaced at once by tp1..tp3,
                // which carry the widths, and the centre alignment is then set on those.
                tc1.TableCellProperties = new TableCellProperties();
                tc2.TableCellProperties = new TableCellProperties();
                tc3.TableCellProperties = new TableCellProperties();

                tc1.TableCellProperties = tp1;
                tc2.TableCellProperties = tp2;
                tc3.TableCellProperties = tp3;

                tc1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tc2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tc3.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                tr.Append(tc1);
                tr.Append(tc2);
                tr.Append(tc3);

                tblProp = new TableProperties();
                tblProp.Append(new TableStyle() { Val = strTable });
                tblProp.TableWidth = new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa };
                table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = strTable };
                table.Append(tr);
                // Incremented after the row is appended, so numbers run 1, 2, 3 and onward in list
                // order with no gaps.
                index = index + 1;
            }
            // The table is inserted itself, followed by a new paragraph.
            Run run = new Run();
            // Both inserts go before xelement's parent, not before xelement itself, so the
            // document reads table, then the empty paragraph, then the parent element. Inserting
            // the table first is what places the paragraph after it.
            xelement.Parent.InsertBeforeSelf(table);
            // The paragraph holds a single empty run, so it renders as a blank line between the
            // table and the content that follows.
            paragraph.Append(run);
            xelement.Parent.InsertBeforeSelf(paragraph);
            table = null;
            paragraph = null;
            run = null;
        }
    }
}
