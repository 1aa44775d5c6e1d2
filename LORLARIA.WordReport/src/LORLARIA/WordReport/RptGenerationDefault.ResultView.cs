/*
 * Renders a list of execution result views as a styled Word table and inserts it into an open
 * document just before a placeholder element's parent. A caption row spanning both columns carries
 * the instance's running table number, and a header row follows. Then comes one row per result,
 * whose first cell holds a green or red image when the configured image file exists and a text
 * label otherwise. Images are linked through image parts added to the main document part, so the
 * package must be opened writable.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using WELMERIA.MSWord;
using System.IO;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using System.Linq;
using LORLARIA.WordReport.DataSource;
using System.Configuration;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

#endregion

namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault : AutoTableGeneration
    {

        /// <summary>
        /// Builds a numbered two-column table (indicator, description) from the given results and
        /// inserts it before the parent of xelement. An empty list still
        /// produces the title row and the header row.
        /// </summary>
        private void CheckListExecutionCheckListResultView(WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {

            // Fixed layout with a 9500 dxa (twentieths of a point) table width; border Size is in
            // eighths of a point, so 2 gives quarter-point lines, single on the outside and inset
            // between cells.
            Table table = new Table(new TableProperties(
                                        new TableWidth() { Width = "9500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) },
                                        new TableBorders(
                                            new TopBorder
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
                                            new BottomBorder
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
                                            }),
                                            new TableLayout() { Type = TableLayoutValues.Fixed },
                                            new TableLook() { Val = "04A0" }));



            // The style id is looked up by name from the style source and attached to the table
            // properties further down.
            string tblStyleId = StyleSource.GetTableStyleId("TableConclusion");

            TableRow tRow = new TableRow();
            // The counter lives on the instance and keeps its value between calls, so captions
            // number consecutively: if tblcount was 2 on entry, this caption reads "Tabela 3 -
            // ...".
            tblcount += 1;
            TableCell tCell = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Atenuantes/Agravantes", false, false));
            // Spanning 2 grid columns makes the caption cell stretch across both the indicator and
            // description columns.
            GridSpan spanCell = new GridSpan
            {
                Val = 2
            };
           
            TableCellProperties tcp = new TableCellProperties();
            NoWrap noWrap = new NoWrap();
            TableCellVerticalAlignment cellVertAlign = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

            tcp.Append(spanCell);
            tcp.Append(noWrap);
            tcp.Append(cellVertAlign);

            // Prepended rather than appended because cell properties must come before the
            // paragraph content inside a cell.
            tCell.PrependChild(tcp);
            tRow.Append(tCell);

            // The table's own properties get the style, even when tblStyleId is null or empty.
            table.GetFirstChild<TableProperties>().PrependChild(new TableStyle() { Val = tblStyleId });
            table.Append(tRow);

            // The header row uses the same widths as the data rows below: 500 dxa for the
            // indicator and 6000 dxa for the description.
            tRow = new TableRow();
            tCell = new TableCell(
                            new TableCellProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                            getTextParaMeterHeader("Tipo" + "".PadLeft(10), true, false));
            TableCell tCellDescription = new TableCell(
                            new TableCellProperties(new TableCellWidth { Width = "6000", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                            getTextParaMeterHeader(" Descrição " + "".PadLeft(10), true, false));

            tRow.Append(tCell);
            tRow.Append(tCellDescription);

            table.Append(tRow);
            // index only ever holds the position of the dot in a file name below; it is not a row
            // counter.
            int index = 0;

            foreach (var objParameters in LstExecutionChkResultView)
            {
                tRow = new TableRow();

                // If the DocumentFileLocation key is absent, the lookup returns null and
                // concatenation leaves just "Images\\", a path relative to the working directory.
                string directory = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";
                ImagePart imgPart;
                string r4relationshipId = string.Empty;

                // A new JPEG image part is created for every row before the code knows whether an
                // image will be shown, and its relationship id is what the image cell refers to.
                imgPart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);

                r4relationshipId = oDocument.MainDocumentPart.GetIdOfPart(imgPart);

                string newStr;
                // A null dbColorType fails this test the same as false, so results without a value
                // are shown as red.
                if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                {
                    // For "Green.jpg" the last dot is at position 5, and removing characters 0..4
                    // leaves ".jpg"; the red branch gives the same extension.
                    index = "Green.jpg".LastIndexOf(".");
                    newStr = "Green.jpg".Remove(0, index);
                }
                else
                {
                    index = "Red.jpg".LastIndexOf(".");
                    newStr = "Red.jpg".Remove(0, index);
                }

                // Image rendering is attempted only when the lower-cased extension is found in
                // Utilities.GetExtension(); otherwise the row falls back to a text label.
                if (Utilities.GetExtension().Contains(newStr.ToLower().ToString()))
                {
                    if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                    {
                        newStr = directory + "Green.jpg";
                    }
                    else
                    {
                        newStr = directory + "Red.jpg";
                    }

                    // When the file is missing from disk, the code falls back to the same
                    // plain-text labels as the extension check.
                    if (System.IO.File.Exists(newStr))
                    {
                        // This cell type from the WELMERIA.MSWord library is assigned to a
                        // Wordprocessing TableCell variable, so it derives from that class; the
                        // file path is passed twice along with the image part and its id.
                        tCell = new WELMERIA.MSWord.TableCell(imgPart, r4relationshipId, newStr.ToString(), newStr.ToString());
                    }
                    else
                    {
                        if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                        {
                            // The text fallback keeps the 500 dxa width so the column lines up
                            // with the header and with image rows.
                            tCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                                                  getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""));
                        }
                        else
                        {
                            tCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                                                 getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""));
                        }
                    }

                }
                else
                {
                    if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                    {
                        tCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                                              getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""));
                    }
                    else
                    {
                        tCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                                              getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""));
                    }
                }

                // A null dbColorDescription concatenates as empty text, so the cell then holds
                // only the ten padding spaces.
                tCellDescription = new TableCell(new TableCellProperties(new TableCellWidth { Width = "6000", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }),
                                      getTextObsDetails(objParameters.dbColorDescription + "".PadLeft(10), false, false, false, ""));

                // Cells are appended indicator first, then description, matching the header column
                // order.
                tRow.Append(tCell);

                tRow.Append(tCellDescription);

                table.Append(tRow);
            }


            // The table itself is what gets inserted into the document.

            xelement.Parent.InsertBeforeSelf(table);

            // Only the local reference is cleared; the table stays attached in the document tree
            // after the insert.
            table = null;

        }

    }
}
