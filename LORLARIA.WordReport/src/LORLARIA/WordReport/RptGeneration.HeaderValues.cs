/*
 * Turns a list of execution result header records into a fixed-width, two-column Open XML table of
 * range and description text, and places it in a Word document body. The table gets the style ID
 * looked up for "TableCalculation3" when one exists, and getTextObsDetails supplies the content of
 * each cell. The caller passes an element that is already in the tree, and the new paragraph and
 * table land just before that element's parent, in that order.
 */
namespace LORLARIA.WordReport
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO.Packaging;
    using WELMERIA.MSWord;

    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;
    using DD = DocumentFormat.OpenXml.Drawing;
    using Wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
    using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
    using Ap = DocumentFormat.OpenXml.ExtendedProperties;
    using v = DocumentFormat.OpenXml.Vml;
    using Word = Microsoft.Office.Interop.Word;
    using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
    using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
    using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
    using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
    using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
    using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
    
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// Builds a bordered two-column table from LstExecutionCorrectiveList and inserts it before
        /// the parent of xelement. An empty list still inserts a paragraph followed by a table with
        /// no rows.
        /// </summary>
        public static void CalculationHeaderDescriptionValue(OpenXmlElement xelement, List<DataSource.BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            Paragraph emptyParagraph = new Paragraph();
            string paragraphText = string.Empty;
            // If the lookup returns a null or empty ID, the table gets no TableStyle, but its rows
            // are still built.
            string tblStyleCalculationID = StyleSource.GetTableStyleId("TableCalculation3");

            // The total width of 2800 dxa (twentieths of a point, so 140 pt) equals the two cell
            // widths, 1300 + 1500. Fixed layout keeps Word from resizing the columns to fit their
            // content. Border Size is in eighths of a point, so 2 gives a quarter-point line:
            // single on the outside and inset between cells.
            Table table = new Table(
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
                 new TableLayout() { Type = TableLayoutValues.Fixed },
                 new TableLook() { Val = "04A0" })
            );
            Run run = new Run();
            TableCellProperties cellProperties1 = new TableCellProperties();
            TableCellProperties cellProperties2 = new TableCellProperties();
            TableStyle tblStyleCalculation = new TableStyle() { Val = tblStyleCalculationID };
            TableStyle tblStyleCalculation1 = new TableStyle() { Val = tblStyleCalculationID };
            TableProperties tbl = new TableProperties();
            // The loop replaces these starting values on its first pass. On an empty list the loop
            // never runs, so the table holds only its properties.
            TableRow tableRow1 = new TableRow();
            
            foreach(DataSource.BLExecutionResultHeader datarow in LstExecutionCorrectiveList)
            {
                tblStyleCalculation = new TableStyle() { Val = tblStyleCalculationID };
                tbl = new TableProperties();
                tbl.Append(tblStyleCalculation);
                tableRow1 = new TableRow();
                // Ten spaces are appended to the range text. A null dbRange becomes just the
                // spaces, because C# string concatenation treats null as empty. Both flags are
                // true only for the row whose dbSno is 1: dbSno 1 gives (true, true) and dbSno 2
                // gives (false, false).
                TableCell tableCell1 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "1300", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(datarow.dbRange + "".PadLeft(10), datarow.dbSno == 1 ? true : false, datarow.dbSno == 1 ? true : false));
                // The description column is 200 dxa wider than the range column. Unlike the range
                // cell, it passes an extra true to getTextObsDetails.
                TableCell tableCell2 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(datarow.dbDescription + "".PadLeft(10), datarow.dbSno == 1 ? true : false, datarow.dbSno == 1 ? true : false, true));

                // The style is set on the table only when an ID was found for
                // "TableCalculation3". Each use gets its own new TableStyle, because one element
                // can have only one parent.
                if (!string.IsNullOrEmpty(tblStyleCalculationID))
                {
                    cellProperties1 = new TableCellProperties();
                    cellProperties2 = new TableCellProperties();
                    tblStyleCalculation = new TableStyle() { Val = tblStyleCalculationID };
                    tblStyleCalculation1 = new TableStyle() { Val = tblStyleCalculationID };
                    cellProperties1.Append(tblStyleCalculation);
                    cellProperties2.Append(tblStyleCalculation1);
                    // This runs once per row and sets the same value each time, replacing the
                    // TableStyle on the TableProperties created with the table, so the last
                    // assignment wins. GetFirstChild finds that element because it was the
                    // constructor's first child.
                    table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = tblStyleCalculationID };
                }

                // Range comes first and description second, so the column order matches the widths
                // 1300 and 1500 set on the cells.
                tableRow1.Append(tableCell1);
                tableRow1.Append(tableCell2);
                // Only the row is appended; the table keeps its single TableProperties.
                table.Append(tableRow1);
            }

            // The run goes into a new paragraph, and the table is inserted right after that
            // paragraph.
            emptyParagraph.Append(run);

            // The new paragraph and table go before xelement's parent, not before xelement itself, so
            // xelement must have a parent.
            xelement.Parent.InsertBeforeSelf(emptyParagraph).InsertAfterSelf(table);

            // Clearing the locals removes nothing from the document, because the paragraph, run
            // and table are now held by the document tree.
            table = null;
            emptyParagraph = null;
            run = null;

        }
    }
}
