/*
 * Builds a three-column Word table of execution observations and places it in the document just
 * ahead of a given element's parent. A caption row spanning all columns carries a running table
 * number, a header row names the columns, and each list item becomes one numbered row holding its
 * description and observation text. The tblcount counter is increased once per call, so captions
 * number tables in the order the method runs. An empty paragraph is then inserted after the table,
 * in the same place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// xelement must have a parent, since both insertions go before it; a null list fails at
        /// the foreach, while an empty list still yields a table with only the caption and header
        /// rows.
        /// </summary>
        public static void CheckListExecutionCheckListResultViewObs(OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultViewObs)
        {

            // Number shown in the first column of each data row; starts at 1 and advances once per
            // list item.
            int i = 1;
            Paragraph pr = new Paragraph();

            Table tblExecuiton = new Table(new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa }, new TableBorders(new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }, new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }), new TableLayout() { Type = TableLayoutValues.Fixed }, new TableLook() { Val = "04A0" }));
            Run run = new Run();
            // The style id may come back empty. The table-level TableStyle is still added with
            // whatever value came back.
            string style = StyleSource.GetTableStyleId("TableScenarios");
            // Incremented before use, so a counter at 0 gives the caption "Tabela 1".
            tblcount = tblcount + 1;
            TableRow tr2 = new TableRow();
            TableCell tc = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Cenários Possíveis"));
            // GridSpan 3 lets the caption cell cover all three data columns.
            TableCellProperties tcp1 = new TableCellProperties(new GridSpan { Val = 3 }, new NoWrap(), new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });
            tc.PrependChild(tcp1);
            tr2.Append(tc);


            TableProperties tblProp = new TableProperties();
            tblProp.Append(new TableStyle() { Val = style });

            // Setting this property replaces the TableStyle inside the table's own properties, so
            // the same assignment repeated below leaves one style with the same value.
            tblExecuiton.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = style };
            tblExecuiton.Append(tr2);


            // Column widths in dxa: 1000 for the number, 4500 for the description and 3500 for the
            // observation; the data rows repeat these widths.
            TableCellProperties tcp3 = new TableCellProperties(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });
            TableCellProperties tcp4 = new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });
            TableCellProperties tcp5 = new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });


            tr2 = new TableRow();

            // Each header text ends with ten spaces, because PadLeft(10) on an empty string yields
            // ten spaces.
            TableCell tcell = new TableCell(
 getTextParaMeterHeader("Cenário" + "".PadLeft(10), true, true)
 );

            TableCell tcell1 = new TableCell(
getTextParaMeterHeader("Descrição " + "".PadLeft(10), true, true)
);

            TableCell tcell2 = new TableCell(
  getTextParaMeterHeader("Observações " + "".PadLeft(10), true, true)
);

            tcell.TableCellProperties = new TableCellProperties();
            tcell1.TableCellProperties = new TableCellProperties();
            tcell2.TableCellProperties = new TableCellProperties();



            tcell.TableCellProperties = tcp3;
            tcell1.TableCellProperties = tcp4;
            tcell2.TableCellProperties = tcp5;


            tr2.Append(tcell);
            tr2.Append(tcell1);
            tr2.Append(tcell2);


            tblProp = new TableProperties();
            tblProp.Append(new TableStyle() { Val = style });

            tblExecuiton.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = style };
            tblExecuiton.Append(tr2);

            foreach (var view in LstExecutionChkResultViewObs)
            {
                tr2 = new TableRow();

                // Fresh property objects are built for each row, since an OpenXml element can
                // belong to only one parent and the header row already owns tcp3 to tcp5.
                tcp1 = new TableCellProperties(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });

                TableCellProperties tcp_4 = new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });

                TableCellProperties tcp_5 = new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });




                // For i = 2 the cell text is "2" followed by ten spaces.
                TableCell numberCell = new TableCell(
     getTextObsDetails(i + "".PadLeft(10))
    );
                // A null description or observation concatenates as an empty string, so the cell
                // then holds only the ten spaces.
                TableCell descriptionCell = new TableCell(
 getTextObsDetails(view.dbObserDescription + "".PadLeft(10))
);
                TableCell observationCell = new TableCell(
     getTextObsDetails(view.dbObservation + "".PadLeft(10))
    );

                numberCell.TableCellProperties = new TableCellProperties();
                descriptionCell.TableCellProperties = new TableCellProperties();
                observationCell.TableCellProperties = new TableCellProperties();



                numberCell.TableCellProperties = tcp1;
                descriptionCell.TableCellProperties = tcp_4;
                observationCell.TableCellProperties = tcp_5;


                tr2.Append(numberCell);
                tr2.Append(descriptionCell);
                tr2.Append(observationCell);


                tblProp = new TableProperties();
                tblProp.Append(new TableStyle() { Val = style });
                tblExecuiton.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = style };
                tblExecuiton.Append(tr2);


                // Incremented after the row is appended, so the numbers match list order starting
                // at 1.
                i = i + 1;

            }


            // Both inserts go before xelement's parent, so the table lands first and the paragraph
            // ends up between the table and that parent.
            xelement.Parent.InsertBeforeSelf(tblExecuiton);
            pr.Append(run);

            xelement.Parent.InsertBeforeSelf(pr);
            // Clears only the local references; the inserted table and paragraph stay in the
            // document.
            tblExecuiton = null;
            pr = null;
            run = null;
        }

    }

}
