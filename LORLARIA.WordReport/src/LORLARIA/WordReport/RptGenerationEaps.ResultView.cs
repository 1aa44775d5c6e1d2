/*
 * Builds a Word table from a list of result views and inserts it into an open
 * WordprocessingDocument, in front of the parent of a given element. The table has a caption row
 * spanning both columns, a header row with type and description labels, and then one row for each
 * BLExecutionResultView. In each item row the first cell shows a green or red JPEG chosen by
 * dbColorType, or the text Green or Red when the image cannot be used, and the second cell shows
 * dbColorDescription. The caption number comes from the shared tblcount field, so numbering
 * depends on the order in which tables are generated.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;       // DbProviderFactories

#region OpenXml Classes Reference
using Wres = DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using Wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
#endregion OpenXml Classes Reference

using WELMERIA.MSWord;
using WELMERIA.Utilities;

using LORLARIA.WordReport.DataSource;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {

    #region CheckListExecutionCheckListResultView
        /// <summary>
        /// Appends nothing until every row is built and then inserts the finished table in a single
        /// step. An empty list still yields the caption and header rows. A null list throws at the
        /// foreach loop before anything is inserted, although tblcount will already have been
        /// advanced.
        /// </summary>
        private void CheckListExecutionCheckListResultView(WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {

            // Sets a fixed-layout table 9500 dxa wide, where dxa is twentieths of a point, so Word
            // keeps the given cell widths instead of autofitting. It uses single outer borders and
            // inset inner borders, all of size 2.
            Wres.Table oTable = new Wres.Table(new Wres.TableProperties(new Wres.TableWidth() { Width = "9500", Type = Wres.TableWidthUnitValues.Dxa }, new Wres.TableBorders(new Wres.TopBorder() { Val = new EnumValue<Wres.BorderValues>(Wres.BorderValues.Single), Size = 2U, Space = 0U }, new Wres.LeftBorder() { Val = new EnumValue<Wres.BorderValues>(Wres.BorderValues.Single), Size = 2U, Space = 0U }, new Wres.BottomBorder() { Val = new EnumValue<Wres.BorderValues>(Wres.BorderValues.Single), Size = 2U, Space = 0U }, new Wres.RightBorder() { Val = new EnumValue<Wres.BorderValues>(Wres.BorderValues.Single), Size = 2U, Space = 0U }, new Wres.InsideHorizontalBorder() { Val = new EnumValue<Wres.BorderValues>(Wres.BorderValues.Inset), Size = 2U, Space = 0U }, new Wres.InsideVerticalBorder() { Val = new EnumValue<Wres.BorderValues>(Wres.BorderValues.Inset), Size = 2U, Space = 0U }), new Wres.TableLayout() { Type = Wres.TableLayoutValues.Fixed }, new Wres.TableLook() { Val = "04A0" }));

            // The style id is looked up under the name TableConclusion, and the variable name is
            // kept as it stands.
            string strPageNumCaption = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableConclusion");

            Wres.TableRow oTblRow;
            Wres.TableCell oTblCell;
            Wres.TableCell oTableCell;
            Wres.GridSpan oGridSpan;
            Wres.TableCellProperties oTableCellProperties;
            Wres.NoWrap oNoWrap;
            Wres.TableCellVerticalAlignment oTableCellVerticalAlignment;
            Wres.TableStyle oTableStyle;

            oTblRow = new Wres.TableRow();
            // Advances the counter before the caption is built, so the first table gets 1 when
            // tblcount starts at 0.
            tblcount = tblcount + 1;

            string strTable = LORLARIA.TranslationLayer.Translation.GetString("lblEaps_Table", "Tabela");
            string lblMigrating = LORLARIA.TranslationLayer.Translation.GetString("lblEaps_Migrating", "Atenuantes/Agravantes");

            // For example, if the translations return Tabela and Atenuantes/Agravantes and
            // tblcount becomes 3, the caption reads "Tabela 3 - Atenuantes/Agravantes".
            oTblCell = new Wres.TableCell(
                getTextObsHeaderSpecial(strTable + " " + tblcount.ToString() + " - " + lblMigrating, false, false));

            // A span of 2 makes the single caption cell cover both columns of the rows below it.
            oGridSpan = new Wres.GridSpan();
            oGridSpan.Val = 2;
            
            oTableCellProperties = new Wres.TableCellProperties();
            oNoWrap = new Wres.NoWrap();
            oTableCellVerticalAlignment = new Wres.TableCellVerticalAlignment();
            oTableCellVerticalAlignment.Val = Wres.TableVerticalAlignmentValues.Center;

            oTableCellProperties.Append(oGridSpan);
            oTableCellProperties.Append(oNoWrap);
            oTableCellProperties.Append(oTableCellVerticalAlignment);

            // Prepended because the OOXML schema requires tcPr to be the first child of a table
            // cell.
            oTblCell.PrependChild(oTableCellProperties);
            oTblRow.Append(oTblCell);

            // The table's own properties get the style, even when the style id is empty.
            oTableStyle = new Wres.TableStyle();
            oTableStyle.Val = strPageNumCaption;
            // tblStyle must come first inside tblPr in schema order, which is why it is prepended
            // rather than appended to the existing properties.
            oTable.GetFirstChild<Wres.TableProperties>().PrependChild(oTableStyle);
            oTable.Append(oTblRow);


            oTblRow = new Wres.TableRow();

            string lblType = LORLARIA.TranslationLayer.Translation.GetString("lblEaps_Tipo", "Tipo");

            // The type column is 500 dxa wide and the description column 6000 dxa. Each header
            // label is padded with ten trailing spaces.
            oTblCell = new Wres.TableCell(
            new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "500", Type = Wres.TableWidthUnitValues.Dxa }), getTextParaMeterHeader(lblType + "".PadLeft(10), true, false, true));


            string lblDescription = LORLARIA.TranslationLayer.Translation.GetString("lblEaps_Description", "Descrição");

            oTableCell = new Wres.TableCell(
                new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "6000", Type = Wres.TableWidthUnitValues.Dxa }),
                getTextParaMeterHeader(" " + lblDescription + " " + "".PadLeft(10), true, false, true));

            // This makes sure both cells have properties, so the vertical alignment below always
            // has a parent.
            if (oTblCell.TableCellProperties == null)
            {
                oTblCell.TableCellProperties = new Wres.TableCellProperties();
            }
            if (oTableCell.TableCellProperties == null)
            {
                oTableCell.TableCellProperties = new Wres.TableCellProperties();
            }

            oTblCell.TableCellProperties.TableCellVerticalAlignment = new Wres.TableCellVerticalAlignment() { Val = Wres.TableVerticalAlignmentValues.Center };
            oTableCell.TableCellProperties.TableCellVerticalAlignment = new Wres.TableCellVerticalAlignment() { Val = Wres.TableVerticalAlignmentValues.Center};

            oTblRow.Append(oTblCell);
            oTblRow.Append(oTableCell);

            oTable.Append(oTblRow);

            foreach (BLExecutionResultView oChkResultView in LstExecutionChkResultView)
            {
                oTblRow = new Wres.TableRow();

                // If the DocumentFileLocation setting is absent, concatenating the null value
                // gives just the relative path Images\.
                string imagePath = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images" + "\\";

                // Each item row adds a new JPEG image part and takes its relationship id before it
                // is known whether the image will be used. The id is what links the image cell to
                // that part.
                DocumentFormat.OpenXml.Packaging.ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                string rId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

                string sExtension;
                if (oChkResultView.dbColorType == true)
                {
                    // LastIndexOf on Green.jpg gives 5, and Remove(0, 5) leaves .jpg. The red
                    // branch also yields .jpg, so both colours pass the same extension test.
                    int iExtension = "Green.jpg".LastIndexOf(".");
                    sExtension = "Green.jpg".Remove(0, iExtension);
                }
                else
                {
                    int iExtension = "Red.jpg".LastIndexOf(".");
                    sExtension = "Red.jpg".Remove(0, iExtension);
                }
                // An image is attempted only when the value returned by Utilities.GetExtension
                // contains the lower-cased .jpg. Otherwise the row falls back to a text label.
                if (Utilities.GetExtension().Contains(sExtension.ToLower().ToString()))
                {
                    string sImageName;

                    if (oChkResultView.dbColorType == true)
                        sImageName = @imagePath + "Green.jpg";
                    else
                        sImageName = @imagePath + "Red.jpg";

                    if (File.Exists(sImageName))
                    {
                        // WELMERIA.MSWord.TableCell is stored in a Wres.TableCell variable, so it
                        // derives from it. It receives the part, the relationship id and the file
                        // path twice.
                        oTblCell = new WELMERIA.MSWord.TableCell(imagePart, rId, sImageName.ToString(), sImageName.ToString());
                    }
                    else
                    {
                        // When the image file is missing, the cell shows the colour name padded
                        // with ten spaces at the same 500 dxa width as the header.
                        if (oChkResultView.dbColorType == true)
                            oTblCell = new Wres.TableCell(
                            new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "500", Type = Wres.TableWidthUnitValues.Dxa }), getTextObsDetails("Green" + "".PadLeft(10), false, false));
                        else
                            oTblCell = new Wres.TableCell(
                            new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "500", Type = Wres.TableWidthUnitValues.Dxa }), getTextObsDetails("Red" + "".PadLeft(10), false, false));
                    }
                }
                else
                {
                    // This is the same text fallback, used when the .jpg extension is not in the
                    // allowed set.
                    if (oChkResultView.dbColorType == true)
                        oTblCell = new Wres.TableCell(
                        new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "500", Type = Wres.TableWidthUnitValues.Dxa }), getTextObsDetails("Green" + "".PadLeft(10), false, false));
                    else
                        oTblCell = new Wres.TableCell(
                        new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "500", Type = Wres.TableWidthUnitValues.Dxa }), getTextObsDetails("Red" + "".PadLeft(10), false, false));
                }
                // The description cell matches the 6000 dxa header column and pads the text with
                // ten spaces.
                oTableCell = new Wres.TableCell(
                   new Wres.TableCellProperties(new Wres.TableCellWidth() { Width = "6000", Type = Wres.TableWidthUnitValues.Dxa }), getTextObsDetails(oChkResultView.dbColorDescription + "".PadLeft(10), false, false));

                // The image cell comes from WELMERIA.MSWord.TableCell, so its properties are not set
                // here. This guarantees they exist before alignment is assigned.
                if (oTblCell.TableCellProperties == null)
                {
                    oTblCell.TableCellProperties = new Wres.TableCellProperties();
                }
                if (oTableCell.TableCellProperties == null)
                {
                    oTableCell.TableCellProperties = new Wres.TableCellProperties();
                }

                // Centring both cells vertically keeps the text next to an image aligned with the
                // middle of the picture.
                oTblCell.TableCellProperties.TableCellVerticalAlignment = new Wres.TableCellVerticalAlignment() { Val = Wres.TableVerticalAlignmentValues.Center };
                oTableCell.TableCellProperties.TableCellVerticalAlignment = new Wres.TableCellVerticalAlignment() { Val = Wres.TableVerticalAlignmentValues.Center };


                oTblRow.Append(oTblCell);
                oTblRow.Append(oTableCell);

                // Rows are added in list order, so the table shows the results in the order the
                // caller supplied.
                oTable.Append(oTblRow);
            }

            // The table itself is inserted as one element.

            // The table goes before xelement's parent, not before xelement itself. The
            // marker's container therefore stays after the table.
            xelement.Parent.InsertBeforeSelf(oTable);

            // Clearing the local reference only drops this variable. The table stays reachable
            // through its new place in the document.
            oTable = null;
        }

    #endregion CheckListExecutionCheckListResultView

    }
}
