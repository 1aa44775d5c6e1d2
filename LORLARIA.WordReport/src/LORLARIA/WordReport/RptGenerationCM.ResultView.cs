/*
 * Builds a two-column Word table of aggravating and mitigating factors from a list of execution
 * result views and places it in the open document. A caption row numbered from the shared tblcount
 * field is added first, then a header row, then one row per item. Each item row pairs a green or
 * red marker with the item's description. The marker is an image from the configured images folder
 * when the ".jpg" extension is accepted and the file exists, and otherwise the word "Green" or
 * "Red". The finished table is inserted before the parent of the element the caller passes in.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Builds the factors table and inserts it before the parent of xelement, so xelement is
        /// expected to sit inside a container that can take a sibling table. An empty list
        /// still yields the caption and header rows.
        /// </summary>
        private void CheckListExecutionCheckListResultView(WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {
            // Widths are in dxa (twentieths of a point), so 9500 is about 6.6 inches. A fixed
            // layout keeps the column widths from being resized to fit their content.
            Table objTable = new Table(
                new TableProperties(
                    new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                        new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                        new TableLayout() { Type = TableLayoutValues.Fixed },
                        new TableLook() { Val = "04A0" }
                ));

            //Table
            string styleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableConclusion");
            // tblcount is shared with other table builders in this class, so captions number on
            // across the document: if it is 3 on entry, the caption reads "Tabela 4 -
            // Atenuantes/Agravantes".
            tblcount = tblcount + 1;

            TableRow tableRow = new TableRow();

            TableCell tableCell = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Atenuantes/Agravantes", false, false));
            // The caption cell spans both grid columns so it covers the width of the two-column
            // body below it.
            GridSpan gridSpan = new GridSpan { Val = 2 };
            TableCellProperties tableCellProperties = new TableCellProperties();
            NoWrap noWrap = new NoWrap();
            TableCellVerticalAlignment tableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            tableCellProperties.Append(gridSpan);
            tableCellProperties.Append(noWrap);
            tableCellProperties.Append(tableCellVerticalAlignment);
            // Cell properties are prepended rather than appended because the schema requires them
            // to be the cell's first child, ahead of the caption paragraph.
            tableCell.PrependChild(tableCellProperties);

            tableRow.Append(tableCell);

            // The style id goes into the table's own properties, even when styleId is empty.
            objTable.GetFirstChild<TableProperties>().PrependChild(new TableStyle { Val = styleId });
            objTable.Append(tableRow);

            //Cell
            tableRow = new TableRow();
            // The header widths of 500 and 6000 dxa match the widths of the data cells below.
            // Adding "".PadLeft(10) appends ten spaces to each label.
            tableCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader("Tipo" + "".PadLeft(10), true, true));
            TableCell tableCell1 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader(" Descrição " + "".PadLeft(10), true, true));
            tableRow.Append(tableCell);
            tableRow.Append(tableCell1);

            objTable.Append(tableRow);

            int i = 0;
            foreach (BLExecutionResultView execR in LstExecutionChkResultView)
            {
                tableRow = new TableRow();
                // The setting is concatenated directly with "Images\\", so it must already end in
                // a path separator. A missing setting leaves the path as just "Images\\".
                string ImageFilePath = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";
                // A new JPEG image part is added to the main document part for every row, and its
                // relationship id is what the image cell refers to.
                ImagePart imagePart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                string id = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

                string fineName = null;

                if (execR.dbColorType == true)
                {
                    // For "Green.jpg", LastIndexOf gives 5, and Remove(0, 5) keeps ".jpg". The
                    // same steps on "Red.jpg" also give ".jpg", so fineName is ".jpg" for either
                    // color.
                    i = "Green.jpg".LastIndexOf(".");
                    fineName = "Green.jpg".Remove(0, i);
                }
                else
                {
                    i = "Red.jpg".LastIndexOf(".");
                    fineName = "Red.jpg".Remove(0, i);
                }

                // The image path is tried only when Utilities.GetExtension() contains the
                // lower-cased extension. Otherwise the text marker in the else branch is used.
                if (Utilities.GetExtension().Contains(fineName.ToLower().ToString()))
                {
                    string ImageFile;
                    if (execR.dbColorType == true)
                    {
                        ImageFile = ImageFilePath + "Green.jpg";
                    }
                    else
                    {
                        ImageFile = ImageFilePath + "Red.jpg";
                    }
                    // If the image file is missing, the cell falls back to the same text marker
                    // used when the extension is not accepted.
                    if (System.IO.File.Exists(ImageFile))
                        tableCell = new WELMERIA.MSWord.TableCell(imagePart, id, ImageFile.ToString(), ImageFile.ToString());
                    else
                    {
                        if (execR.dbColorType == true)
                        {
                            tableCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""));
                        }
                        else
                        {
                            tableCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""));
                        }
                    }
                }
                else
                {
                    if (execR.dbColorType == true)
                    {
                        tableCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""));
                    }
                    else
                    {
                        tableCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""));
                    }
                }

                // The description cell is 6000 dxa wide to line up with the header cell. The
                // description also gets ten trailing spaces.
                tableCell1 = new TableCell(new TableCellProperties(new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(execR.dbColorDescription + "".PadLeft(10), false, false, false, ""));

                tableRow.Append(tableCell);
                tableRow.Append(tableCell1);

                objTable.Append(tableRow);
            }
            // The table is inserted before xelement's parent; the caller's element itself is left
            // in place.
            xelement.Parent.InsertBeforeSelf(objTable);

            objTable = null;
        }
    }
}
