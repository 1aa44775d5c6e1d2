/*
 * Builds a two-column Word table of mitigating and aggravating factors and inserts it into an open
 * document just before the parent of a given element. The table gets a caption row that spans both
 * columns and a column heading row, then one detail row per result-view entry. The caption number
 * comes from the shared tblcount counter of the partial class, which every call increments, so the
 * order of calls across the class sets the numbering. Each detail row shows a green or red image
 * chosen by dbColorType, or the word Green or Red when the image cannot be used, next to the
 * entry's description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using DocumentFormat.OpenXml;
using Word = DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using System.Configuration;
using System.Data.SqlClient;
using static LORLARIA.WordReport.RptGeneration;


namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        
        /// <summary>
        /// Builds the mitigating/aggravating factors table and inserts it before the parent of
        /// xelement. One row is added per entry of
        /// LstExecutionChkResultView; an empty list still yields the caption row and the column
        /// heading row.
        /// </summary>
        private void CheckListExecutionCheckListResultView(DocumentFormat.OpenXml.Packaging.WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLExecutionResultView> LstExecutionChkResultView)
        {
            //Child Table start
            DocumentFormat.OpenXml.Wordprocessing.Table table = new DocumentFormat.OpenXml.Wordprocessing.Table(
               new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
               new DocumentFormat.OpenXml.Wordprocessing.TableWidth() { Width = "9500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa },
               new DocumentFormat.OpenXml.Wordprocessing.TableBorders(
                   new DocumentFormat.OpenXml.Wordprocessing.TopBorder() { Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single), Size = (UInt32Value)2U, Space = (UInt32Value)0U },
                   new DocumentFormat.OpenXml.Wordprocessing.LeftBorder() { Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single), Size = (UInt32Value)2U, Space = (UInt32Value)0U },
                   new DocumentFormat.OpenXml.Wordprocessing.BottomBorder() { Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single), Size = (UInt32Value)2U, Space = (UInt32Value)0U },
                   new DocumentFormat.OpenXml.Wordprocessing.RightBorder() { Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single), Size = (UInt32Value)2U, Space = (UInt32Value)0U },
                   new DocumentFormat.OpenXml.Wordprocessing.InsideHorizontalBorder() { Val = new EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Inset), Size = (UInt32Value)2U, Space = (UInt32Value)0U },
                   new DocumentFormat.OpenXml.Wordprocessing.InsideVerticalBorder() { Val = new EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Inset), Size = (UInt32Value)2U, Space = (UInt32Value)0U }),
                             new DocumentFormat.OpenXml.Wordprocessing.TableLayout() { Type = DocumentFormat.OpenXml.Wordprocessing.TableLayoutValues.Fixed },
                             new DocumentFormat.OpenXml.Wordprocessing.TableLook() { Val = "04A0" }));

            // Looks up the style id registered under the name TableConclusion; it is applied to
            // the whole table further down.
            string TableStyleid = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableConclusion");

            //Header
            tblcount = tblcount + 1;
            DocumentFormat.OpenXml.Wordprocessing.TableRow tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCell tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Atenuantes/Agravantes"));
            // A span of 2 lets the single caption cell stretch across both the Tipo and Descrição
            // columns.
            DocumentFormat.OpenXml.Wordprocessing.GridSpan gridSpan = new DocumentFormat.OpenXml.Wordprocessing.GridSpan() { Val = 2 };
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tccp = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            DocumentFormat.OpenXml.Wordprocessing.NoWrap noWrap = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
            DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment tableCellVerticalAlignment1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment() { Val = DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues.Center };


            
            tccp.Append(gridSpan);
            tccp.Append(noWrap);
            tccp.Append(tableCellVerticalAlignment1);

            // Cell properties are prepended rather than appended because tcPr must be the first
            // child of a table cell in WordprocessingML.
            tc.PrependChild(tccp);
            tr.Append(tc);

            // The table-level style is added even when TableStyleid is empty.
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tbltableStyle = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = TableStyleid };
            // tblStyle must be the first child of tblPr, so it is prepended into the properties
            // already built with width, borders, layout and look.
            table.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableProperties>().PrependChild(tbltableStyle);
            table.Append(tr);



            //Table heading
            tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

            // PadLeft(10) on an empty string yields ten spaces, so the header text is followed by
            // ten blanks. Widths are in dxa (twentieths of a point): 500 for Tipo, 6000 for
            // Descrição.
            tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextParaMeterHeader("Tipo" + "".PadLeft(10), true, false));
            tc.PrependChild(new Word.TableCellProperties(
                new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));

            DocumentFormat.OpenXml.Wordprocessing.TableCell tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextParaMeterHeader(" Descrição " + "".PadLeft(10), true, false));
            tc1.PrependChild(new Word.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "6000", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));

            // The null checks guarantee the cells have properties before the vertical alignment is
            // set below.
            if(tc.TableCellProperties ==null)
            {
                tc.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            }
            if (tc1.TableCellProperties == null)
            {
                tc1.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            }
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            tc1.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            tr.Append(tc);
            tr.Append(tc1);
            table.Append(tr);


            //Detail
             string path = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\";
            
            // These three locals are reassigned on every pass of the loop below, and no value
            // carries from one entry to the next.
            int index;
            string extension;
             string FinalFile;
            foreach ( BLExecutionResultView objBLExecutionResultView in LstExecutionChkResultView)
            {
                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
             
                // A new JPEG image part is added to the main document part for each entry, and its
                // relationship id is what the image cell uses to refer to it.
                DocumentFormat.OpenXml.Packaging.ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                string relationshipId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

               // The extension is taken from the literal file name: "Green.jpg" has its last dot
               // at index 5, and Remove(0, 5) leaves ".jpg".
               if (objBLExecutionResultView.dbColorType == true)
                {
                     index = "Green.jpg".LastIndexOf(".");
                    extension = "Green.jpg".Remove(0, index);
                }
                else
                {
                     // Likewise "Red.jpg" has its last dot at index 3, so both branches produce
                     // ".jpg".
                     index = "Red.jpg".LastIndexOf(".");
                    extension = "Red.jpg".Remove(0, index);
                }
                // The lowercased extension must appear in whatever Utilities.GetExtension returns
                // for the image path to be tried; otherwise the else branch writes the colour name
                // as text.
                if (LORLARIA.WordReport.Utilities.GetExtension().Contains(extension.ToLower().ToString()))
                {
                    if (objBLExecutionResultView.dbColorType == true)
                    {
                        // The chosen file is Green.jpg or Red.jpg inside the configured Images
                        // folder.
                        FinalFile =path + "Green.jpg";
                    }
                    else
                    {
                        FinalFile = path + "Red.jpg";
                    }
                    // The image cell is built only when the file actually exists on disk; a
                    // missing file falls back to a text cell with the same width as the header
                    // cell.
                    if (System.IO.File.Exists(FinalFile))
                    { 
                        // This four-argument TableCell is not the OpenXml cell type; it receives
                        // the image part, its relationship id and the file path, which is passed
                        // twice.
                        tc = new TableCell(imagePart, relationshipId, FinalFile.ToString(), FinalFile.ToString());
                    }
                    else
                    {
                        if (objBLExecutionResultView.dbColorType == true)
                        {
                            // Fallback text cell: the colour name followed by ten spaces, at the
                            // same 500 dxa width as the Tipo header.
                            tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails("Green" + "".PadLeft(10), false, false));
                            tc.PrependChild(new Word.TableCellProperties(
                                new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));
                        }
                        else
                        {
                            tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails("Red" + "".PadLeft(10), false, false));
                            tc.PrependChild(new Word.TableCellProperties(
                                new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));
                        }

                   }
               }
               else
               {
                    // Same text fallback as for a missing file, used when ".jpg" is not among the
                    // accepted extensions.
                    if (objBLExecutionResultView.dbColorType == true)
                    {
                        tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails("Green" + "".PadLeft(10), false, false));
                        tc.PrependChild(new Word.TableCellProperties(
                            new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));
                    }
                    else
                    {
                        tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails("Red" + "".PadLeft(10), false, false));
                        tc.PrependChild(new Word.TableCellProperties(
                            new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));
                    }

                }
                // The description is followed by ten spaces; a null dbColorDescription becomes
                // just those spaces because string concatenation treats null as empty.
                DocumentFormat.OpenXml.Wordprocessing.TableCell tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(objBLExecutionResultView.dbColorDescription + "".PadLeft(10), false, false));
                tc2.PrependChild(new Word.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth { Width = "6000", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }));

                // The text cells already carry properties from PrependChild, but the image cell
                // comes from the custom constructor, so its properties are created here if absent
                // before alignment is set.
                if (tc.TableCellProperties == null)
                {
                    tc.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                }
                if (tc2.TableCellProperties == null)
                {
                    tc2.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                }

                // Both cells of the row are centred vertically, which matches the heading row so
                // the image or text and the description line up.
                tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
                tc2.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
                tr.Append(tc);
                tr.Append(tc2);

                // The row goes into the table only after both cells are complete, so every detail
                // row has exactly two cells, matching the two-column heading.
                table.Append(tr);
                             
            }
            // The table is inserted before the parent of xelement, so xelement must have a
            // parent.
            xelement.Parent.InsertBeforeSelf(table);
            // Clearing the local only drops this method's reference; the table remains in the
            // document because it was inserted above.
            table = null;
            
        }
    }
}
