/*
 * Builds a bordered, fixed-layout Word table from a list of result headers and places it in an
 * existing Open XML document. Element 0 of the list supplies a header row whose one cell spans
 * both columns. Every item whose dbSno is not 1 then becomes a two-cell body row with its range
 * and its description. Rows with dbSno 3 and 5 share one cell fill, and rows with dbSno 4 and 6
 * share another. The finished table is inserted ahead of the parent of the element passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A28 = DocumentFormat.OpenXml.Office2010.Drawing;
using VML = DocumentFormat.OpenXml.Vml;
using OpenXmlPowerTools;
using System.Linq;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;

//Calculation Sheet 
namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Header, range and description table of the calculations
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="LstExecutionCorrectiveList"></param>
        public static void CalculationHeaderDescriptionFormula(OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            Table table = new Table();
            string tableStyleId = string.Empty;
            // Widths are in dxa, twentieths of a point. The table's 7300 equals the 1300 range
            // cell plus the 6000 description cell set for each body row, so changing one of these
            // means changing the others to keep the fixed layout aligned.
            table.Append(
                     new TableProperties(
                         new TableWidth()
                         {
                             Width = "7300",
                             Type = TableWidthUnitValues.Dxa
                         },
                         new TableBorders(
                             new TopBorder()
                             {
                                 Val = BorderValues.Single,
                                 Size = 2,
                                 Space = 0
                             },
                             new LeftBorder()
                             {
                                 Val = BorderValues.Single,
                                 Size = 2,
                                 Space = 0
                             },
                             new BottomBorder()
                             {
                                 Val = BorderValues.Single,
                                 Size = 2,
                                 Space = 0
                             },
                             new RightBorder()
                             {
                                 Val = BorderValues.Single,
                                 Size = 2,
                                 Space = 0
                             },
                             new InsideHorizontalBorder()
                             {
                                 Val = BorderValues.Inset,
                                 Size = 2,
                                 Space = 0
                             },
                             new InsideVerticalBorder()
                             {
                                 Val = BorderValues.Inset,
                                 Size = 2,
                                 Space = 0
                             }),
                         new TableLayout() { Type = TableLayoutValues.Fixed },
                         new TableLook() { Val = "04A0" }
                     )
                 );

            // The style is looked up by name. It is later prepended to the table properties, so it
            // sits ahead of the width, borders, layout and look elements appended above.
            tableStyleId = StyleSource.GetTableStyleId("TableCalculation2");
            TableRow headerRow = new TableRow();
            TableStyle tableStyle = new TableStyle() { Val = tableStyleId };
            TableStyle tableStyle1 = new TableStyle() { Val = tableStyleId };

            #region Bound the content


            // The list is indexed without a check, so an empty list throws
            // ArgumentOutOfRangeException here. The header text comes from element 0 whatever its
            // dbSno is, while the loop below filters on dbSno rather than on position.
            TableCell headerCell = new TableCell(
                                         getTextObsHeaderSpecial(LstExecutionCorrectiveList[0].dbRange, true, true)
                                         );
            TableCell descriptionCell = new TableCell();
            // A span of 2 lets the single header cell cover both body columns. The properties are
            // prepended so they come first in the cell, ahead of the content returned by
            // getTextObsHeaderSpecial.
            GridSpan gridSpan = new GridSpan() { Val = 2 };
            TableCellProperties tableCellProperties = new TableCellProperties();
            TableCellProperties tableCellProperties1 = new TableCellProperties();
            NoWrap noWrap = new NoWrap();

            tableCellProperties.Append(gridSpan);
            tableCellProperties.Append(noWrap);
            headerCell.PrependChild(tableCellProperties);
            headerRow.Append(headerCell);

            #endregion Bound the content

            // The style goes into the table's own properties.
            table.GetFirstChild<TableProperties>().PrependChild(tableStyle);
            table.Append(headerRow);

            // Items keep their list order. Every item with dbSno 1 is left out, duplicates
            // included, so a list numbered 1 to 6 yields five body rows.
            foreach (BLExecutionResultHeader resultHeader in LstExecutionCorrectiveList.Where(p => p.dbSno != 1))
            {
                string backgroundColor = string.Empty;

                TableRow bodyRow = new TableRow();

                // A dbSno outside 3 to 6 leaves backgroundColor empty, which skips the shading
                // below and passes an empty colour to getTextObsDetails.
                if (resultHeader.dbSno == 3 || resultHeader.dbSno == 5)
                {
                    backgroundColor = "ff0000";
                }
                else if (resultHeader.dbSno == 4 || resultHeader.dbSno == 6)
                {
                    backgroundColor = "00b050";
                }

                // "".PadLeft(10) yields ten blanks, which are appended to the range text. The
                // first flag is true only for dbSno 2, the same rule the description cell uses.
                headerCell = new TableCell(
                                new TableCellProperties(
                                    new TableCellWidth { Width = "1300", Type = TableWidthUnitValues.Dxa }
                                ),
                                getTextObsDetails(resultHeader.dbRange + "".PadLeft(10), (resultHeader.dbSno == 2) ? true : false, true, false, backgroundColor)
                            );

                // Rows with dbSno 2 or below get neither shading nor no-wrap. Rows with dbSno 7 or
                // more get no-wrap but no shading, because their colour is empty.
                if (resultHeader.dbSno >= 3)
                {
                    // The cell's own properties, which hold its width, take the shading and
                    // no-wrap. A fresh NoWrap is built for every row because an Open XML element
                    // can have only one parent.
                    tableCellProperties = headerCell.TableCellProperties;
                    noWrap = new NoWrap();

                    if (!string.IsNullOrEmpty(backgroundColor))
                    {
                        // A Clear pattern with an automatic colour fills the cell solidly with the
                        // Fill value; for example, a dbSno 3 row gets fill ff0000.
                        Shading shadingTemp = new Shading();
                        shadingTemp.Val = ShadingPatternValues.Clear;
                        shadingTemp.Color = "auto";
                        shadingTemp.Fill = backgroundColor;
                        tableCellProperties.Append(shadingTemp);
                    }

                    tableCellProperties.Append(noWrap);
                }

                // The description cell has the same trailing padding and the same dbSno 2 flag,
                // but it never gets a colour or shading, so only the range column is tinted.
                descriptionCell = new TableCell(
                                new TableCellProperties(
                                    new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }
                                ),
                                getTextObsDetails(resultHeader.dbDescription + "".PadLeft(10), (resultHeader.dbSno == 2) ? true : false, false, false, "")
                            );

                bodyRow.Append(headerCell);
                bodyRow.Append(descriptionCell);

                table.Append(bodyRow);
            }

            // The table goes before the parent of the given element, not before the element
            // itself, so the table lands ahead of the whole block that holds that spot.
            xelement.Parent.InsertBeforeSelf<Table>(table);

            table = null;
        }
    }
}
