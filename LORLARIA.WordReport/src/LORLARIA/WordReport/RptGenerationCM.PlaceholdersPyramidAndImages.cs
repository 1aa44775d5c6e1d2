/*
 * Fills a Word report template through the Open XML SDK. Static helpers search the main document
 * part's paragraphs for a placeholder string and then insert a paragraph before the match, rewrite
 * the matched text inside runs, or delete the matching paragraph. Two report builders take an
 * anchor element and insert generated tables before its parent. One builds a titled row of
 * colored, numbered cells whose widths scale with risk counts. The other lays execution images out
 * two per row, with an optional caption row beneath each image row.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;


using WELMERIA.MSWord;
using static WELMERIA.MSWord.Formatting;
using DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.ExcelAc;
using Paragraph = WELMERIA.MSWord.Paragraph;
using Table = WELMERIA.MSWord.Table;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableCell = WELMERIA.MSWord.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using BorderValues = DocumentFormat.OpenXml.Wordprocessing.BorderValues;
using PageMargin = DocumentFormat.OpenXml.Wordprocessing.PageMargin;
using PageOrientationValues = DocumentFormat.OpenXml.Wordprocessing.PageOrientationValues;
using PageSize = DocumentFormat.OpenXml.Wordprocessing.PageSize;
using Table1 = WELMERIA.MSWord.Table;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        
        /// <summary>
        /// Wraps only the given style id in a new properties element; the id is written as given,
        /// without checking that the document defines that style.
        /// </summary>
        private ParagraphProperties SetParagraphStyle(string StyleName)
        {
            ParagraphProperties objP = new ParagraphProperties();
            ParagraphStyleId stylep2 = new ParagraphStyleId() { Val = StyleName};
            objP.Append(stylep2);
            return objP;
        }
        /// <summary>
        /// Text replacing with table
        /// </summary>
        /// <param name="PlaceHolderText"></param>
        /// <param name="document"></param>
        /// <param name="paragraph"></param>
        public static void ReplacePlaceHolderWithTable(string PlaceHolderText, WordprocessingDocument document, DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph)
        {
            // Paragraphs are copied with ToList so the tree can change during the loop. Only the
            // first paragraph whose joined text contains the placeholder, ignoring case, gets the
            // new paragraph placed right before it, and the placeholder paragraph itself stays in
            // the document. InnerText joins all runs, so a placeholder split across runs still
            // matches.
            foreach (DocumentFormat.OpenXml.Wordprocessing.Paragraph p in document.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ToList())
            {
                OpenXmlElement parent = p.Parent; // Find parent structure

                if (p.InnerText.ToLower().Contains(PlaceHolderText.ToLower()))
                {
                    parent.InsertBefore(paragraph, p);
                    break;
                }
            }
        }
        /// <summary>
        /// Text replacing with text
        /// </summary>
        /// <param name="PlaceHolderText"></param>
        /// <param name="document"></param>
        /// <param name="Strtxt"></param>
        public static void ReplacePlaceHolderWithText(string PlaceHolderText, WordprocessingDocument document, string Strtxt)
        {
            // Every paragraph is visited and the match is case-sensitive, done per Text element,
            // so a placeholder split across runs is not replaced. Example: a Text "Total {N}" with
            // Strtxt "5" becomes "Total 5".
            foreach (DocumentFormat.OpenXml.Wordprocessing.Paragraph p in document.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ToList())
            {
                OpenXmlElement parentOfp = p;
                
                // Only direct Run children of the paragraph are scanned, so runs nested in other
                // containers are not reached; the break below leaves just the Text loop, so each
                // run still gets at most one rewritten Text element.
                foreach (Run run in parentOfp.Elements<Run>())
                { 
                    foreach (Text text in run.Elements<Text>())
                    {
                        if (text.Text.Contains(PlaceHolderText))
                        {
                            text.Text = text.Text.Replace(PlaceHolderText, Strtxt);
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Remove PlaceHolder Text
        /// </summary>
        /// <param name="PlaceHolderText"></param>
        /// <param name="document"></param>
        public static void RemovePlaceHolder(string PlaceHolderText, WordprocessingDocument document)
        {
            // Removes only the first paragraph whose joined text contains the placeholder,
            // ignoring case; a later paragraph with the same placeholder is left, and calling this
            // again removes the next one.
            foreach (DocumentFormat.OpenXml.Wordprocessing.Paragraph p in document.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ToList())
            {
                if (p.InnerText.ToLower().Contains(PlaceHolderText.ToLower()))
                {
                    p.Remove();
                    break;
                }
            }
        }
        
      
        /// <summary>
        /// LstRiskScale must hold at least one item because its first element sets the column
        /// scale, and xElement must have a parent because the table and an empty paragraph are
        /// inserted before that parent.
        /// </summary>
        public static void CheckListExecutionDrawPramid(OpenXmlElement xElement, List<LORLARIA.WordReport.DataSource.BLCheckListExecution> LstRiskScale)
        {
            int NoOfCols = 0;
            long FillColor = 1,S= 0; //Start with 1
            string Color = string.Empty;
            Paragraph screenshot_paragraph = new Paragraph();
            Table table11 = new Table();
            string TableStyle = StyleSource.GetTableStyleId("TableScale");
            
            /* Row 1 Header*/
            TableRow tr = new TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCell th = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("GRÁFICO 1 - REPRESENTAÇÃO GRÁFICA RELATIVA DOS FACTORES DE RISCO EM SITUAÇÕES CRÍTICAS", false, false));
            // The title cell spans one grid column per list item, matching the one cell per item
            // added in the second row.
            GridSpan GS = new GridSpan() { Val = LstRiskScale.Count() };
            TableCellProperties tcp = new TableCellProperties();
            NoWrap NW = new NoWrap();
            TableCellVerticalAlignment tvs = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tcp.Append(GS);
            tcp.Append(NW);
            tcp.Append(tvs);
            if (!string.IsNullOrEmpty(TableStyle))
            {
                DocumentFormat.OpenXml.Wordprocessing.TableStyle tblS = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = TableStyle };
            }
            // Open XML expects the cell properties to be the cell's first child, so they are
            // prepended ahead of the text content given to the constructor.
            th.PrependChild(tcp);
            tr.Append(th);
            /* Row 1 Header*/
            //Create first row
            TableProperties tblPr1 = new TableProperties();
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tblS1 = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = TableStyle };
            tblPr1.Append(tblS1);
            table11.Append(tblPr1);
            table11.Append(tr);
            //Second Row
            WELMERIA.MSWord.TableRow tableRow12 = new WELMERIA.MSWord.TableRow();

            WELMERIA.MSWord.TableCellProperties tableCellProperties11 = new WELMERIA.MSWord.TableCellProperties()
            {
                ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties
                {
                    ParagraphLineSpacing = new SpacingBetweenLines
                    {
                        After = "0"
                    },
                    TextAlignment = Alignment.Center,
                    ParagraphFontProperties = new FontProperties
                    {
                        Bold = true,
                        Font = StyleDataSource.ReportTblContentFont,
                        FontSize = StyleDataSource.NormalFontSize,
                        FontColor = StyleDataSource.FontColor4
                    }
                },
                TableCellAlignment = Alignment.Center
            };
            // NoOfCols is the largest dbRiskCount among items sharing the first item's dbScale, or
            // 0 when that maximum is null; it is the unit each cell width is scaled against.
            NoOfCols = LstRiskScale.Where(a => a.dbScale == LstRiskScale[0].dbScale).Max(a => a.dbRiskCount) ?? 0;
            foreach (LORLARIA.WordReport.DataSource.BLCheckListExecution itm in LstRiskScale)
            {
                screenshot_paragraph = new Paragraph();
                // 9500 is split into NoOfCols units by integer division and multiplied by the
                // item's count: with NoOfCols 4 and dbRiskCount 3, 9500 / 4 = 2375 and the width
                // is 7125. Math.Max keeps a zero NoOfCols from dividing by zero.
                string cellWidth = ((9500 / Math.Max(NoOfCols, 1)) * itm.dbRiskCount).ToString();
             
                // FillColor cycles through 1 to 8 and resets on reaching 9, so the ninth item
                // reuses the first color; S keeps counting, labelling cells 1, 2, 3 and on,
                // left-padded to ten characters.
                if (FillColor == 9)
                    FillColor = 1;
                Color = GetColor(FillColor); FillColor++; S++;
                // One properties object is updated for every cell, so color and width are set
                // before each TableCell is constructed.
                tableCellProperties11.FillColor = Color;
                tableCellProperties11.Width = cellWidth;
                TableCell tableCell12 = new TableCell(S.ToString().PadLeft(10), tableCellProperties11);
                tableRow12.Append(tableCell12);



            }
            table11.Append(tableRow12);
            // The table goes before the parent of xElement, not before xElement itself, followed
            // by a paragraph that keeps it apart from the next table.
            xElement.Parent.InsertBeforeSelf(table11);
            // Both inserts use the same anchor, so the paragraph lands after the table.
            xElement.Parent.InsertBeforeSelf(screenshot_paragraph);
            table11 = null;
            screenshot_paragraph = null;
            tableRow12 = null;
        }

        /// <summary>
        /// Image Printing 
        /// </summary>
        /// <param name="oDocument"></param>
        /// <param name="xElement"></param>
        /// <param name="LstImageSet"></param>
        private void CheckListExecutionImagesPrinting(WordprocessingDocument oDocument, OpenXmlElement xElement, List<LORLARIA.WordReport.DataSource.BlExeImages> LstImageSet)
        {
            // Captions for the current row are collected in the same order as its image cells, so
            // the caption row lines up beneath them.
            List<string> CellText = new List<string>();
            // ImgCounter is how many placed images close a row: two, or the list size when
            // smaller; an empty list makes it zero and nothing is inserted.
            int ImgCounter = 2;
            //Change Size if Two images in Row            
            string Path = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
            if (LstImageSet.Count < ImgCounter)
                ImgCounter = LstImageSet.Count;
            int I = 0; long cellWidth = 0L; long colWidth = 0L;
            string TmpImgPath; int index = 0; int Cnt = 0;
            Paragraph Screenshotparagraph = new Paragraph();

            Table Screenshot;
            // A single image gets a 4500-wide table, and a longer list gets a 9000-wide one that
            // fits two images per row.
            if (LstImageSet.Count == 1)
            {
                Screenshot = new Table("4500", 2u);
            }
            else
            {


                Screenshot = new Table("9000", 2u);
            }

            TableRow tr = new TableRow();
          
            int RemainingCounter = LstImageSet.Count;
            foreach (LORLARIA.WordReport.DataSource.BlExeImages itm in LstImageSet)
            {
                    
                string LocalImagePath;
                ImagePart imagePart;
                string ReferId;
                // An image part and its relationship id are created for every item, before the
                // extension and file checks below.
                imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                ReferId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                // The string begins with the id and an underscore, so a dot is never at position 0
                // and index <= 0 means no dot; the extension then defaults to ".jpg" and that
                // suffix is appended to the path. Example: id 12 and "a.png" give "12_a.png",
                // index 4 and extension ".png".
                index = (itm.dbID.ToString() + "_" + itm.dbImageName).LastIndexOf(".");
                if (index <= 0)
                    TmpImgPath = ".jpg";
                else
                    TmpImgPath = (itm.dbID.ToString() + "_" + itm.dbImageName).Remove(0, index);
                // Cnt counts every item seen, placed or not, while RemainingCounter drops only for
                // images found on disk.
                Cnt++;
                // The lowercased extension must appear in what Utilities.GetExtension returns;
                // other items get no cell.
                if(Utilities.GetExtension().Contains(TmpImgPath.ToLower().ToString())) {
                   


                    if (index <= 0)
                    {
                        LocalImagePath = Path + itm.dbID + "_" + itm.dbImageName + TmpImgPath;
                    }
                    else
                    {
                        LocalImagePath = Path + itm.dbID + "_" + itm.dbImageName;
                    }
                    // Missing files produce no cell, so the row simply fills from the next image.
                    if (System.IO.File.Exists(LocalImagePath))
                    {
                        RemainingCounter--;
                        cellWidth = 0;
                        colWidth = 0;
                        // cellWidth and colWidth are reset and passed by ref, so the cell
                        // constructor can set them.
                        TableCell th = new TableCell(imagePart, ReferId, LocalImagePath, itm.dbImageName, true, ref cellWidth, ref colWidth);
                        tr.Append(th);
                        CellText.Add(string.IsNullOrEmpty(itm.dbObservationText) ? "" : itm.dbObservationText.PadLeft(10));
                        I++;
                        
                        // When the row holds ImgCounter images, the image row is appended, then a
                        // caption row only if at least one caption is non-blank.
                        if (ImgCounter == I)
                        {
                             
                            Screenshot.Append(tr);
                            if (CellText.Where(a => a.Trim().Length > 0).Count() > 0)
                            {
                                tr = new TableRow();
                                foreach (string itm1 in CellText)
                                {
                                     
                                    th = new TableCell(itm1, false);
                                    tr.Append(th);
                                }
                                Screenshot.Append(tr);
                            }
                            CellText = new List<string>();
                            // Each completed row pair is inserted before xElement's parent,
                            // followed by its own paragraph. A new table and paragraph are started
                            // for the next row.
                            xElement.Parent.InsertBeforeSelf(Screenshot);
                            xElement.Parent.InsertBeforeSelf(Screenshotparagraph);
                         
                            I = 0;
                            // The next table is 4500 wide when the list is odd, longer than two,
                            // and the item just handled was second to last, leaving the final
                            // image alone. Example: with 5 images the row closes at Cnt 4, which
                            // equals 5 - 1.
                            if (LstImageSet.Count > 2 && LstImageSet.Count % 2 == 1 && Cnt==LstImageSet.Count-1) {
                                Screenshot = new Table("4500", 2u);
                            }
                            else
                            {
                                Screenshot = new Table("9000", 2u);
                            }
                            Screenshotparagraph = new Paragraph();
                            tr = new TableRow();
                        }
                        // With an odd count, once one image remains to be placed, the row size
                        // drops to one so that image closes its own row. Example: with 3 images,
                        // after the second is placed RemainingCounter is 1, ImgCounter becomes 1,
                        // and the third forms a single-cell row.
                        if (LstImageSet.Count % 2 == 1 && RemainingCounter == 1)
                        {
                            ImgCounter = 1;
                        }
                    }
                }
            }
            // A partly filled row, left when a skipped image keeps a row from reaching ImgCounter,
            // is flushed here with its captions in the same way.
            if (I > 0)
            {
                Screenshot.Append(tr);
                if (CellText.Where(a => a.Trim().Length > 0).Count() > 0)
                {
                    tr = new TableRow();
                    foreach (string itm1 in CellText)
                    {
                        tr.Append(new TableCell(itm1, false));
                    }
                    Screenshot.Append(tr);
                }
                xElement.Parent.InsertBeforeSelf(Screenshot);
                xElement.Parent.InsertBeforeSelf(Screenshotparagraph);
            }
        }
    }
}
