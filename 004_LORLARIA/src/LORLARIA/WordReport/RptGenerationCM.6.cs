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
        /// expected to sit inside a container that can take a sibling paragraph. An empty list
        /// still yields the caption and header rows.
        /// </summary>
        private void CheckListExecutionCheckListResultView(WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {
            Paragraph par = new Paragraph();
            Table objTable = new Table(
                new TableProperties(
                    new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                        new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                        new TableLook() { Val = "04A0" },
                        new TableLayout() { Type = TableLayoutValues.Fixed }
                    )
                ));

            //Table
            DocumentFormat.OpenXml.Wordprocessing.Run objRun = new Run();
            string styleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableConclusion");
            TableStyle tableStyle, tableStyle1;
            TableProperties tableProperties;
            // tblcount is shared across the report, so each call takes the next caption number,
            // e.g. the third table is captioned "Tabela 3".
            tblcount = tblcount + 1;

            TableRow tableRow = new TableRow();

            TableCell tableCell = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Atenuantes/Agravantes", false, false));
            // The caption spans both columns of the rows below it.
            GridSpan gridSpan = new GridSpan { Val = 2 };
            TableCellProperties tableCellProperties = new TableCellProperties();
            NoWrap noWrap = new NoWrap();
            TableCellVerticalAlignment tableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            tableCellProperties.Append(gridSpan);
            tableCellProperties.Append(noWrap);
            tableCellProperties.Append(tableCellVerticalAlignment);
            if (!string.IsNullOrEmpty(styleId))
            {
                tableStyle = new TableStyle { Val = styleId };
                tableCellProperties.Append(tableStyle);
            }
            tableCell.Append(tableCellProperties);

            tableRow.Append(tableCell);

            tableProperties = new TableProperties();

            // A TableProperties element is appended before every row, each carrying the same style
            // id; this one is appended even when styleId is empty.
            tableStyle1 = new TableStyle { Val = styleId };
            tableProperties.Append(tableStyle1);
            objTable.Append(tableProperties);
            objTable.Append(tableRow);

            //Cell
            tableRow = new TableRow();
            // Column widths are 500 and 6000 twips against a 9500-twip table, so the columns do
            // not fill the declared table width.
            tableCell = new TableCell(getTextParaMeterHeader("Tipo" + "".PadLeft(10), true, true), new TableProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }));
            TableCell tableCell1 = new TableCell(getTextParaMeterHeader(" Descrição " + "".PadLeft(10), true, true), new TableProperties(new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }));
            if (!string.IsNullOrEmpty(styleId))
            {
                tableStyle = new TableStyle { Val = styleId };
                tableStyle1 = new TableStyle { Val = styleId };
                // Replacing TableCellProperties leaves only the style in the cell properties; the
                // width is passed to the constructor as a TableProperties child and is not
                // affected.
                tableCell.TableCellProperties = new TableCellProperties();
                tableCell.TableCellProperties.Append(tableStyle);
                tableCell1.TableCellProperties = new TableCellProperties();
                tableCell1.TableCellProperties.Append(tableStyle1);
            }
            tableRow.Append(tableCell);
            tableRow.Append(tableCell1);

            tableProperties = new TableProperties();

            tableStyle = new TableStyle { Val = styleId };
            tableProperties.Append(tableStyle);

            objTable.Append(tableProperties);

            objTable.Append(tableRow);

            int i = 0;
            foreach (BLExecutionResultView execR in LstExecutionChkResultView)
            {
                tableRow = new TableRow();
                // Path is the configured folder plus "Images\\", so the DocumentFileLocation
                // setting must end with a separator for the file to be found.
                string ImageFilePath = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";
                // A new image part is added to the package for every row, even when the row ends
                // up with a text marker and the part is never referenced by it.
                ImagePart imagePart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                string id = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

                string fineName = null;

                // Only a value of true selects green; false and null both select red.
                if (execR.dbColorType == true)
                {
                    // LastIndexOf(".") gives the start of the extension, so Remove(0, i) keeps
                    // ".jpg" for both markers.
                    i = "Green.jpg".LastIndexOf(".");
                    fineName = "Green.jpg".Remove(0, i);
                }
                else
                {
                    i = "Red.jpg".LastIndexOf(".");
                    fineName = "Red.jpg".Remove(0, i);
                }

                // The extension is taken from the fixed name, so this check depends only on what
                // Utilities.GetExtension returns, never on the row's data. When it passes and the
                // file exists, the cell gets an image; otherwise it falls back to the text marker.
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
                    if (System.IO.File.Exists(ImageFile))
                        tableCell = new WELMERIA.MSWord.TableCell(imagePart, id, ImageFile.ToString(), ImageFile.ToString());
                    else
                    {
                        if (execR.dbColorType == true)
                        {
                            tableCell = new TableCell(getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""), new TableProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }));
                        }
                        else
                        {
                            tableCell = new TableCell(getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""), new TableProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }));
                        }
                    }
                }
                else
                {
                    if (execR.dbColorType == true)
                    {
                        tableCell = new TableCell(getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""), new TableProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }));
                    }
                    else
                    {
                        tableCell = new TableCell(getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""), new TableProperties(new TableCellWidth { Width = "500", Type = TableWidthUnitValues.Dxa }));
                    }
                }

                // Description is padded with ten trailing spaces, matching the padding used on the
                // marker text and headers.
                tableCell1 = new TableCell(getTextObsDetails(execR.dbColorDescription + "".PadLeft(10), false, false, false, ""), new TableProperties(new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }));

                if (!string.IsNullOrEmpty(styleId))
                {
                    tableStyle = new TableStyle { Val = styleId };
                    tableStyle1 = new TableStyle { Val = styleId };

                    // Any cell properties already on the marker cell, including those set by the
                    // image cell constructor, are replaced by a set holding only the style.
                    tableCell.TableCellProperties = new TableCellProperties();
                    tableCell.TableCellProperties.Append(tableStyle);

                    tableCell1.TableCellProperties = new TableCellProperties();
                    tableCell1.TableCellProperties.Append(tableStyle1);
                }

                tableRow.Append(tableCell);
                tableRow.Append(tableCell1);

                tableProperties = new TableProperties();

                tableStyle = new TableStyle { Val = styleId };
                tableProperties.Append(tableStyle);

                objTable.Append(tableProperties);

                objTable.Append(tableRow);
            }
            objRun.Append(objTable);
            par.Append(objRun);
            // The table is wrapped in a run inside a new paragraph, which is inserted before
            // xelement's parent; the caller's element itself is left in place.
            xelement.Parent.InsertBeforeSelf(par);

            objTable = null;
            par = null;
            objRun = null;
        }
    }
}
