/*
 * Builds a two-column Word table from a list of result-header entries and inserts it into the Open
 * XML tree of a marked element. The first entry's range text fills a title row that spans both
 * columns. Each entry whose dbSno is 2 or more then adds a row holding its range and its
 * description. Rows with dbSno 3 to 6 also get a red or green fill on the range cell. The table
 * carries the style id looked up for TableCalculation2.
 */
using PI.TranslationLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Data;
using System.IO.Packaging;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using System.Data.OleDb;
using LORLARIA.WordReport.DataSource;
using static LORLARIA.WordReport.RptGeneration;
namespace LORLARIA.WordReport
{
   public partial class RptGenerationElevator : AutoTableGeneration
    {



        #region Tolerance Calculated value
        /// <summary>
        /// The entry at index 0 supplies the title text, so an empty list throws before anything is
        /// inserted. Entries are read in list order and are not sorted by dbSno. An entry at index
        /// 0 whose dbSno is 2 or more therefore appears both in the title and as a data row.
        /// </summary>
        public static void CalculationHeaderDescriptionFormula(OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            string OCRID = string.Empty;
            #region TABLE PROPERTIES
            // The fixed layout is 7300 dxa wide, in twentieths of a point, which matches the two
            // data columns below: 1300 + 6000 = 7300. Outer borders are single lines and inner
            // borders are inset, all at size 2.
            DocumentFormat.OpenXml.Wordprocessing.Table table = new DocumentFormat.OpenXml.Wordprocessing.Table(new TableProperties(new TableWidth() { Width = "7300", Type = TableWidthUnitValues.Dxa },
                                                                new TableBorders(
                                                                                    new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                                                                    new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                                                                    new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                                                                    new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                                                                    new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                                                                                    new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                                                                                    new TableLayout() { Type = TableLayoutValues.Fixed },
                                                                                    new TableLook() { Val = "04A0" }
                                                   ));
            #endregion
                        
            /*Get Table Style for TableCalculation2 */
            string tableStyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation2");
            #region Calculation from OCR 10 11 12 section

            // TitleRow1 serves as the current row throughout: it holds the title row first, and
            // then a fresh row for each data entry in the loop.
            DocumentFormat.OpenXml.Wordprocessing.TableRow TitleRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tableStyle = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = tableStyleId };
            DocumentFormat.OpenXml.Wordprocessing.TableStyle TableCellStyle1 = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = tableStyleId };

            // Make table cell 1.
            DocumentFormat.OpenXml.Wordprocessing.TableCell TableCell1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial(LstExecutionCorrectiveList[0].dbRange,true, true));
            DocumentFormat.OpenXml.Wordprocessing.TableCell TableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();


            // Spanning two grid columns lets the lone title cell cover both the range column and
            // the description column.
            DocumentFormat.OpenXml.Wordprocessing.GridSpan gridSpan = new DocumentFormat.OpenXml.Wordprocessing.GridSpan() { Val = 2 };
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties TableCellProperties1 = new TableCellProperties();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties TableCellProperties2 = new TableCellProperties();

            DocumentFormat.OpenXml.Wordprocessing.NoWrap NoWrap1 = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
            TableCellProperties1.Append(gridSpan);
            TableCellProperties1.Append(NoWrap1);


            // Prepending puts the cell properties ahead of the cell's content, which is where the
            // WordprocessingML schema requires them.
            TableCell1.PrependChild(TableCellProperties1);
            // Check if the table cell properties is null. If its null then create a table cell properties.
            if (TableCell1.TableCellProperties == null)
            {
                TableCell1.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            }

            // The title text is centered vertically in its cell, and each data cell below gets the
            // same alignment.
            TableCell1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
            {
                Val = TableVerticalAlignmentValues.Center
            }; ;

            TitleRow1.Append(TableCell1);
            // The style goes into the table's own properties, which come first among the table's
            // children.
            table.GetFirstChild<TableProperties>().PrependChild(tableStyle);
            table.Append(TitleRow1);
            #endregion
            #region Row Data
            // Only entries with dbSno 2 or more become data rows. An entry with a lower dbSno adds
            // nothing, apart from the title text when it sits at index 0.
            foreach (var dr in LstExecutionCorrectiveList.Where(x => x.dbSno >= 2))
            {


                // RowColor stays empty for dbSno 2 and for any value above 6. Those rows get no
                // fill, and an empty color is passed to the text call.
                string RowColor = string.Empty;

                TitleRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                // For example, dbSno 3 or 5 gives the fill ff0000 (red), and dbSno 4 or 6 gives
                // 00b050 (green).
                if (dr.dbSno == 3 || dr.dbSno == 5)
                    RowColor = "ff0000";
                else if (dr.dbSno == 4 || dr.dbSno == 6)
                    RowColor = "00b050";


                // The range cell is 1300 dxa wide, and its text gets ten trailing spaces. The
                // second flag to getTextObsDetails is true only for the dbSno 2 row. The third
                // flag is true here but false for the description cell.
                TableCell1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }),
                                                                                 getTextObsDetails(dr.dbRange + "".PadLeft(10), dr.dbSno == 2 ? true : false, true, false, RowColor));
                // Rows from dbSno 3 upward get no-wrap on the range cell, plus shading when a
                // color was chosen. A dbSno 7 row, for instance, gets no-wrap but no fill.
                if (dr.dbSno >= 3)
                { 
                // The value cell's own properties, which hold its width, take the shading and
                // no-wrap.
                TableCellProperties1 = TableCell1.TableCellProperties;
                DocumentFormat.OpenXml.Wordprocessing.NoWrap NoWrap2 = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
                if (!String.IsNullOrEmpty(RowColor))
                {
                    DocumentFormat.OpenXml.Wordprocessing.Shading shading1 = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = RowColor };
                    TableCellProperties1.Append(shading1);
                }
                    TableCellProperties1.Append(NoWrap2);
                }

                // The description cell takes the remaining 6000 dxa, with the same padding and
                // dbSno 2 flag as the range cell, but no color.
                TableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                                                                                 getTextObsDetails(dr.dbDescription + "".PadLeft(10), dr.dbSno== 2? true : false, false, false, ""));



                // Check if the table cell properties is null. If its null then create a table cell properties.
                if (TableCell1.TableCellProperties == null)
                {
                    TableCell1.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                }

                if (TableCell2.TableCellProperties == null)
                {
                    TableCell2.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                }
                // Both data cells are centered vertically through the typed property, inside
                // properties that already hold each cell's width.
                TableCell1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                {
                    Val = TableVerticalAlignmentValues.Center
                };

                TableCell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                {
                    Val = TableVerticalAlignmentValues.Center
                }; ;

                // The range cell goes first and the description cell second, matching the declared
                // widths. Each row is appended after the title and the earlier rows, so the table
                // keeps the list order.
                TitleRow1.Append(TableCell1);
                TitleRow1.Append(TableCell2);
                table.Append(TitleRow1);
            }
            #endregion

            // The table goes before the parent of the marked element, not before the
            // element itself. So the marker must sit inside a container, such as a run or
            // paragraph, and the whole container keeps its place after the inserted table.
            xelement.Parent.InsertBeforeSelf(table);

            table = null;

        }
		 #endregion
    }
}
