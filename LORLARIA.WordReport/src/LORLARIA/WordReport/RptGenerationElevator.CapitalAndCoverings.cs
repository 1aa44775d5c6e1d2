/*
 * Builds a Word table of coverages and their capital values and puts it into the document ahead of
 * the paragraph that holds a given element. The one method sets up a fixed-layout table with only
 * an outer single border. It adds a header row whose single cell spans both columns, then one
 * two-cell row for each list item, in list order. Cell paragraphs come from helper methods reached
 * through the static import, and the table style id is looked up by name. An empty list yields a
 * table with just the header row.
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
    public partial class RptGenerationElevator: AutoTableGeneration
    {
        /// <summary>
        /// Function to generate datatable of Capital and covering data
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="LstCoveringValues"></param>
        public static void CapitalAndCoverings(OpenXmlElement xelement, List<BLCoverageValues> LstCoveringValues)
        {
            // The 5500 dxa width equals the two column widths used below (4000 + 1500), so the
            // columns fill the table exactly. Inside borders are None, so rows are not ruled off
            // from each other.
            Table table = new Table(
         new TableProperties(
                          new TableWidth() { Width = "5500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.None), Size = 2, Space = 0 },
                        new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.None), Size = 2, Space = 0 }
                    ), new TableLayout() { Type = TableLayoutValues.Fixed },
                    new TableLook() { Val = "04A0" }
        ));

            // The header row is built and appended before any data row, so it is always the first
            // row.
            var TabMasterData_Row = new TableRow();

            // This is the header cell. It is given a grid span of two below so that it covers both
            // data columns.
            var TableMasterData_Row_Celsl = new TableCell(
                  getTextParaMeterHeader("Coberturas e capitais",true,false,false));

            // An empty id still gives the table a style element with that value.
            string strTableStyleId = StyleSource.GetTableStyleId("TableCapitals");

            // GridSpan 2 merges the header cell across the description column and the value
            // column.
            var cnProperties = new TableCellProperties(new GridSpan() { Val = 2 });

            // The span properties become the cell's properties before the vertical alignment is
            // set on them.
            if (TableMasterData_Row_Celsl.TableCellProperties == null)
                TableMasterData_Row_Celsl.TableCellProperties = cnProperties;
            // The vertical alignment is set here whether the properties came from the span object
            // above or already existed on the cell.
            TableMasterData_Row_Celsl.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

            // The header cell is the row's only cell; its span stands in for the second column.
            TabMasterData_Row.Append(TableMasterData_Row_Celsl);
            // The style goes into the table's own properties.
            table.GetFirstChild<TableProperties>().PrependChild(new TableStyle() { Val = strTableStyleId });
            // The style is already in place when the header row is appended. Because TableStyle is
            // prepended, it comes first inside the table properties.
            table.Append(TabMasterData_Row);

            //Generating rows based on number of coverage values
            foreach (var LstCoveringValue in LstCoveringValues)
            {
                // Each item needs a new row object. An element that already sits in the table
                // cannot be appended a second time.
                TabMasterData_Row = new TableRow();

                // The description cell is 4000 dxa wide. "".PadLeft(10) yields ten spaces, which
                // are added after the text.
                TableMasterData_Row_Celsl = new TableCell(
                  new TableCellProperties(new TableCellWidth() { Width = "4000", Type = TableWidthUnitValues.Dxa })
                 ,getTextObsDetails(LstCoveringValue.dbCoverageDescription + "".PadLeft(10),
                                                                               false, false, false, "")
                  );
                // The value cell is 1500 dxa wide. The value goes through its ToString() and gets
                // the same ten trailing spaces.
                var TableMasterData_Row_Celsl2 = new TableCell(
                                                      new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa })
                                                     ,getTextObsDetails(LstCoveringValue.dbCoverageValue.ToString() + "".PadLeft(10), false, false, true, "")
                                                     );

                // Both cells were built with a properties element, so these checks normally find
                // one. The alignment is then added next to the width.
                if (TableMasterData_Row_Celsl.TableCellProperties == null)
                    TableMasterData_Row_Celsl.TableCellProperties = new TableCellProperties();
                if (TableMasterData_Row_Celsl2.TableCellProperties == null)
                    TableMasterData_Row_Celsl2.TableCellProperties = new TableCellProperties();
                TableMasterData_Row_Celsl.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                TableMasterData_Row_Celsl2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                // Description goes first and value second, matching the 4000/1500 column order.
                TabMasterData_Row.Append(TableMasterData_Row_Celsl);
                TabMasterData_Row.Append(TableMasterData_Row_Celsl2);
                table.Append(TabMasterData_Row);
            }

            // Inserts the table before the parent, not before xelement itself. This places the
            // table in front of the paragraph that holds the placeholder.
            xelement.Parent.InsertBeforeSelf(table);
            // Only the local reference is cleared. The table stays in the document because the
            // tree holds it.
            table = null;
        }
    }
}
