/*
 * Builds a results block in a Word document through the Open XML SDK and places it just before the
 * parent of a given anchor element. A single static method first inserts a two-cell spacer table
 * holding only whitespace and an empty paragraph. It then builds a bordered two-column table with
 * a numbered caption row and seven label/value rows, all taken from the first item of the result
 * list, and inserts it followed by another empty paragraph. Every insertion calls InsertBeforeSelf
 * on the same parent, so the pieces land in the order they are inserted, all ahead of that parent.
 * The caption number comes from the shared tblcount counter, which the method increments, and the
 * table style id is looked up once and reused for every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIA.Utilities;
using LORLARIA.WordReport.DataSource;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using A14 = DocumentFormat.OpenXml.Office2010.Drawing;
using iTextSharp;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault : AutoTableGeneration
    {
        /// <summary>
        /// xelement must have a non-null Parent. Only LstExecutionCaluculationResult[0] is read. A
        /// null list throws NullReferenceException, and an empty list throws
        /// ArgumentOutOfRangeException when the first data row is built. By then the spacer table
        /// and empty paragraph are already in the document and tblcount has already been
        /// incremented.
        /// </summary>
        public static void CheckListExecutionCalculationPrinting(OpenXmlElement xelement,
            List<BLCheckListExecution> LstExecutionCaluculationResult, string p_ReportType, string p_HeaderText)
        {
            //Spacer table
            Paragraph pLevel = new Paragraph();
            // Widths are in dxa, twentieths of a point, so 9500 dxa is 475 pt, about 6.6 inches.
            // The spacer's cell widths of 3500 and 6000 add up to the same 9500.
            Table tLevel = new Table(
                new TableProperties(
                    new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa }));
            Run rLevel = new Run();
            TableRow trLevel = new TableRow();

            // "".PadLeft(10) yields ten spaces, so the first cell holds two spaces plus ten and
            // the second one space plus ten. The row carries only whitespace and serves as
            // vertical spacing.
            TableCell tcLevel = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa }), getTextLevel("  " + "".PadLeft(10)));
            TableCell tcLevel2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }), getTextLevel(" " + "".PadLeft(10)));
            trLevel.Append(tcLevel);
            trLevel.Append(tcLevel2);
            tLevel.Append(trLevel);
            // InsertBeforeSelf is called on xelement.Parent, so the content goes in front of the
            // anchor's container rather than inside it. Each later call lands between the previous
            // insertion and that container, which keeps everything in build order.
            xelement.Parent.InsertBeforeSelf(tLevel);
            pLevel.Append(rLevel);
            // The empty paragraph sits between the spacer table and the results table, so the two
            // tables are not adjacent in the body.
            xelement.Parent.InsertBeforeSelf(pLevel);

            Paragraph p = new Paragraph();
            // Outer borders are Single and inner ones Inset, all of size 2, which in Open XML is
            // eighths of a point, giving a quarter-point line. A fixed layout has Word use the
            // given widths instead of resizing columns to fit their content.
            Table t = new Table(
                new TableProperties(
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


            Run r;
            TableRow tr;
            TableCell tc, tc2;
            TableProperties tpr;
            string s;


            r = new Run();
            tr = new TableRow();
            // tblcount belongs to the class and is not reset here, so numbering continues across
            // calls. If it held 3 before this call, the caption reads "Tabela 4 - CÁLCULO DE
            // RESULTADOS".
            tblcount = tblcount + 1;

            tc = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - CÁLCULO DE RESULTADOS", false, false));

            //GridSpan
            GridSpan gspan = new GridSpan()
            {
                Val = 2
            };

            // This property block belongs to the caption cell. GridSpan 2 makes it cover both
            // columns of the data rows, NoWrap keeps the caption on one line, and the text is
            // centred vertically.
            TableCellProperties tc_prop = new TableCellProperties();

            //TableStyle
            s = StyleSource.GetTableStyleId("TableCalculation1");
            // GetTableStyleId may return null or empty when the style is absent. The same s is
            // reused for every row below.

            //NoWrap
            NoWrap nowrap = new NoWrap();

            //VerticalAlignment
            TableCellVerticalAlignment vertalign =
                new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tc_prop.Append(gspan);
            tc_prop.Append(nowrap);
            tc_prop.Append(vertalign);

            // PrependChild places the properties ahead of the content the cell was built with,
            // because the schema expects a cell's properties to be its first child.
            tc.PrependChild(tc_prop);
            tr.Append(tc);

            tpr = new TableProperties();
            // The table properties carry the style id, even when s is empty.
            TableStyle ts9 = new TableStyle() { Val = s };
            tpr.Append(ts9);
            tpr.TableWidth = new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa };
            // The style is cloned because ts9 already belongs to tpr, and an Open XML element that
            // has a parent cannot be attached elsewhere. Setting TableStyle replaces any style
            // element already in the table's first TableProperties, so the same assignment
            // repeated before each row still leaves a single style element.
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts9.CloneNode(true);

            t.Append(tr);

            // Each data row gets a fresh TableCellProperties that serves only as a holder for the
            // NoWrap copied into the label cell.
            tc_prop = new TableCellProperties();
            tr = new TableRow();

            // Label cells are 1500 dxa and value cells 700 dxa, 2200 dxa per row, and the caption
            // above spans both. The rows, in order, are Tf, Tg, TiT, TiM, lost days, accident
            // level and risk level.
            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Taxa de Frequência (Tf) " + "".PadLeft(10), false, false, false, ""));
            // The value's ToString() text is followed by ten spaces. Every value in the table
            // comes from element [0] of the list, so further items never appear.
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails((LstExecutionCaluculationResult[0].dbavgTf).ToString() + "".PadLeft(10), false, false, false, ""));
            // The cell is built with a TableCellProperties that holds its width, so these checks
            // find it set; one is created only if it were missing.
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);
            // The NoWrap is copied as clones because it belongs to tc_prop. The copies are
            // appended after the width already in the label cell's properties, and the value cell
            // tc2 receives none.
            tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));


            tr.Append(tc);
            tr.Append(tc2);

            // A new TableProperties with the same style id is built before every data row, and a
            // copy of its style is set on the table's own TableProperties.
            tpr = new TableProperties();
            TableStyle ts2 = new TableStyle() { Val = s };
            tpr.Append(ts2);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts2.CloneNode(true);
            t.Append(tr);



            tr = new TableRow();
            tc_prop = new TableCellProperties();

            // The rows differ only in the label text and in the field read from element [0]. Each
            // row repeats the same build, style and append steps, so a change to the layout of one
            // row has to be made in every row block.
            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Taxa de Gravidade (Tg)" + "".PadLeft(10), false, false, false, ""));
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails((LstExecutionCaluculationResult[0].dbavgTg).ToString() + "".PadLeft(10), false, false, false, ""));
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);
            tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));

            tr.Append(tc);
            tr.Append(tc2);

            tpr = new TableProperties();
            TableStyle ts1 = new TableStyle() { Val = s };
            tpr.Append(ts1);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts1.CloneNode(true);
            t.Append(tr);



            tr = new TableRow();
            tc_prop = new TableCellProperties();

            // The label cell carries NoWrap, so with its width of only 1500 dxa a long label such
            // as this one stays on one line.
            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Taxa de Incidência Total (TiT)" + "".PadLeft(10), false, false, false, ""));
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails((LstExecutionCaluculationResult[0].dbavgTIT).ToString() + "".PadLeft(10), false, false, false, ""));
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);
            tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));

            tr.Append(tc);
            tr.Append(tc2);

            tpr = new TableProperties();
            TableStyle ts3 = new TableStyle() { Val = s };
            tpr.Append(ts3);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts3.CloneNode(true);
            t.Append(tr);


            tr = new TableRow();
            tc_prop = new TableCellProperties();

            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Taxa de Incidência Mortal (TiM)" + "".PadLeft(10), false, false, false, ""));
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails((LstExecutionCaluculationResult[0].dbavgTIM).ToString() + "".PadLeft(10), false, false, false, ""));
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);
            tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));

            tr.Append(tc);
            tr.Append(tc2);

            tpr = new TableProperties();
            TableStyle ts4 = new TableStyle() { Val = s };
            tpr.Append(ts4);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts4.CloneNode(true);
            t.Append(tr);



            // From this row on, the NoWrap is added to tc_prop before the cells are built. This
            // order makes no difference, because only clones of tc_prop's children are copied into
            // the cell later.
            tr = new TableRow();
            tc_prop = new TableCellProperties();

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);

            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Nº de dias perdidos por acidente" + "".PadLeft(10), false, false, false, ""));
            // This field is read through ToString() like the rates above, so if it is a reference
            // type, a null value throws here, partway through the table build.
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails((LstExecutionCaluculationResult[0].dbbavgTempDisablityDays).ToString() + "".PadLeft(10), false, false, false, ""));
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            if (!string.IsNullOrEmpty(s))
            {
                // In the last three rows the property blocks are attached only when s is
                // non-empty. With no style found, those cells get no NoWrap.
                tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));
            }
            tr.Append(tc);
            tr.Append(tc2);

            tpr = new TableProperties();
            TableStyle ts5 = new TableStyle() { Val = s };
            tpr.Append(ts5);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts5.CloneNode(true);
            t.Append(tr);


            tr = new TableRow();
            tc_prop = new TableCellProperties();

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);

            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Nível de sinistralidade" + "".PadLeft(10), false, false, false, ""));
            // dbStrAccidentLevel is concatenated directly rather than through ToString(). If it is
            // null, C# string concatenation treats it as empty, so the cell shows only the ten
            // spaces instead of throwing.
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(LstExecutionCaluculationResult[0].dbStrAccidentLevel + "".PadLeft(10), false, false, false, ""));
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            if (!string.IsNullOrEmpty(s))
            {
                tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));
            }
            tr.Append(tc);
            tr.Append(tc2);

            tpr = new TableProperties();
            TableStyle ts6 = new TableStyle() { Val = s };
            tpr.Append(ts6);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts6.CloneNode(true);
            t.Append(tr);
            // The risk-level row is the last one. It follows the same steps as the accident-level
            // row, including the conditional NoWrap.
            tr = new TableRow();
            tc_prop = new TableCellProperties();

            nowrap = new NoWrap();
            tc_prop.Append(nowrap);

            // As in the previous row, the value is concatenated, so a null risk level produces a
            // cell holding only whitespace.
            tc = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Nível de risco" + "".PadLeft(10), false, false, false, ""));
            tc2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(LstExecutionCaluculationResult[0].dbStrRiskLevel + "".PadLeft(10), false, false, false, ""));
            if (tc.TableCellProperties == null) { tc.TableCellProperties = new TableCellProperties(); }
            if (tc2.TableCellProperties == null) { tc2.TableCellProperties = new TableCellProperties(); }

            if (!string.IsNullOrEmpty(s))
            {
                tc.TableCellProperties.Append(tc_prop.ChildElements.Select(e => e.CloneNode(true)));
            }
            tr.Append(tc);
            tr.Append(tc2);

            tpr = new TableProperties();
            TableStyle ts7 = new TableStyle() { Val = s };
            tpr.Append(ts7);
            t.GetFirstChild<TableProperties>().TableStyle = (TableStyle)ts7.CloneNode(true);
            t.Append(tr);
            // The table is inserted, then the paragraph after it. Rows appended after line 384
            // would still be in the tree, but everything is complete here.
            xelement.Parent.InsertBeforeSelf(t);

            // The trailing empty paragraph follows the table and precedes the anchor's parent, so
            // the table does not directly abut whatever comes after it in the body.
            p.Append(r);
            xelement.Parent.InsertBeforeSelf(p);
            // Nulling the locals only drops these references. The inserted table and paragraph
            // stay in the document tree, which now owns them.
            t = null;
            p = null;
            r = null;
        }
    }
}
