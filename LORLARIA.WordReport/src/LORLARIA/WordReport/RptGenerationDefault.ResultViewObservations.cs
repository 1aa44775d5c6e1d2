/*
 * Builds a Word table of check-list scenarios with their observations and inserts it into the
 * document just before the parent of a given element. A single static method assembles the table
 * in order: a title row numbered from the shared tblcount counter, a bold header row, then one row
 * per BLExecutionResultView holding a running scenario number, its description and its
 * observation. Cell text comes from getTextObsHeaderSpecial, getTextParaMeterHeader and
 * getTextObsDetails, and the style id comes from StyleSource. The caller must pass an element that
 * has a parent, because both inserts go through xelement.Parent.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using WELMERIA.MSWord;
using LORLARIA.WordReport.DataSource;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;


namespace LORLARIA.WordReport
{
    /// <summary>
    ///     The report generation default.
    /// </summary>
    public partial class RptGenerationDefault : AutoTableGeneration
    {
        #region Methods


        /// <summary>
        /// Checks the list execution check list result view obs.
        /// </summary>
        /// <param name="xelement">The xelement.</param>
        /// <param name="LstExecutionChkResultViewObs">The LST execution chk result view obs.</param>
        public static void CheckListExecutionCheckListResultViewObs(OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultViewObs)
        {
            // Scenario numbers start at 1 and rise by one per list item, so the third observation
            // is shown as scenario 3.
            int SrNo = 1;
            Paragraph para = new Paragraph();

            // Table width is 9500 dxa (twentieths of a point). Outer borders are single lines and
            // inner borders are inset, all size 2. The fixed layout keeps the column widths set on
            // each cell instead of fitting them to the text.
            Table table = new Table(new TableProperties(
                new TableWidth
                {
                    Width = "9500",
                    Type = TableWidthUnitValues.Dxa,
                },
                new TableBorders(
                    new TopBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2U,
                        Space = 0U,
                    },
                    new LeftBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2U,
                        Space = 0U,
                    },
                    new BottomBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2U,
                        Space = 0U,
                    },
                    new RightBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2U,
                        Space = 0U,
                    },
                    new InsideHorizontalBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                        Size = 2U,
                        Space = 0U,
                    },
                    new InsideVerticalBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                        Size = 2U,
                        Space = 0U,
                    }),
                    new TableLayout() { Type = TableLayoutValues.Fixed },
                    new TableLook
                    {
                        Val = "04A0"
                    }));

            // This run gets no text or properties here, so the paragraph appended after the table
            // holds only an empty run.
            Run tbltitle = new Run();
            String tableStyle = StyleSource.GetTableStyleId("TableScenarios");
            TableStyle myTableStyle, myTableStyle1;
            TableRow row = new TableRow();



            // The shared counter is increased before it is used, so each call takes the next table
            // number. If the counter was 4 on entry, this title reads "Tabela 5 - Cenários
            // Possíveis".
            tblcount = tblcount + 1L; ; row = new TableRow();
            TableCell TblTitleCellExp = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - Cenários Possíveis", false /* bold */, false /* italic */))
            {
                // The title cell spans all three columns, does not wrap, and is centred
                // vertically.
                TableCellProperties = new TableCellProperties(
                    new GridSpan() { Val = (3) }
                , new NoWrap()
                , new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center }
                )
            };

            row.Append(TblTitleCellExp);
            table.GetFirstChild<TableProperties>().TableStyle = new TableStyle { Val = tableStyle };
            table.Append(row);
            // Cell widths of 1000, 4500 and 3500 dxa sum to 9000, which is 500 dxa less than the
            // table width.
            TableCellProperties props = new TableCellProperties(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });
            TableCellProperties props1 = new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });
            TableCellProperties props2 = new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });
            row = new TableRow();

            // Ten spaces from "".PadLeft(10) are appended to each header label. The same is done
            // for every detail cell below.
            row.Append(
                new TableCell(getTextParaMeterHeader("Cenário" + "".PadLeft(10), true /* bold */, false /* italic */))
                , new TableCell(getTextParaMeterHeader("Descrição " + "".PadLeft(10), true /* bold */, false /* italic */))
                , new TableCell(getTextParaMeterHeader("Observações " + "".PadLeft(10), true /* bold */, false /* italic */))
                );
            // Each cell gets fresh properties before the set, which holds the width,
            // replaces them.
            row.Elements<TableCell>().ElementAt(0).TableCellProperties = new TableCellProperties();
            row.Elements<TableCell>().ElementAt(1).TableCellProperties = new TableCellProperties();
            row.Elements<TableCell>().ElementAt(2).TableCellProperties = new TableCellProperties();

            row.Elements<TableCell>().ElementAt(0).TableCellProperties = props;
            row.Elements<TableCell>().ElementAt(1).TableCellProperties = props1;
            row.Elements<TableCell>().ElementAt(2).TableCellProperties = props2;

            myTableStyle1 = new TableStyle() { Val = tableStyle };
            table.GetFirstChild<TableProperties>().TableStyle = myTableStyle1;
            table.Append(row);

            // An empty list leaves only the title and header rows. A null list makes the foreach
            // throw a NullReferenceException before anything is inserted.
            foreach (BLExecutionResultView objexecutionresultview in LstExecutionChkResultViewObs)
            {
                row = new TableRow();
                // New width properties are made for each row because an OpenXML element already
                // attached to one cell cannot be attached to another.
                props = new TableCellProperties(new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa });
                props1 = new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa });
                props2 = new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa });

                // Columns hold the running number, dbObserDescription and dbObservation in that
                // order. For example, the second item gives "2" followed by ten spaces in the
                // first cell.
                row.Append(
                 new TableCell(getTextObsDetails(SrNo + "".PadLeft(10), false, false, false, ""))
                , new TableCell(getTextObsDetails(objexecutionresultview.dbObserDescription + "".PadLeft(10), false, false, false, ""))
                , new TableCell(getTextObsDetails(objexecutionresultview.dbObservation + "".PadLeft(10), false, false, false, ""))
                );
                row.Elements<TableCell>().ElementAt(0).TableCellProperties = new TableCellProperties();
                row.Elements<TableCell>().ElementAt(1).TableCellProperties = new TableCellProperties();
                row.Elements<TableCell>().ElementAt(2).TableCellProperties = new TableCellProperties();

                row.Elements<TableCell>().ElementAt(0).TableCellProperties = props;
                row.Elements<TableCell>().ElementAt(1).TableCellProperties = props1;
                row.Elements<TableCell>().ElementAt(2).TableCellProperties = props2;

                // Each assignment replaces the table's style element with a new one holding the
                // same style id taken from StyleSource.
                myTableStyle = new TableStyle() { Val = tableStyle };
                table.GetFirstChild<TableProperties>().TableStyle = myTableStyle;
                table.Append(row);
                // The number is increased only after a row is appended, so the numbering has no
                // gaps and matches the list order.
                SrNo = SrNo + 1;
            }


            // The table is inserted into the document, followed by a paragraph.
            xelement.Parent.InsertBeforeSelf(table);
            para.Append(tbltitle);
            // Both elements are inserted before the same parent, so the paragraph ends up between
            // the new table and that parent.
            xelement.Parent.InsertBeforeSelf(para);

            // These locals are cleared after insertion. The inserted table and paragraph stay in
            // the document tree.
            table = null;
            para = null;
            tbltitle = null;

        }



        #endregion
    }
}
