/*
 * Renders two parts of an execution checklist report into an Open XML Word document, inserting
 * both just before the parent of a given anchor element. One builds a bar-like table: a header
 * cell spanning one column per risk-scale entry, then a single row of numbered, colored cells
 * whose widths scale with each entry's risk count. The other lays out images from the configured
 * execution image folder, two per row. Each row goes into its own table, with an optional
 * observation row beneath, and an odd last image gets a half-width table of its own. Every table
 * inserted is followed by a paragraph.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using Word = Microsoft.Office.Interop.Word;
using System.Data;
using LORLARIA.WordReport.DataSource;
using WELMERIA.Utilities;
using WELMERIA.MSWord;
using System.Configuration;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        #region Execution CheckList INFO
        /// <summary>
        /// Builds the title row and then the single data row, and inserts the finished table before
        /// xElement.Parent. LstRiskScale must be non-empty, and its list order is the left-to-right
        /// order of the data cells.
        /// </summary>
        public static void CheckListExecutionDrawPramid(DocumentFormat.OpenXml.OpenXmlElement xElement, List<BLCheckListExecution> LstRiskScale)
        {
            int maxRiskCount = 0;
            // Cycles from 1 to 8: it is reset to 1 on reaching 9, so the ninth entry reuses the
            // first entry's color.
            long randomCountForGeneratingColors = 1;
            // A 1-based running number, shown as the text of each data cell.
            long autojobcount = 0;
            LstRiskScale.Where(a => a.dbScale == LstRiskScale[0].dbScale).Count();
            string ColorCode = string.Empty;

            // The maximum is taken only over entries sharing the first entry's dbScale, yet every
            // entry gets a cell. A count above that maximum therefore produces a cell wider than
            // 9500. An empty list fails on LstRiskScale[0], and a null maximum fails on .Value.
            maxRiskCount = LstRiskScale.Where(a => a.dbScale == LstRiskScale[0].dbScale).Max(a => a.dbRiskCount).Value;

            //Generate the Top Description Table
            var DespTable = new WELMERIA.MSWord.Paragraph();
            var MyTable = new WELMERIA.MSWord.Table();

            var StyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableScale");
            DocumentFormat.OpenXml.Wordprocessing.TableRow MyRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCell MyCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("GRÁFICO 1 - REPRESENTAÇÃO GRÁFICA RELATIVA DOS FACTORES DE RISCO EM SITUAÇÕES CRÍTICAS", false, false));

            // The title cell spans one grid column per entry, so it stretches across the data row
            // beneath it.
            GridSpan GSpan = new GridSpan { Val = LstRiskScale.Count() };
            var CellProp = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            var NoWrap = new NoWrap();
            var VerAlign = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
            CellProp.Append(GSpan, NoWrap, VerAlign);

            // Prepended rather than appended because the Open XML schema requires a cell's
            // properties to come before its paragraph content.
            MyCell.PrependChild(CellProp);

            MyRow.Append(MyCell);

            var mytblProperties = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
            // The table takes its look from the style id looked up for TableScale.
            mytblProperties.Append(new TableStyle { Val = StyleId });

            MyTable.Append(mytblProperties);
            MyTable.Append(MyRow);

            MyRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            WELMERIA.MSWord.TableProperties autoTableProperties = new WELMERIA.MSWord.TableProperties
            {
                Width = "9500",
                TableAlignment = Formatting.Alignment.Center,
                TableBorderValue = BorderValues.Single,
                TableInsideBorderValue = BorderValues.Single,
                FillColor = ColorCode,
                TableLayoutValues = TableLayoutValues.Fixed
            };
            WELMERIA.MSWord.TableRow myAutoDataDataRow = new WELMERIA.MSWord.TableRow();

            WELMERIA.MSWord.TableCellProperties dataCellProperties = new WELMERIA.MSWord.TableCellProperties
            {
                ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties
                {
                    ParagraphLineSpacing = new SpacingBetweenLines { After = "0" },
                    TextAlignment = Formatting.Alignment.Center,
                    ParagraphFontProperties = new WELMERIA.MSWord.FontProperties
                    {
                        Bold = true,
                        Font = WELMERIA.MSWord.StyleDataSource.ReportTblContentFont,
                        FontSize = WELMERIA.MSWord.StyleDataSource.NormalFontSize,
                        FontColor = WELMERIA.MSWord.StyleDataSource.FontColor4
                    }
                },
                TableCellAlignment = Formatting.Alignment.Center
            };
            foreach (var va in LstRiskScale)
            {
                // Reassigned on each pass, so only the paragraph created on the last pass is
                // inserted after the table.
                DespTable = new WELMERIA.MSWord.Paragraph();
                // Integer division runs first: with maxRiskCount 7, 9500 / 7 gives 1357, so a
                // count of 7 yields 9499 and a count of 3 yields 4071. The highest count fills
                // close to the full 9500 table width. A maxRiskCount of 0 gives a width of 0.
                var CellWidth = maxRiskCount == 0 ? 0 : (9500 / maxRiskCount) * va.dbRiskCount;

                string strCellWidth = CellWidth.ToString();

                if (randomCountForGeneratingColors == 9)
                    randomCountForGeneratingColors = 1;

                ColorCode = GetColor(randomCountForGeneratingColors);
                // dataCellProperties is a single shared instance that is changed on each pass. Fill and
                // width are set again immediately before each cell is built from it.
                dataCellProperties.FillColor = (StringValue)ColorCode;
                dataCellProperties.Width = strCellWidth;
                randomCountForGeneratingColors++;

                autojobcount++;
                // The text is the running number padded to ten characters, so entry 1 becomes nine
                // spaces followed by 1.
                WELMERIA.MSWord.TableCell MyAutoDataCell = new WELMERIA.MSWord.TableCell(autojobcount.ToString().PadLeft(10), dataCellProperties);
                myAutoDataDataRow.Append(MyAutoDataCell);
            }
            MyTable.Append(myAutoDataDataRow);
            // The table is inserted as a sibling before the parent of xElement, not inside
            // xElement, followed by a paragraph that keeps it apart from the next table.
            xElement.Parent.InsertBeforeSelf(MyTable);
            xElement.Parent.InsertBeforeSelf(DespTable);
            MyTable = null;
            DespTable = null;
            myAutoDataDataRow = null;
        }
        /// <summary>
        /// Adds each entry's picture as a cell and writes every completed row out as its own table,
        /// inserting the tables in list order before xElement.Parent. An entry whose extension is
        /// not accepted or whose file is missing produces no cell.
        /// </summary>
        private void CheckListExecutionImagesPrinting(DocumentFormat.OpenXml.Packaging.WordprocessingDocument oDocument, DocumentFormat.OpenXml.OpenXmlElement xElement, List<LORLARIA.WordReport.DataSource.BlExeImages> LstImageSet)
        {
            List<string> ObservationsLst = new List<string>();
            var ImgPerRow = 2;
            var ImgFullVisit = "";
            int ExtIndex = 0;
            int ImgCount = 0;
            int ImgPosition = 0;
            long FixedModuleWidth = 0;
            long FixedModuleHeight = 0;
            WELMERIA.MSWord.Paragraph imagesParagraph = new WELMERIA.MSWord.Paragraph();
            WELMERIA.MSWord.Table MyTable1;

            // A single image gets a 4500-wide table, half the usual 9000.
            if (LstImageSet.Count == 1)
                MyTable1 = new WELMERIA.MSWord.Table("4500", 2);
            else
                MyTable1 = new WELMERIA.MSWord.Table("9000", 2);
            var ShowImageRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            // The setting is concatenated directly, so it must end with a path separator.
            ImgFullVisit = ConfigurationManager.AppSettings["DocumentFileLocation"] + @"Images\Execution\";

            // ImgPerRow is the number of images that completes a row: 2, or the list count when
            // that is smaller.
            if (LstImageSet.Count() < ImgPerRow)
                ImgPerRow = LstImageSet.Count();
            // Counts the images still to be placed. Only found files decrement it, and it triggers
            // the switch to a one-image row for an odd last image.
            int varImgPerRow = LstImageSet.Count();
            foreach (var va in LstImageSet)
            {
                // An image part and its relationship id are created for every entry before the
                // extension and file checks, then handed to the cell that embeds the picture.
                ImagePart ipImageInsertintoSection2 = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                var ImgIpPart = oDocument.MainDocumentPart.GetIdOfPart(ipImageInsertintoSection2);
                string ImgPath;
                // Finds the last dot in the id-prefixed name. For example, dbID 12 with photo.PNG
                // gives 12_photo.PNG, index 8 and extension .PNG. With no dot the index is -1 and
                // .jpg is assumed.
                ExtIndex = (va.dbID.ToString() + "_" + va.dbImageName).LastIndexOf(".");
                string ImgExtension;
                if (ExtIndex <= 0)
                    ImgExtension = ".jpg";
                else
                    ImgExtension = (va.dbID.ToString() + "_" + va.dbImageName).Remove(0, ExtIndex);

                // Counts every entry, skipped ones included, so the half-width decision below
                // rests on list position rather than on placed images.
                ImgPosition++;

                // The extension is lowercased before it is checked with
                // Utilities.GetExtension().Contains.
                if ((Utilities.GetExtension().Contains(ImgExtension.ToLower().ToString())))
                {
                    // A name without a dot gets .jpg appended to form the file path, for example
                    // 12_photo.jpg.
                    if (ExtIndex <= 0)
                        ImgPath = ImgFullVisit + va.dbID.ToString() + "_" + va.dbImageName + ImgExtension;
                    else
                        ImgPath = ImgFullVisit + va.dbID.ToString() + "_" + va.dbImageName;

                    // PhotoHide false not considering for Execution, 
                    if ((File.Exists(ImgPath)))
                    {
                        varImgPerRow -= 1;
                        // The size values are reset before each cell and passed by ref; this
                        // method does not read what comes back.
                        FixedModuleWidth = 0; FixedModuleHeight = 0;

                        WELMERIA.MSWord.TableCell MyCell = new WELMERIA.MSWord.TableCell(ipImageInsertintoSection2, ImgIpPart, ImgPath, va.dbImageName, true, ref FixedModuleWidth, ref FixedModuleHeight);
                        ShowImageRow.Append(MyCell);
                        // Observations are collected in image order so each one lines up under its
                        // picture. Null or empty text becomes an empty cell, and PadLeft(10) only
                        // pads text shorter than ten characters.
                        ObservationsLst.Add(string.IsNullOrEmpty(va.dbObservationText) ? "" : va.dbObservationText.PadLeft(10));
                        ImgCount++;

                        if (ImgPerRow == ImgCount)
                        {
                            MyTable1.Append(ShowImageRow);
                            // The observation row is added only if at least one text is non-blank
                            // after trimming.
                            if (ObservationsLst.Where(a => a.Trim().Length > 0).Count() > 0)
                            {
                                ShowImageRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                foreach (var IL in ObservationsLst)
                                {
                                    MyCell = new WELMERIA.MSWord.TableCell(IL, false);
                                    ShowImageRow.Append(MyCell);
                                }
                                MyTable1.Append(ShowImageRow);
                            }
                            ObservationsLst = new List<string>();
                            // Each completed row is inserted as its own table plus a paragraph,
                            // after which fresh table, row and paragraph objects are started.
                            xElement.Parent.InsertBeforeSelf(MyTable1);
                            xElement.Parent.InsertBeforeSelf(imagesParagraph);
                            ImgCount = 0;
                            // For an odd count above 2, the table started after position count-1
                            // is half width. With 5 images, the row completed at position 4 is
                            // followed by a 4500 table that will hold image 5.
                            if (((LstImageSet.Count) > 2) && ((LstImageSet.Count) % 2 == 1))
                            {
                                if ((ImgPosition == ((LstImageSet.Count) - 1)))
                                {
                                    MyTable1 = new WELMERIA.MSWord.Table("4500", 2);
                                }
                                else
                                {
                                    MyTable1 = new WELMERIA.MSWord.Table("9000", 2);
                                }
                            }
                            else
                            {
                                MyTable1 = new WELMERIA.MSWord.Table("9000", 2);
                            }
                            imagesParagraph = new WELMERIA.MSWord.Paragraph();
                            ShowImageRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                        }

                        // When one image remains and the count is odd, the row size drops to 1 so
                        // that this image is flushed alone. With 3 images this happens after the
                        // second, and the third fills its 4500 table.
                        if (varImgPerRow == 1 && (LstImageSet.Count) % 2 == 1)
                            ImgPerRow = 1;
                    }
                }
            }
            // A row left short by a skipped image is written out too.
            if (ImgCount > 0)
            {
                // Mirrors the flush inside the loop, including the optional observation row, for
                // the final partial row.
                MyTable1.Append(ShowImageRow);
                if (ObservationsLst.Where(a => a.Trim().Length > 0).Count() > 0)
                {
                    ShowImageRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    foreach (var IL in ObservationsLst)
                    {
                        ShowImageRow.Append(new WELMERIA.MSWord.TableCell(IL, false));
                    }
                    MyTable1.Append(ShowImageRow);
                }
                xElement.Parent.InsertBeforeSelf(MyTable1);
                xElement.Parent.InsertBeforeSelf(imagesParagraph);
            }
        }
        #endregion Execution CheckList INFO
    }
}
