/*
 * Builds a two-column Word table of accident and risk results and places it in the document just
 * ahead of the element that holds a given marker. Only the first record of the passed list is
 * read: a captioned header row spanning both columns comes first, followed by seven label/value
 * rows for the frequency, severity, total and fatal incidence rates, the days lost, the accident
 * level and the risk level. Every label cell is 1500 dxa wide and every value cell 700 dxa, and
 * the table style id looked up for "TableCalculation1" is set on the table again after each row.
 * The caption number comes from the shared tblcount counter, which this method advances by one, so
 * the order in which tables are generated decides their numbering.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Wordprocessing;
using ExcelChart = DocumentFormat.OpenXml.Drawing.Charts;
using O = DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using static LORLARIA.WordReport.RptGeneration;



namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// The list must be non-null with at least one item, because every value cell reads index 0
        /// and later items are ignored. An empty list throws ArgumentOutOfRangeException before
        /// anything is inserted, so the document is unchanged, but tblcount has already been
        /// advanced by then. xelement must have a parent, because the table is placed relative to
        /// that parent and not to xelement.
        /// </summary>
        public static void CheckListExecutionCalculationPrinting(O.OpenXmlElement xelement, List<LORLARIA.WordReport.DataSource.BLCheckListExecution> LstExecutionCaluculationResult, string p_ReportType, string p_HeaderText)
        {
            // The table's own property block sets a width of 9500 dxa, which is twentieths of a
            // point, so 475 pt. It also sets fixed layout, single outer borders and inset inner
            // borders of size 2, which Word reads in eighths of a point, so a quarter point. Later
            // lines reach this same block through GetFirstChild<TableProperties>() to set the
            // style.
            Table table2 = new Table(new O.OpenXmlElement[] { new TableProperties(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa }, new TableBorders(new O.OpenXmlElement[] { new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }, new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 } }), new TableLayout { Type = TableLayoutValues.Fixed }, new TableLook { Val = "04A0" } }) });

            TableRow row = new TableRow();
            // cell and cell2 are reused for every row, with cell holding the label and cell2 the
            // value.
            TableCell cell, cell2;
            // The style id can come back null or empty.
            string tableStyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation1");
            TableProperties properties;

            row = new TableRow();
            // tblcount lives outside this method and is incremented before the caption is built. A
            // counter at 3 therefore gives the caption "Tabela 4 - CÁLCULO DE RESULTADOS", and the
            // next increment gives 5.
            tblcount = tblcount + 1;
            cell = new TableCell(new O.OpenXmlElement[] { getTextParaMeterHeader("Tabela " + tblcount.ToString() + " - " + "CÁLCULO DE RESULTADOS", true, false, false) });
            // A GridSpan of 2 lets this header cell cover both the label column and the value
            // column used by the rows below.
            GridSpan span = new GridSpan { Val = 2 };
            TableCellProperties properties3 = new TableCellProperties();
            NoWrap noWrap = new NoWrap();
            TableCellVerticalAlignment alignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };


            // The span, no-wrap and vertical alignment are added in every case.
            properties3.Append(new O.OpenXmlElement[] { span });
            properties3.Append(new O.OpenXmlElement[] { noWrap });
            properties3.Append(new O.OpenXmlElement[] { alignment });
            // PrependChild puts the property block before the paragraph, because a cell's
            // properties must be its first child. After this, cell.TableCellProperties is
            // properties3, so the null check below does not fire for the header cell.
            cell.PrependChild(properties3);
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            // Setting the typed property replaces the alignment appended above instead of adding a
            // second one. The header cell therefore still carries a single vertical alignment.
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            properties = new TableProperties();
            TableStyle style3 = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { style3 });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            // style3 has already been appended to the properties block above, so it has a parent.
            // The table gets a deep clone instead, since an element that already has a parent
            // cannot be placed under a second one.
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)style3.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });






            // A new properties3 is started so that the header's block, now owned by the header
            // cell, is not changed by the rows that follow.
            properties3 = new TableCellProperties();
            row = new TableRow();
            // Each data row follows this pattern: a label cell and a value cell, each text
            // followed by ten spaces (that is what "".PadLeft(10) yields), then both cells
            // appended to one row that is added to table2.
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Taxa de Frequência (Tf) " + "".PadLeft(10), false, false, false, "") });
            // The width block is prepended, so it is the cell's first child, ahead of the
            // paragraph. Because of this, the null checks that follow never create a new block for
            // any data cell.
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            // Only item 0 is read. Its value becomes text through string concatenation, which uses
            // the value's default ToString, following the current culture for numeric types. A
            // null value leaves just the ten spaces.
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTf + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            // A fresh NoWrap is created for each row, as an element has only one parent. Only the
            // label cell gets it, so the label stays on one line while the value cell may wrap.
            noWrap = new NoWrap();
            properties3.Append(new O.OpenXmlElement[] { noWrap });
            // Cloning the children leaves properties3 as it is and gives the cell its own copy.
            // Appending it after the width keeps the width-first order that cell properties
            // expect.
            cell.TableCellProperties.Append(properties3.ChildElements.Select(e => e.CloneNode(true)));
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            cell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            TableStyle tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            // Each row sets the table style again with a fresh clone of the same id. The setter
            // replaces the previous style element, so the finished table keeps exactly one style,
            // the one from tableStyleId.
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });




            row = new TableRow();
            TableCellProperties properties4 = new TableCellProperties();
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Taxa de Gravidade (Tg)" + "".PadLeft(10), false, false, false, "") });
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTg + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            noWrap = new NoWrap();
            properties4.Append(new O.OpenXmlElement[] { noWrap });
            cell.TableCellProperties.Append(properties4.ChildElements.Select(e => e.CloneNode(true)));
            // Unlike the rows around it, this row sets no vertical alignment on either cell. Both
            // cells keep whatever alignment the table style or Word's default gives them.
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });


            // From here on the label/value pattern repeats, and only the label text and the field
            // read from item 0 change.
            row = new TableRow();
            TableCellProperties properties6 = new TableCellProperties();
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Taxa de Incidência Total (TiT)" + "".PadLeft(10), false, false, false, "") });
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIT + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            noWrap = new NoWrap();
            properties6.Append(new O.OpenXmlElement[] { noWrap });
            cell.TableCellProperties.Append(properties6.ChildElements.Select(e => e.CloneNode(true)));
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            cell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });



            row = new TableRow();
            TableCellProperties properties8 = new TableCellProperties();
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Taxa de Incidência Mortal (TiM)" + "".PadLeft(10), false, false, false, "") });
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIM + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            noWrap = new NoWrap();
            properties8.Append(new O.OpenXmlElement[] { noWrap });
            cell.TableCellProperties.Append(properties8.ChildElements.Select(e => e.CloneNode(true)));
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            cell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });


            // Here the NoWrap goes into properties10 before the cells exist. It reaches the label
            // cell only through the conditional copy below.
            row = new TableRow();
            TableCellProperties properties10 = new TableCellProperties();
            noWrap = new NoWrap();
            properties10.Append(new O.OpenXmlElement[] { noWrap });
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Nº de dias perdidos por acidente" + "".PadLeft(10), false, false, false, "") });
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            // The days-lost value is written as text, with the same ten-space padding as the rate
            // values above.
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbbavgTempDisablityDays + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            if (!string.IsNullOrEmpty(tableStyleId))
            {
                // In the remaining rows, the whole property block, including the NoWrap added
                // above, is copied into the cells only when a style id exists. Without a style,
                // these label cells may wrap.
                cell.TableCellProperties.Append(properties10.ChildElements.Select(e => e.CloneNode(true)));
            }
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            cell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });



            row = new TableRow();
            TableCellProperties properties12 = new TableCellProperties();
            noWrap = new NoWrap();
            properties12.Append(new O.OpenXmlElement[] { noWrap });
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Nível de sinistralidade" + "".PadLeft(10), false, false, false, "") });
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            // dbStrAccidentLevel is placed in the cell unchanged apart from the ten trailing
            // spaces.
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbStrAccidentLevel + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            if (!string.IsNullOrEmpty(tableStyleId))
            {
                cell.TableCellProperties.Append(properties12.ChildElements.Select(e => e.CloneNode(true)));
            }
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            cell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });



            // This is the last data row. After it the table has eight rows: one header row and
            // seven label/value rows.
            row = new TableRow();
            TableCellProperties properties14 = new TableCellProperties();
            noWrap = new NoWrap();
            properties14.Append(new O.OpenXmlElement[] { noWrap });
            cell = new TableCell(new O.OpenXmlElement[] { getTextObsDetails("Nível de risco" + "".PadLeft(10), false, false, false, "") });
            cell.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa } }));
            cell2 = new TableCell(new O.OpenXmlElement[] { getTextObsDetails(LstExecutionCaluculationResult[0].dbStrRiskLevel + "".PadLeft(10), false, false, false, "") });
            cell2.PrependChild(new TableCellProperties(new O.OpenXmlElement[] { new TableCellWidth { Width = "700", Type = TableWidthUnitValues.Dxa } }));
            if (cell.TableCellProperties == null)
            {
                cell.TableCellProperties = new TableCellProperties();
            }
            if (cell2.TableCellProperties == null)
            {
                cell2.TableCellProperties = new TableCellProperties();
            }
            if (!string.IsNullOrEmpty(tableStyleId))
            {
                cell.TableCellProperties.Append(properties14.ChildElements.Select(e => e.CloneNode(true)));
            }
            cell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            cell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            row.Append(new O.OpenXmlElement[] { cell });
            row.Append(new O.OpenXmlElement[] { cell2 });
            properties = new TableProperties();
            tableStyle = new TableStyle { Val = tableStyleId };

            properties.Append(new O.OpenXmlElement[] { tableStyle });
            properties.Append(new O.OpenXmlElement[] { new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } });
            table2.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyle.CloneNode(true);
            table2.Append(new O.OpenXmlElement[] { row });



            // The finished table is inserted directly as a block-level element. The table becomes
            // the node placed in the body.
            // Inserting before the parent puts the table ahead of the element that contains the
            // marker. Calling this twice with the same marker stacks the tables in call order,
            // each one ahead of the marker's paragraph.
            xelement.Parent.InsertBeforeSelf<Table>(table2);
            table2 = null;
        }
    }
}
