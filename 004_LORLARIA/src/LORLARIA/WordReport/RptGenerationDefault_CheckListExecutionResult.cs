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
        /// inserts it, wrapped in a paragraph, before the parent of xelement. An empty list still
        /// produces the title row and the header row.
        /// </summary>
        private void CheckListExecutionCheckListResultView(WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {

            Paragraph newParagraph = new Paragraph();
            Table table = new Table(new TableProperties(
                                        new TableWidth() { Width = "9500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) },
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
                                            new TableLook() { Val = "04A0" },
                                            new TableLayout() { Type = TableLayoutValues.Fixed })));



            Run run = new Run();

            string tblStyleId = StyleSource.GetTableStyleId("TableConclusion");
            TableStyle tblStyle;

            TableRow tRow = new TableRow();
            // tblcount is shared state that numbers every table in the report; incrementing it
            // here gives this table the next caption number, e.g. after 3 earlier tables the
            // caption reads "Tabela 4 - Atenuantes/Agravantes".
            tblcount += 1;
            TableCell tCell = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Atenuantes/Agravantes", false, false));
            // The title cell spans both grid columns so the caption runs across the full table
            // width.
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


            // The style is added to the cell only when the style lookup returned a value; an empty
            // id leaves the cell unstyled.
            if (!string.IsNullOrEmpty(tblStyleId))
            {
                tblStyle = new TableStyle() { Val = tblStyleId };
                tcp.Append(tblStyle);
            }

            tCell.Append(tcp);
            tRow.Append(tCell);

            TableProperties tblProp = new TableProperties();
            // Unlike the cell branch above, this always writes a TableStyle, even when tblStyleId
            // is null or empty.
            tblStyle = new TableStyle() { Val = tblStyleId };
            tblProp.Append(tblStyle);
            // Widths are in dxa (twentieths of a point), so 9500 is 475 points; the header cells
            // below use 500 and 6000 dxa.
            tblProp.TableWidth = new TableWidth() { Width = "9500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) };

            table.Append(tblProp);
            table.Append(tRow);

            tRow = new TableRow();
            tCell = new TableCell(
                            getTextParaMeterHeader("Tipo" + "".PadLeft(10), true, false),
                            new TableProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
            TableCell tCellDescription = new TableCell(
                            getTextParaMeterHeader(" Descrição " + "".PadLeft(10), true, false),
                            new TableProperties(new TableCellWidth { Width = "6000", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
            if (!string.IsNullOrEmpty(tblStyleId))
            {
                tblStyle = new TableStyle() { Val = tblStyleId };
                // Assigning TableCellProperties replaces the cell's existing properties element,
                // so the width given in the constructor may not survive when a style id exists.
                tCell.TableCellProperties = new TableCellProperties();
                tCell.TableCellProperties.Append(tblStyle);
                tblStyle = new TableStyle() { Val = tblStyleId };
                tCellDescription.TableCellProperties = new TableCellProperties();
                tCellDescription.TableCellProperties.Append(tblStyle);
            }

            tRow.Append(tCell);
            tRow.Append(tCellDescription);

            tblProp = new TableProperties();
            tblStyle = new TableStyle() { Val = tblStyleId };
            tblProp.Append(tblStyle);
            tblProp.TableWidth = new TableWidth() { Width = "9500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) };

            // A fresh TableProperties is appended before each row, so the table holds one
            // properties element per row as well as the one passed to the constructor.
            table.Append(tblProp);
            table.Append(tRow);
            int index = 0;

            foreach (var objParameters in LstExecutionChkResultView)
            {
                tRow = new TableRow();

                // The image folder is the DocumentFileLocation setting plus "Images\", so that
                // setting must end with a path separator for the file paths to resolve.
                string directory = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";
                ImagePart imgPart;
                string r4relationshipId = string.Empty;

                // An image part and its relationship id are created for every row, including rows
                // that end up showing the colour name as text instead of an image.
                imgPart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);

                r4relationshipId = oDocument.MainDocumentPart.GetIdOfPart(imgPart);

                string newStr;
                // A null dbColorType is treated like false, so every row that is not explicitly
                // true gets the red indicator.
                if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                {
                    // This takes the extension with its dot, e.g. "Green.jpg" gives ".jpg", which
                    // is then checked against the allowed extensions from Utilities.GetExtension.
                    index = "Green.jpg".LastIndexOf(".");
                    newStr = "Green.jpg".Remove(0, index);
                }
                else
                {
                    index = "Red.jpg".LastIndexOf(".");
                    newStr = "Red.jpg".Remove(0, index);
                }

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

                    // If the image file is missing, the row falls back to the text "Green" or
                    // "Red" rather than failing.
                    if (System.IO.File.Exists(newStr))
                    {
                        tCell = new WELMERIA.MSWord.TableCell(imgPart, r4relationshipId, newStr.ToString(), newStr.ToString());
                    }
                    else
                    {
                        if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                        {
                            tCell = new TableCell(getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""),
                                                  new TableProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
                        }
                        else
                        {
                            tCell = new TableCell(getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""),
                                                 new TableProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
                        }
                    }

                }
                else
                {
                    if (objParameters.dbColorType != null && objParameters.dbColorType == true)
                    {
                        tCell = new TableCell(getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""),
                                              new TableProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
                    }
                    else
                    {
                        tCell = new TableCell(getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""),
                                              new TableProperties(new TableCellWidth { Width = "500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
                    }
                }

                // A null dbColorDescription becomes an empty string in the concatenation, so the
                // row still has a description cell, padded with ten spaces.
                tCellDescription = new TableCell(getTextObsDetails(objParameters.dbColorDescription + "".PadLeft(10), false, false, false, ""),
                                      new TableProperties(new TableCellWidth { Width = "6000", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) }));
                if (!string.IsNullOrEmpty(tblStyleId))
                {
                    tblStyle = new TableStyle() { Val = tblStyleId };
                    tCell.TableCellProperties = new TableCellProperties();
                    tCell.TableCellProperties.Append(tblStyle);
                    tblStyle = new TableStyle() { Val = tblStyleId };
                    tCellDescription.TableCellProperties = new TableCellProperties();
                    tCellDescription.TableCellProperties.Append(tblStyle);
                }

                tRow.Append(tCell);

                tRow.Append(tCellDescription);

                tblProp = new TableProperties();
                tblStyle = new TableStyle() { Val = tblStyleId };
                tblProp.Append(tblStyle);
                tblProp.TableWidth = new TableWidth() { Width = "9500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) };

                table.Append(tblProp);
                table.Append(tRow);
            }


            // The whole table is appended inside a run inside a paragraph, and that paragraph is
            // what gets inserted into the document.
            run.Append(table);
            newParagraph.Append(run);

            // The table is placed before xelement's parent, not before xelement itself, so
            // xelement must have a parent or this line throws.
            xelement.Parent.InsertBeforeSelf(newParagraph);

            table = null;
            newParagraph = null;
            run = null;

        }

    }
}
