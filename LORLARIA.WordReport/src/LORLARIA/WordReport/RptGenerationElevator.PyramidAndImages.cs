/*
 * Builds Word tables with the OpenXML SDK and the MSWord wrapper types, and inserts them into the
 * document just before the parent of a given anchor element. One method draws a numbered chart for
 * a risk scale: a caption row, then one coloured cell per scale entry whose width follows its risk
 * count. The other lays out execution images from a configured folder, up to two per table row,
 * with an optional caption row of observation texts, and puts a lone trailing image in a
 * half-width table. Each inserted table is followed by an empty paragraph. The chart method also
 * advances the shared tblGraffcount counter that numbers chart captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using System.Data;
using Word = DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.Utilities;
using WELMERIA.MSWord;
using MSWord = WELMERIA.MSWord;
using Drawing = DocumentFormat.OpenXml.Drawing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using LORLARIA.WordReport.DataSource;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Builds a chart table for one risk scale: a caption row across all cells, then one row
        /// with a cell for each entry in LstRiskScale, coloured from a cycling palette and sized by
        /// risk count. The list must hold at least one entry, because its first item supplies the
        /// scale to compare against, the caption text and the maximum count. Every entry still gets
        /// a cell, whatever its scale.
        /// </summary>
        public static void CheckListExecutionDrawPramid(OpenXmlElement xElement, List<BLCheckListExecution> LstRiskScale)
        {
            int columnCntByte = 0;
            long IncreaseColorPaletKey = 1;
            long serialNumberIncrement = 0;
            int coloumnCnt = LstRiskScale.Where(a => a.dbScale == LstRiskScale[0].dbScale).Count<BLCheckListExecution>();
            String ColorHex = String.Empty;
            String tblCaption = String.Empty;
            // The largest risk count is kept as an int. A maximum of zero is treated as one in
            // the width division below.
            columnCntByte = LstRiskScale.Where<BLCheckListExecution>(a => a.dbScale == LstRiskScale[0].dbScale).Select<BLCheckListExecution, int?>(a => a.dbRiskCount).Max() ?? 0;
            MSWord.Paragraph paragraph = new MSWord.Paragraph();
            MSWord.Table table = new MSWord.Table();
            String pramidTblStyleId = StyleSource.GetTableStyleId("TableScale");
            // tblGraffcount lives outside this method, so each call numbers its chart one higher
            // than the previous call; when the counter starts at zero, the first caption reads
            // "GRÁFICO 1".
            tblGraffcount = tblGraffcount + 1;
            // The display text is used when present; the caption falls back to the scale
            // description only when the display text is null or empty.
            if (String.IsNullOrEmpty(LstRiskScale[0].dbScaleDisplayText))
            {
                tblCaption = "GRÁFICO " + tblGraffcount.ToString() + " - " + LstRiskScale[0].dbScaleDescription;
            }
            else
            {
                tblCaption = "GRÁFICO " + tblGraffcount.ToString() + " - " + LstRiskScale[0].dbScaleDisplayText;
            }
            Word.TableRow tableRow = new Word.TableRow();

            #region Header Row

            // The caption cell spans as many grid columns as LstRiskScale has entries, matching
            // the one data cell per entry added below.
            Word.TableCell trTitle = new Word.TableCell(
                                                 new Word.TableCellProperties(
                                                     new GridSpan() { Val = LstRiskScale.Count() },
                                                     new NoWrap(),
                                                     new TableCellVerticalAlignment
                                                     {
                                                         Val = Word.TableVerticalAlignmentValues.Center
                                                     }
                                                     ),
                                               getTextParaMeterHeader(tblCaption, true, false, true)
                                                 );

            tableRow.Append(
                            trTitle
                           );

            #endregion

            #region Table Properties
            Word.TableProperties tableProperties = new Word.TableProperties();

            // 9500 dxa (twentieths of a point) is the full width that the per-cell widths below
            // share out.
            tableProperties.TableWidth = new TableWidth()
            {
                Width = "9500",
                Type = TableWidthUnitValues.Dxa
            };

            TableStyle tableStyle = new TableStyle()
            {
                Val = pramidTblStyleId
            };

            tableProperties.TableStyle = tableStyle;

            table.Append(tableProperties);
            #endregion

            table.Append(
                         tableRow
                        );
            tableRow = new Word.TableRow();
            MSWord.TableProperties tableProperties1 = new MSWord.TableProperties()
            {
                Width = "9500",
                TableAlignment = Formatting.Alignment.Center,
                TableBorderValue = BorderValues.Single,
                TableInsideBorderValue = BorderValues.Single,
                FillColor = ColorHex,
                TableLayoutValues = TableLayoutValues.Fixed
            };

            MSWord.TableRow trTemp = new MSWord.TableRow();

            // One properties object serves every data cell; its FillColor and Width are
            // overwritten on each pass just before that pass's cell is built.
            MSWord.TableCellProperties innerBoldAlignProp = new MSWord.TableCellProperties()
            {
                ParagraphProperties = new MSWord.ParagraphProperties()
                {
                    ParagraphLineSpacing = new SpacingBetweenLines()
                    {
                        After = "0"
                    },
                    TextAlignment = Formatting.Alignment.Center,
                    ParagraphFontProperties = new MSWord.FontProperties
                    {
                        Bold = true,
                        Font = StyleDataSource.ReportTblContentFont,
                        FontSize = StyleDataSource.NormalFontSize,
                        FontColor = StyleDataSource.FontColor4
                        
                    }
                },
                TableCellAlignment = Formatting.Alignment.Center

            };

            foreach (BLCheckListExecution blRiskScaleLoop in LstRiskScale)
            {
                paragraph = new MSWord.Paragraph();
                String widthValue;
                MSWord.TableCell nthtableCell;
                // The code divides first and then multiplies: with a largest count of 4, each unit
                // is 9500/4 = 2375, so an entry with count 2 gets 4750 and the largest entry gets
                // the full 9500. Integer division rounds down, so with a largest count of 3 each
                // unit is 3166 and the full-width cell comes to 9498.
                long? intwidthValue = ((9500L / Math.Max(columnCntByte, 1)) * blRiskScaleLoop.dbRiskCount);
                widthValue = intwidthValue.ToString();

                // The palette key runs from 1 to 8 and then wraps, so the ninth entry reuses the
                // first colour.
                if (IncreaseColorPaletKey == 9)
                {
                    IncreaseColorPaletKey = 1;
                }

                ColorHex = GetColor(IncreaseColorPaletKey);
                innerBoldAlignProp.FillColor = ColorHex;
                innerBoldAlignProp.Width = widthValue;
                IncreaseColorPaletKey = IncreaseColorPaletKey + 1;
                serialNumberIncrement = serialNumberIncrement + 1;

                // The cell text is the entry's 1-based position, left-padded with spaces to ten
                // characters.
                nthtableCell = new MSWord.TableCell(serialNumberIncrement.ToString().PadLeft(10),
                                                    innerBoldAlignProp
                                                 );

                trTemp.Append(
                                nthtableCell
                               );
            }

            table.Append(
                trTemp
                );

            // The chart goes before the parent of xElement, so that parent must exist, followed by
            // a paragraph that keeps it apart from the next table.
            xElement.Parent.InsertBeforeSelf(table);
            xElement.Parent.InsertBeforeSelf(paragraph);
            table = null;
            paragraph = null;
            trTemp = null;
        }

        /// <summary>
        /// Puts the images in LstImageSet into tables of up to two pictures per row. Each picture
        /// row may be followed by a caption row. Every finished table is inserted before the parent
        /// of xElement, followed by an empty paragraph. Images whose extension is not accepted are
        /// left out of the layout.
        /// </summary>
        private void CheckListExecutionImagesPrinting(WordprocessingDocument oDocument, OpenXmlElement xElement, List<BlExeImages> LstImageSet)
        {
            List<String> lststr = new List<String>();
            int noOfImagesPerRow = 2;
            String fullpath;
            int extindex = 0;
            int iPartCount = 0;
            long Width = 0;
            long Height = 0;
            MSWord.Paragraph paragraph = new MSWord.Paragraph();
            
            MSWord.Table InnerTable;
            // A single image gets a half-width 4500 table instead of the 9000 used for a pair.
            if (LstImageSet.Count == 1)
            {
                InnerTable = new MSWord.Table("4500", 2);
            }
            else
            {
                InnerTable = new MSWord.Table("9000", 2);
            }

            Word.TableRow tableRow = new Word.TableRow();

            // Image files are looked up under the DocumentFileLocation app setting plus an
            // Images\Execution\ subfolder; the setting is joined by plain concatenation, so it
            // must end with its own separator.
            fullpath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";

            // With fewer than two images, the row size shrinks to the image count so that a single
            // image still completes a row; an empty list makes it zero and nothing is inserted.
            if (LstImageSet.Count < noOfImagesPerRow)
            {
                noOfImagesPerRow = LstImageSet.Count<BlExeImages>();
            }

            int ImagesLeft = LstImageSet.Count<BlExeImages>();
            
            String extpath, filepath;
            int PageBreakAddedAtImageNumber = 0;
            foreach (BlExeImages BlImage in LstImageSet)
            {
                // An image part is added for every list entry before its extension is checked; the
                // part's relationship id is what ties the picture drawn in the cell to the stored
                // image.
                ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                String blimgrelationshipID = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                // The extension is taken from the last dot in "id_name". With no dot the index is
                // -1, and .jpg is assumed for the check and appended to the file name below. For
                // example, id 7 and name photo.PNG give .PNG, which is lowered to .png for the
                // check.
                extindex = (BlImage.dbID.ToString() + "_" + BlImage.dbImageName).LastIndexOf(".");
                if (extindex <= 0)
                {
                    extpath = ".jpg";
                }
                else
                {
                    extpath = (BlImage.dbID.ToString() + "_" + BlImage.dbImageName).Remove(0, extindex);
                }
                // This counter counts every entry, including ones skipped for their extension, and
                // is compared with list positions further down.
                PageBreakAddedAtImageNumber += 1;
                if (Utilities.GetExtension().Contains(extpath.ToLower().ToString()))
                {
                    if (extindex <= 0)
                    {
                        filepath = fullpath + BlImage.dbID.ToString() + "_" + BlImage.dbImageName + extpath;
                    }
                    else
                    {
                        filepath = fullpath + BlImage.dbID.ToString() + "_" + BlImage.dbImageName;
                    } 

                    // A missing file is replaced by NoImage.jpg from the same folder, so the image
                    // still gets its cell.
                    if (!File.Exists(filepath))
                    {
                        filepath = fullpath + "NoImage.jpg";
                    }
                    // ImagesLeft counts only accepted images, unlike the position counter above.
                    ImagesLeft = ImagesLeft - 1;
                    Width = 0;
                    Height = 0;
                    // Width and Height are reset to zero and then filled through ref by the cell
                    // constructor.
                    MSWord.TableCell tableCell1 = new MSWord.TableCell(imagePart, blimgrelationshipID, filepath, BlImage.dbImageName, true, ref Width, ref Height);
                    if (tableCell1.TableCellProperties == null)
                    {
                        tableCell1.TableCellProperties = new Word.TableCellProperties();
                    }
                    tableCell1.TableCellProperties.Append(
                                                         new TableCellMargin(new TopMargin() { Width = "86", Type = TableWidthUnitValues.Dxa })
                                                         );
                    tableCell1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment
                    {
                        Val = Word.TableVerticalAlignmentValues.Center
                    };

                    tableRow.Append(
                    tableCell1
                    );
                    // Each accepted image adds one caption entry, blank when it has no
                    // observation, so the caption row lines up cell for cell with the picture row.
                    lststr.Add(String.IsNullOrEmpty(BlImage.dbObservationText) ? "" : BlImage.dbObservationText.PadLeft(10));
                    iPartCount = iPartCount + 1;
                    // Once the row reaches its quota the table is completed: the picture row, then
                    // a caption row only if at least one caption is non-blank, then insertion
                    // before the parent of xElement.
                    if (noOfImagesPerRow == iPartCount)
                    {
                        InnerTable.Append(tableRow);
                        var lsttmp = lststr.Where(a => a.Trim().Length > 0);
                        if (lsttmp.Count() > 0)
                        {
                            tableRow = new Word.TableRow();
                            foreach (String str in lststr)
                            {
                                MSWord.TableCell tableCell = new MSWord.TableCell(str,
                                                         false, JustificationValues.Center);
                                if (tableCell.TableCellProperties == null)
                                {
                                    tableCell.TableCellProperties = new Word.TableCellProperties();
                                }
                                tableCell.TableCellProperties.Append(
                                                                      new TableCellMargin(new TopMargin() { Width = "86", Type = TableWidthUnitValues.Dxa })
                                                                     );
                                tableCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment
                                {
                                    Val = Word.TableVerticalAlignmentValues.Center
                                };


                                tableRow.Append(tableCell);
                            }

                            InnerTable.Append(tableRow);
                        }
                        lststr = new List<String>();

                        xElement.Parent.InsertBeforeSelf(InnerTable);
                        xElement.Parent.InsertBeforeSelf(paragraph);

                        iPartCount = 0;
                        // For an odd count above two, reaching position count-1 means only the
                        // last image remains, so that image gets a half-width table. For example,
                        // with 5 images the check is true after the fourth, and the fifth goes in
                        // a 4500 table.
                        if (LstImageSet.Count > 2 && (LstImageSet.Count % 2 == 1) && (PageBreakAddedAtImageNumber == (LstImageSet.Count - 1)))//this logic is written to adjust single tailed left over image
                        {
                            InnerTable = new MSWord.Table("4500", 2);
                        }
                        else
                        {
                            InnerTable = new MSWord.Table("9000", 2);
                        }
                        
                        // New paragraph and row objects are created so the next table does not
                        // reuse elements already placed in the document.
                        paragraph = new MSWord.Paragraph();
                        tableRow = new Word.TableRow();
                    }
                    // When one accepted image remains in an odd-sized list, the row quota drops to
                    // one so that image completes a row by itself. For example, with 3 images the
                    // second flushes a pair, ImagesLeft becomes 1, and the third is written alone.
                    if (ImagesLeft == 1 && (LstImageSet.Count % 2 == 1))
                    {
                        noOfImagesPerRow = 1;
                    }
                }
            }
            // A row left short by a skipped image is written out too.
            if (iPartCount > 0)
            {
                // The trailing row gets the same caption handling as a full row inside the loop.
                InnerTable.Append(tableRow);
                if (lststr.Where(a => a.Trim().Length > 0).Count() > 0)
                {
                    tableRow = new Word.TableRow();
                    foreach (String str in lststr)
                    {
                        MSWord.TableCell tableCell = new MSWord.TableCell(str, false, JustificationValues.Center);
                        if (tableCell.TableCellProperties == null)
                        {
                            tableCell.TableCellProperties = new Word.TableCellProperties();
                        }
                        tableCell.TableCellProperties.Append(new TableCellMargin(new TopMargin() { Width = "86", Type = TableWidthUnitValues.Dxa }));
                        tableCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = Word.TableVerticalAlignmentValues.Center };
                        tableRow.Append(tableCell);
                    }
                    InnerTable.Append(tableRow);
                }
                xElement.Parent.InsertBeforeSelf(InnerTable);
                xElement.Parent.InsertBeforeSelf(paragraph);
            }

        }
    }
}
