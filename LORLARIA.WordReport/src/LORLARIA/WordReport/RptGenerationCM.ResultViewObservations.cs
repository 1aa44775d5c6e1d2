/*
 * Builds a three-column Word table of scenarios from a list of execution results and places it in
 * an Open XML document ahead of an existing element. The first row is a caption that spans all
 * three columns. Its table number comes from the shared tblcount counter, which each call raises
 * by one, so successive tables are numbered in the order of the calls. A header row follows, then
 * one row per result, with each cell's text coming from helper methods of the class and padded
 * with ten trailing spaces. The finished table and an empty paragraph are inserted before the
 * parent of the given element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using DocumentFormat.OpenXml;
using WELMERIA.MSWord;
using System.IO;
using System.Data.OleDb;
using DocumentFormat.OpenXml.Office2010.CustomUI;
using DocumentFormat.OpenXml.Office2010.ExcelAc;
using System.Drawing;
using Path = System.IO.Path;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;


namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Builds the scenarios table for the given results and inserts it, followed by a new
        /// paragraph, before the parent of xelement, so xelement must have a parent.
        /// </summary>
        public static void CheckListExecutionCheckListResultViewObs(OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultViewObs)
        {
            // iLoop numbers the data rows from 1 in list order, so the third result shows 3 in the
            // first column.
            int iLoop = 1;
            Paragraph para = new Paragraph();
            // Fixed layout makes Word use the column widths set on each cell below instead of
            // fitting them to the text; those widths add up to 9000 dxa, against the 9500 given as
            // the table's total width.
            Table table = new Table(new TableProperties(
            new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa }, //Total width
            new TableBorders(
            new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
            new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
            new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
            new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
            new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U },
            new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U }),
            new TableLayout(){ Type = TableLayoutValues.Fixed },
            new TableLook() { Val = "04A0" }));

            Run run = new Run();

            // An empty or null id still goes into the table-level TableStyle elements.
            string tableStyleID = StyleSource.GetTableStyleId("TableScenarios");

            TableRow tr = new TableRow();
            // tblcount is raised before it is used, so if it was 2 the caption reads Tabela 3;
            // because every call shares it, the numbering runs across all tables built this way.
            tblcount += 1;
            tr = new TableRow();
            TableCell tc1 = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Cenários Possíveis", false, false));
            // A GridSpan of 3 lets the caption cell stretch across the three columns of the rows
            // below it.
            TableCellProperties tcp1 = new TableCellProperties(
            new GridSpan() { Val = 3 },
            new NoWrap(),
            new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });
            
            tc1.PrependChild(tcp1);
            tr.Append(tc1);

            TableProperties tp1 = new TableProperties();
            var tableStyleID1 = new TableStyle() { Val = tableStyleID };
            tp1.Append(tableStyleID1);

            // The table was created with a TableProperties child, so GetFirstChild finds it here;
            // the style element is cloned because an Open XML element can have only one parent,
            // and tableStyleID1 is already a child of tp1.
            table.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleID1.CloneNode(true);
            table.Append(tr);
            TableCellProperties th11 = new TableCellProperties();
            TableCellProperties th21 = new TableCellProperties();    
            TableCellProperties th31 = new TableCellProperties();

            tr = new TableRow();
            TableCell th1 = new TableCell();
            // "".PadLeft(10) yields ten spaces, so the header text becomes Cenário followed by ten
            // blanks; every header and data cell gets the same padding.
            th1.Append(getTextParaMeterHeader("Cenário" + "".PadLeft(10), true,true));
            th11.Append(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });
            TableCell th2 = new TableCell();
            th2.Append(getTextParaMeterHeader("Descrição " + "".PadLeft(10), true, true));
            th21.Append(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });
            TableCell th3 = new TableCell();
            th3.Append(getTextParaMeterHeader("Observações " + "".PadLeft(10), true,true));
            th31.Append(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });
           

            // Assigning fresh TableCellProperties here replaces any cell properties set before,
            // and the width ones below then replace them in turn.
            th1.TableCellProperties = new TableCellProperties();
            th2.TableCellProperties = new TableCellProperties();
            th3.TableCellProperties = new TableCellProperties();

            th1.TableCellProperties = th11;
            th2.TableCellProperties = th21;
            th3.TableCellProperties = th31;

            tr.Append(th1);
            tr.Append(th2);
            tr.Append(th3);
            

            TableProperties tp2 = new TableProperties();
            var tableStyleID2 = new TableStyle() { Val = tableStyleID };
            tp2.Append(tableStyleID2);

            table.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleID2.CloneNode(true);
            table.Append(tr);

            // An empty list leaves only the caption and header rows; a null list throws when
            // enumerated, and a null item throws when its fields are read.
            foreach (var item in LstExecutionChkResultViewObs)
            {
                tr = new TableRow();
                TableCellProperties ti11 = new TableCellProperties();
                TableCellProperties ti21 = new TableCellProperties();
                TableCellProperties ti31 = new TableCellProperties();
                // Each data cell gets the same width as the header cell above it (1000, 4500 and
                // 3500 dxa), so the columns line up.
                TableCell ti1 = new TableCell();
                ti1.Append(getTextObsDetails(iLoop + "".PadLeft(10), false, false, false, ""));
                ti11.Append(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });
                TableCell ti2 = new TableCell();
                ti2.Append(getTextObsDetails(item.dbObserDescription + "".PadLeft(10), false, false, false, ""));
                ti21.Append(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });
                TableCell ti3 = new TableCell();
                ti3.Append(getTextObsDetails(item.dbObservation + "".PadLeft(10), false, false, false, ""));
                ti31.Append(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });


                ti1.TableCellProperties = new TableCellProperties();
                ti2.TableCellProperties = new TableCellProperties();
                ti3.TableCellProperties = new TableCellProperties();

                ti1.TableCellProperties = ti11;
                ti2.TableCellProperties = ti21;
                ti3.TableCellProperties = ti31;

                tr.Append(ti1);
                tr.Append(ti2);
                tr.Append(ti3);
                // The style is set again on the table's one TableProperties for each row.
                table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = tableStyleID };

                table.Append(tr);
                iLoop = iLoop + 1;
            }

            // InsertBeforeSelf on the parent puts the table ahead of it; the paragraph inserted
            // next also goes directly before the parent, so the final order is the table, then the
            // empty paragraph, then xelement's parent.
            xelement.Parent.InsertBeforeSelf(table);
            // The paragraph holds one empty run and no text, so it acts only as a blank line after
            // the table.
            para.Append(run);
            xelement.Parent.InsertBeforeSelf(para);
            // Setting the locals to null does not detach anything, because the table and the
            // paragraph stay in the document.
            table = null;
            para = null;
            run = null;
        }
    }
}
