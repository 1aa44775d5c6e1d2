/*
 * Renders a list of execution result entries as a Word table and inserts it into an OpenXML
 * document ahead of a given element. The method builds a bordered, fixed-layout table, adds a
 * caption row numbered from the shared tblcount counter and a column-header row, then adds one row
 * per entry. Each entry row pairs a colour marker with the entry's description. The marker is a
 * Green or Red image from a configured folder when the extension is accepted and the file exists,
 * and the plain word otherwise. The finished table is placed before the parent of the supplied
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.IO;
using WELMERIA.MSWord;
using PI.TranslationLayer;
using DocumentFormat.OpenXml.CustomProperties;
using System.Configuration;
using LORLARIA.WordReport.DataSource;
using System.Data.OleDb;
using LORLARIA.WordReport;
using System.Data.SqlClient;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        #region Private Methods

        /// <summary>
        /// Builds and inserts the table from LstExecutionChkResultView; oDocument supplies the main
        /// part that image parts are added to, and xelement marks where the table lands. An empty
        /// list still yields a table with just the caption and header rows, and tblcount is still
        /// advanced.
        /// </summary>
        private void CheckListExecutionCheckListResultView(DocumentFormat.OpenXml.Packaging.WordprocessingDocument oDocument, DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {
            // Widths are in dxa (twentieths of a point), so 9500 is the whole table width; border
            // Size is in eighths of a point. Outer edges use single lines and inner grid lines use
            // inset lines.
            Table oTable = new Table(
                                             new TableProperties(
                                                                 new TableWidth
                                                                 {
                                                                     Width = "9500",
                                                                     Type = TableWidthUnitValues.Dxa
                                                                 },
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
                                                                                    new TableLayout
                                                                                    {
                                                                                        Type = TableLayoutValues.Fixed
                                                                                    },
                                                                                    new TableLook
                                                                                    {
                                                                                        Val = "04A0"
                                                                                    }));
            // The style id is looked up by name and applied to the table properties further down.
            string strStyle = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableConclusion");


            TableRow row = new TableRow();
            // tblcount is shared across the class, so each call consumes the next table number;
            // the first call on a fresh counter of 0 produces "Tabela 1".
            tblcount++;
            // The caption sits in one cell that spans both columns through the GridSpan of 2 set
            // below.
            TableCell cell = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - Atenuantes/Agravantes", false, false));
            GridSpan span = new GridSpan { Val = 2 };
            TableCellProperties tblCellProps = new TableCellProperties();
            NoWrap wrap = new NoWrap();
            TableCellVerticalAlignment verticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };


            // Span, no-wrap and vertical centring all go into one properties element so the
            // caption cell carries a single set of cell properties.
            tblCellProps.Append(span);
            tblCellProps.Append(wrap);
            tblCellProps.Append(verticalAlignment);

            // PrependChild puts the properties first in the cell, ahead of the caption content
            // already passed to the constructor.
            cell.PrependChild(tblCellProps);
            row.Append(cell);
            // The table's own properties carry the style.
            oTable.GetFirstChild<TableProperties>().PrependChild(new TableStyle { Val = strStyle });
            oTable.Append(row);
            // A fresh row object is needed here; the caption row is already appended to the table.
            row = new TableRow();

            // Column widths 500 and 6000 give 6500 dxa, which is less than the 9500 table width
            // set above. Each header label gets ten spaces appended by PadLeft on an empty string.
            cell = new TableCell(new TableCellProperties(
                                new TableCellWidth
                                {
                                    Width = "500",
                                    Type = TableWidthUnitValues.Dxa
                                }), getTextParaMeterHeader("Tipo" + ("".PadLeft(10)), true, false)
                                );

            TableCell descCell = new TableCell(new TableCellProperties(
                                new TableCellWidth
                                {
                                    Width = "6000",
                                    Type = TableWidthUnitValues.Dxa
                                }), getTextParaMeterHeader(" Descrição " + ("".PadLeft(10)), true, false));

            row.Append(cell);
            row.Append(descCell);
            oTable.Append(row);


            // Each entry becomes exactly one row of two cells, in list order.
            foreach (BLExecutionResultView oRow in LstExecutionChkResultView)
            {
                row = new TableRow();
                // The image folder is the DocumentFileLocation app setting with "Images\\"
                // appended directly, so the setting must end with a path separator for the join to
                // be correct.
                string strImagePath = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";

                // A new JPEG image part and its relationship id are created for every entry,
                // before the code knows whether an image will be shown.
                ImagePart imagePart1 = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                string rId1 = oDocument.MainDocumentPart.GetIdOfPart(imagePart1);

                int index = 0;

                string clrImage;
                // Only a dbColorType equal to true selects Green; any other value selects Red.
                if (oRow.dbColorType == true)
                {
                    // The extension is cut from the fixed file name. LastIndexOf(".") on
                    // "Green.jpg" is 5, and Remove(0, 5) leaves ".jpg"; "Red.jpg" gives index 3
                    // and also ".jpg".
                    index = "Green.jpg".LastIndexOf(".");
                    clrImage = "Green.jpg".Remove(0, index);
                }
                else
                {
                    index = "Red.jpg".LastIndexOf(".");
                    clrImage = "Red.jpg".Remove(0, index);
                }

                // The image route is used only when the extension list from
                // Utilities.GetExtension() contains the lower-cased ".jpg".
                if (Utilities.GetExtension().Contains(clrImage.ToLower().ToString()))
                {
                    string strIMageDestTab;
                    if (oRow.dbColorType == true)
                    {
                        strIMageDestTab = strImagePath + "Green.jpg";
                    }
                    else
                    {
                        strIMageDestTab = strImagePath + "Red.jpg";
                    }

                    // A missing image file falls back to the text marker rather than failing.
                    if (File.Exists(strIMageDestTab))
                    {
                        // The WELMERIA.MSWord cell is given the image part, its relationship id
                        // and the file path twice, so the picture in the cell is bound to the part
                        // created for this row.
                        cell = new WELMERIA.MSWord.TableCell(imagePart1, rId1, strIMageDestTab.ToString(), strIMageDestTab.ToString());
                    }
                    else
                    {
                        // This text fallback matches the one used when the extension is not
                        // accepted: a 500-dxa cell holding "Green" or "Red" with ten trailing
                        // spaces.
                        if (oRow.dbColorType == true)
                        {
                            cell = new TableCell(new TableCellProperties(
                            new TableCellWidth
                            {
                                Width = "500",
                                Type = TableWidthUnitValues.Dxa
                            }), getTextObsDetails("Green" + ("".PadLeft(10)), false, false, false, ""));
                        }
                        else
                        {
                            cell = new TableCell(new TableCellProperties(
                             new TableCellWidth
                             {
                                 Width = "500",
                                 Type = TableWidthUnitValues.Dxa
                             }), getTextObsDetails("Red" + ("".PadLeft(10)), false, false, false, ""));
                        }
                    }
                }
                else
                {
                    // Reached when the extension is not in the accepted list; the colour is then
                    // shown only as text.
                    if (oRow.dbColorType == true)
                    {
                        cell = new TableCell(new TableCellProperties(
                         new TableCellWidth
                         {
                             Width = "500",
                             Type = TableWidthUnitValues.Dxa
                         }), getTextObsDetails("Green" + ("".PadLeft(10)), false, false, false, ""));
                    }
                    else
                    {
                        cell = new TableCell(new TableCellProperties(
                            new TableCellWidth
                            {
                                Width = "500",
                                Type = TableWidthUnitValues.Dxa
                            }), getTextObsDetails("Red" + ("".PadLeft(10)), false, false, false, ""));
                    }
                }

                // The description cell mirrors the 6000-dxa header column and shows
                // dbColorDescription followed by ten spaces.
                descCell = new TableCell(new TableCellProperties(
                                    new TableCellWidth
                                    {
                                        Width = "6000",
                                        Type = TableWidthUnitValues.Dxa
                                    }), getTextObsDetails(oRow.dbColorDescription + ("".PadLeft(10)), false, false, false, "")
                                    );

                // The marker cell is appended first so it lines up under the "Tipo" header and the
                // description under "Descrição".
                row.Append(cell);
                row.Append(descCell);
                oTable.Append(row);

            }

            // The finished table itself is what gets inserted into the document.
            // The table goes before xelement's parent, not before xelement itself. So xelement
            // must have a parent, such as the run or paragraph of a placeholder, or this call
            // throws.
            xelement.Parent.InsertBeforeSelf(oTable);

            // Clearing the local reference has no effect on the table, which is now part of the
            // document tree.
            oTable = null;
        }
        #endregion
    }
}
