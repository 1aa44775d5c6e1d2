/*
 * Renders a list of execution results as a two-column Word table in an open
 * WordprocessingDocument, using the Open XML SDK. The method builds the table in memory and
 * numbers its caption from the class's tblcount counter. It then walks the results and gives each
 * a green or red marker: an image from the configured document folder when the extension is
 * accepted and the file exists, otherwise the plain word. The finished table is inserted before
 * the parent of the element passed in.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using C = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

using WELMERIA.Utilities;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;

namespace LORLARIA.WordReport
{
   public partial class RptGeneration : AutoTableGeneration
   {
       

	   /// Method to Check List Execution CheckList Result View in MSWORD
       private void CheckListExecutionCheckListResultView(WordprocessingDocument oDocument, OpenXmlElement xelement,
                                                       List<BLExecutionResultView> LstExecutionChkResultView)
       {
           // Builds the "Atenuantes/Agravantes" table: a caption row, a header row, then one row
           // per result with a status cell and a description cell. The table is placed before
           // the marker's parent. An empty list still
           // yields the caption and header rows.

          

           Table table = new Table(new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
               new TableBorders(
                   new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                   new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                   new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                   new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                   new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                   new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
               new TableLayout() { Type = TableLayoutValues.Fixed }, new TableLook() { Val = "04A0" }));


           // The style id is prepended to the table properties further down, so tblStyle stays
           // their first child, as the WordprocessingML schema orders it.
           string tableStyle = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableConclusion");


           TableRow row = new TableRow();

           TableCell cell;
           TableCell cellDescription;

           // tblcount is class state shared by every table this generator numbers, and each call
           // raises it by one; with tblcount at 2 the caption reads "Tabela 3 -
           // Atenuantes/Agravantes".
           tblcount = tblcount + 1;


           cell = new TableCell( getTextObsHeaderSpecial("Tabela " + tblcount + " - Atenuantes/Agravantes", false, false));

               
           // A span of 2 stretches the caption across both columns of the rows below; no-wrap and
           // vertical centring keep it on one centred line.
           GridSpan gridSpan = new GridSpan() { Val = 2 };

           TableCellProperties tcp = new TableCellProperties();
           NoWrap noWrap = new NoWrap();

           TableCellVerticalAlignment tbl1 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
               tcp.Append(gridSpan);
               tcp.Append(noWrap);
               tcp.Append(tbl1);

               // Prepending keeps the cell properties ahead of the paragraph inside the cell, the
               // order the schema requires.
               cell.PrependChild(tcp);
               row.Append(cell);
               table.GetFirstChild<TableProperties>().PrependChild(new TableStyle() { Val = tableStyle });
               table.Append(row);
               row = new TableRow();

      
            // The widths of 500 and 6000 twips sum to 6500 of the 9500 table width, and the text
            // cells below repeat them. "".PadLeft(10) appends ten spaces to each label.
            cell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "500", Type = TableWidthUnitValues.Dxa }),
                                    getTextParaMeterHeader("Tipo"+ "".PadLeft(10), true, true));

            cellDescription = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                                    getTextParaMeterHeader(" Descrição " + "".PadLeft(10), true, true));

           row.Append(cell);
           row.Append(cellDescription);
           table.Append(row);

           string ImagePath;
           string imgPath;
           #region <Image Get>
           int imgDotLoc; string ExtFiles;
           // Rows follow list order, one per result; a null list throws here.
           foreach (BLExecutionResultView ExeResultView in LstExecutionChkResultView)
           {


               #region "Image GET"
               row = new TableRow();

               // The folder is the DocumentFileLocation setting with "Images\\" appended, so the
               // setting must end in a separator; "C:\\Docs\\" gives "C:\\Docs\\Images\\".
               ImagePath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";
               // A new JPEG image part and its relationship id are created for every row, before
               // the code knows whether an image will be used.
               ImagePart imagePart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
               string imagePartId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
               if (ExeResultView.dbColorType == true)
               {
                   // Both branches yield the same extension: "Green.jpg" has its last dot at index
                   // 5 and "Red.jpg" at index 3, and removing everything before the dot leaves
                   // ".jpg" either way.
                   imgDotLoc = "Green.jpg".LastIndexOf(".");
                   ExtFiles = "Green.jpg".Remove(0, imgDotLoc);
               }
               else
               {
                   imgDotLoc = "Red.jpg".LastIndexOf(".");
                   ExtFiles = "Red.jpg".Remove(0, imgDotLoc);
               }
               // An image is tried only when ".jpg" is among the extensions from
               // Utilities.GetExtension; otherwise the colour-word fallback below is used.
               if (Utilities.GetExtension().Contains(ExtFiles.ToLower().ToString()))
               {

                   if (ExeResultView.dbColorType == true)
                   {
                       imgPath = ImagePath + "Green" + ".jpg";
                   }
                   else
                   {
                       imgPath = ImagePath + "Red" + ".jpg";
                   }

                   // If the file exists, the WELMERIA cell type gets the new part, its id and the
                   // path. If it is missing, the cell shows the colour word at the same 500-twip
                   // width.
                   if (System.IO.File.Exists(imgPath))
                   {
                       cell = new WELMERIA.MSWord.TableCell(imagePart, imagePartId, imgPath.ToString() , imgPath.ToString());
                   }
                   else
                   {
                       string strImagenotFound;
                       if (ExeResultView.dbColorType == true)
                       {
                           strImagenotFound = "Green";

                           cell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "500", Type = TableWidthUnitValues.Dxa }),
                                getTextObsDetails(strImagenotFound + "".PadLeft(10), false, false, false, ""));
                       }
                       else
                       {
                           strImagenotFound = "Red";
                           cell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "500", Type = TableWidthUnitValues.Dxa }),
                                getTextObsDetails(strImagenotFound + "".PadLeft(10), false, false, false, ""));
                       }


                   }

               }
               else
               {

                   
                   // A rejected extension gives the same colour-word cell as a missing file,
                   // chosen from dbColorType.
                   if (ExeResultView.dbColorType == true)
                   {
                       cell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "500", Type = TableWidthUnitValues.Dxa }),
                            getTextObsDetails("Green" + "".PadLeft(10), false, false, false, ""));
                   }
                   else
                   {
                       cell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "500", Type = TableWidthUnitValues.Dxa }),
                            getTextObsDetails("Red" + "".PadLeft(10), false, false, false, ""));
                   }

                 
               }


               #endregion "Image GET"
               // A null dbColorDescription concatenates as an empty string, so the cell then holds
               // only the ten padding spaces.
               cellDescription = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails(ExeResultView.dbColorDescription  + "".PadLeft(10), false, false, false, ""));

               row.Append(cell);
               row.Append(cellDescription);
               table.Append(row);

           }
           #endregion

           // The table goes before the element that contains the marker, not inside it, so
           // xelement must have a parent; the marker itself stays in the document.
           xelement.Parent.InsertBeforeSelf(table);

           table = null;
       }

        
   }
}
