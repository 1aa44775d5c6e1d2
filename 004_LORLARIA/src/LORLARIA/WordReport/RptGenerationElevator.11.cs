using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using LORLARIA.WordReport.DataSource;
using System.Data.SqlClient;
using OpenXmlPowerTools;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Builds one two-column table with a row per entry in LstExecutionCorrectiveList, wraps it
        /// in a run and paragraph, and inserts it before the parent of xelement. An empty list
        /// still inserts a table with borders but no rows.
        /// </summary>
        public static void CalculationHeaderDescriptionValue(DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            Paragraph objparagraphTable = new Paragraph();

            string HeaderDescripionValue = string.Empty;
            //---------------------------DATA FOR ROW-------------------------
            Table objTable2 = new Table(
                new TableProperties(
                   new TableWidth() { Width = "2800", Type = TableWidthUnitValues.Dxa },
                     new TableBorders(
                      new TopBorder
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
                      new LeftBorder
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
                      },
                       new TableLook()
                       {
                           Val = "04A0"
                       },
                       new TableLayout { Type = TableLayoutValues.Fixed }
                  )));


            Run objRunTable = new Run();
            TableCellProperties tblCellProp = new TableCellProperties();
            TableCellProperties tblCellProp1 = new TableCellProperties();
            TableRow tbRow = new TableRow();
            // An empty or null style id skips the per-cell style below; the table properties still
            // get a TableStyle whose Val is that value.
            string tblStyle = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation3");
           
            TableStyle tblStyleElement = new TableStyle() { Val = tblStyle };

            TableStyle tblStyleElement1 = new TableStyle() { Val = tblStyle };

            TableProperties objtableProperties = new TableProperties();


            foreach (BLExecutionResultHeader act in LstExecutionCorrectiveList)
            {

                tblStyleElement = new TableStyle() { Val = tblStyle };
                // A new TableProperties is made for each entry and appended to the table before
                // each row, so the table ends up holding one properties element per row.
                objtableProperties = new TableProperties();
                objtableProperties.Append(tblStyleElement);


                tbRow = new TableRow();
                // Ten spaces are padded onto the range text. Only the entry with dbSno equal to 1
                // passes true for the two flags that style the first entry differently.
                TableCell tableCellAsObservationNo = new TableCell(
                                        getTextObsDetails((act.dbRange + "".PadLeft(10)), act.dbSno == 1 ? true : false, act.dbSno == 1 ? true : false, false, string.Empty),
                                        new TableProperties(
                                            new TableCellWidth()
                                            {
                                                Width = "1300",
                                                Type = TableWidthUnitValues.Dxa
                                            }));

                // The description cell passes true as the fourth flag where the range cell passes
                // false, which is the only difference between the two calls.
                TableCell tableCellAsObservationDescription = new TableCell(
                                        getTextObsDetails((act.dbDescription + "".PadLeft(10)), act.dbSno == 1 ? true : false, act.dbSno == 1 ? true : false, true, string.Empty),
                                        new TableProperties(
                                            new TableCellWidth()
                                            {
                                                Width = "1500",
                                                Type = TableWidthUnitValues.Dxa
                                            }));

                // New TableCellProperties and TableStyle objects are made for each cell because an
                // Open XML element can have only one parent; reusing one instance across cells or
                // rows would fail when it is appended a second time.
                if (!string.IsNullOrEmpty(tblStyle))
                {
                    tblCellProp = new TableCellProperties();
                    tblCellProp1 = new TableCellProperties();
                    tblStyleElement = new TableStyle() { Val = tblStyle };
                    tblStyleElement1 = new TableStyle() { Val = tblStyle };

                    tblCellProp.Append(tblStyleElement);
                    tblCellProp1.Append(tblStyleElement1);

                    tableCellAsObservationNo.Append(tblCellProp);
                    tableCellAsObservationDescription.Append(tblCellProp1);


                }

                // When the style is empty the cells have no TableCellProperties yet, so one is
                // created here so that the vertical alignment can always be set.
                if (tableCellAsObservationNo.TableCellProperties == null)
                {
                    tableCellAsObservationNo.TableCellProperties = new TableCellProperties();
                }
                if (tableCellAsObservationDescription.TableCellProperties == null)
                {
                    tableCellAsObservationDescription.TableCellProperties = new TableCellProperties();
                }
                // Every cell is centred vertically whatever the style, so a short range sits level
                // with a description that wraps onto several lines.
                tableCellAsObservationNo.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                { Val = TableVerticalAlignmentValues.Center };

                tableCellAsObservationDescription.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                { Val = TableVerticalAlignmentValues.Center };

                tbRow.Append(tableCellAsObservationNo);
                tbRow.Append(tableCellAsObservationDescription);
                objTable2.Append(objtableProperties);
                objTable2.Append(tbRow);







            }
            objRunTable.Append(objTable2);
            objparagraphTable.Append(objRunTable);
            // The paragraph is put before the parent of xelement, not before xelement itself, so
            // the table lands ahead of the whole placeholder paragraph.
            xelement.Parent.InsertBeforeSelf(objparagraphTable);

            //Release Object
            objTable2 = null;
            objparagraphTable = null;
            objRunTable = null;

        }
    }    

}
