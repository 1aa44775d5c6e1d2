/*
 * Builds one bordered, fixed-layout, two-column Word table of corrective actions and inserts it,
 * followed by an empty paragraph, ahead of the parent of the anchor element. Each corrective
 * action is paired with the first answer set whose dbRecorrId matches its dbCorrectiveID, and that
 * answer decides the heading text, the non-conformity text, the images and the scale cell. Each
 * action adds five rows. Vertical merges join the cells: a Restart cell spans down over the
 * Continue cells below it in the same column. Image files are looked up under the
 * DocumentFileLocation app setting, filtered by extension and by whether the file exists, and
 * given image parts in the main document part.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using WELMERIA.MSWord;
using W = DocumentFormat.OpenXml.Wordprocessing;
using OXW = DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using OXPW = DocumentFormat.OpenXml.Presentation;
using PIOW = LORLARIA.WordReport.DataSource;
using Body = DocumentFormat.OpenXml.Wordprocessing.Body;
using System.Drawing;


namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// Checklist Execution Corrective List Method
        /// </summary>
        public static void CheckListExecutionCorrectiveList(WordprocessingDocument oDocument, OpenXmlElement xelement, List<PIOW.BLCorrectiveActions> LstExecutionCorrectiveList, List<PIOW.BLAnswerSet> LstAnswerList
            , string p_ReportCreationyear)
        {
            // Running number shown in each action's reference label. It starts at 1 and rises by
            // one per corrective action, so the second action reads "Ref.ª <year> - 2".
            int ExecirONo = 1;
            W.Paragraph p = new W.Paragraph();
            string paraID = string.Empty;

            // Several of these locals are shared across all loop iterations: strOccurence, strExt
            // and strImageFile are overwritten for every image record.
            string DocumentImagePath = string.Empty;
            int nI = 0;
            long imgHeight = 0;
            long imgWidth = 0;
            string strExt;
            string strImageFile; int strOccurence = 0;

            // Bumps the shared tblcount counter once per generated table, before any rows exist.
            tblcount++;
            // Table frame: 9500 dxa wide with fixed layout, single outer borders and inset inside
            // borders. Every cell below is 4500 dxa wide, so the two columns take 9000 of the
            // 9500.
            W.Table t = new W.Table(
                   new W.TableProperties(
                   new W.TableWidth() { Width = "9500", Type = OXW.TableWidthUnitValues.Dxa }, new W.TableBorders(
                               new W.TopBorder() { Val = new EnumValue<W.BorderValues>(W.BorderValues.Single), Size = 2, Space = 0 },
                               new W.LeftBorder() { Val = new EnumValue<W.BorderValues>(W.BorderValues.Single), Size = 2, Space = 0 },
                               new W.BottomBorder() { Val = new EnumValue<W.BorderValues>(W.BorderValues.Single), Size = 2, Space = 0 },
                               new W.RightBorder() { Val = new EnumValue<W.BorderValues>(W.BorderValues.Single), Size = 2, Space = 0 },
                                new W.InsideHorizontalBorder() { Val = new EnumValue<W.BorderValues>(W.BorderValues.Inset), Size = 2, Space = 0 },
                               new W.InsideVerticalBorder() { Val = new EnumValue<W.BorderValues>(W.BorderValues.Inset), Size = 2, Space = 0 }),
                               new W.TableLayout() { Type = OXW.TableLayoutValues.Fixed },
                               new W.TableLook() { Val = "04A0" }
               )
               );
            WELMERIA.MSWord.Table objTable = new WELMERIA.MSWord.Table("2750", 2);

            W.Run run = new W.Run();

            // The style id can be empty. Each place that appends a TableStyle to cell properties
            // checks for this first, while the table's TableProperties gets the value as it is.
            string TableStyleId = StyleSource.GetTableStyleId("TableRecommendation");


            // Each corrective action adds exactly five rows to the same table. With an empty list
            // no rows are added, but the table and paragraph are still inserted below.
            foreach (PIOW.BLCorrectiveActions LstCorrecive in LstExecutionCorrectiveList)
            {
                var cellProp = new W.TableProperties();
                var styleID = new W.TableStyle() { Val = TableStyleId };
                cellProp.Append(styleID);

                W.TableCell t_tblCell = new W.TableCell();
                W.TableRow tr = new W.TableRow();
                tr = new W.TableRow();

                W.TableCellProperties cprop = new W.TableCellProperties();
                W.TableCellProperties cprop1 = new W.TableCellProperties();
                // FirstOrDefault keeps only the first matching answer when several share the id.
                // With no match, bLAnswerSet is null and the image list stays empty, which drives
                // every null branch below.
                PIOW.BLAnswerSet bLAnswerSet = LstAnswerList.Where(Rec => Rec.dbRecorrId == LstCorrecive.dbCorrectiveID).FirstOrDefault();
                List<PIOW.BlExeImages> LstblImage = new List<PIOW.BlExeImages>();
                if (bLAnswerSet != null) {LstblImage = bLAnswerSet.LstImages.ToList();}

                tr = new W.TableRow();
                // Row 1, left cell: reference label, for example "Ref.ª " + year + " - " + 1
                // followed by ten spaces from "".PadLeft(10).
                t_tblCell = new W.TableCell(
                       getTextParaMeterHeader("Ref.ª " + p_ReportCreationyear + " - " + ExecirONo + "".PadLeft(10), true, StyleSource.StyleType.RH)
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );


                cprop = new W.TableCellProperties();

                // Restart opens a vertical merge in the left column. When no image cell starts its
                // own merge in row 2, this reference cell spans down through row 4.
                cprop.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                // Assigning TableCellProperties replaces the properties passed to the constructor
                // with cprop, so the width has to be set again on it.
                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = cprop;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                // cprop is now the cell's own properties element, so appending the style after the
                // assignment still puts it on the cell.
                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cprop.Append(cellStyleID);
                }
                string strText = string.Empty;

                // Heading choice: with no answer, or an answer with an empty dbNonConfirmation,
                // the right column is headed "RECOMENDAÇÕES ". Otherwise it is headed "NÃO
                // CONFORMIDADES DETECTADAS " and a separate recommendations heading follows in row
                // 3.
                if (bLAnswerSet == null)
                {
                    strText = "RECOMENDAÇÕES ";
                }
                else
                {
                    if (string.IsNullOrEmpty(bLAnswerSet.dbNonConfirmation))
                    {
                        strText = "RECOMENDAÇÕES ";
                    }
                    else
                    {
                        strText = "NÃO CONFORMIDADES DETECTADAS ";
                    }

                }

                // Row 1, right cell, holding the heading chosen above.
                W.TableCell newCell = new W.TableCell(
                    
                       getTextParaMeterHeader(strText  + "".PadLeft(10), true, StyleSource.StyleType.RH)
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );



                cprop1 = new W.TableCellProperties();
                // The right-hand heading takes its base properties from StyleSource for
                // StyleType.RH and opens a merge in the right column.
                cprop1 = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RH);
                cprop1.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                newCell.TableCellProperties = new W.TableCellProperties();
                newCell.TableCellProperties = cprop1;
                newCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cprop.Append(cellStyleID);
                }


                // The counter rises here, after the label for this action has been built, so the
                // next action gets the next number.
                ExecirONo = ExecirONo + 1;

                // Cell order in a row fixes its column: the first append is the left column, the
                // second the right.
                tr.Append(t_tblCell);
                tr.Append(newCell);

                // The table keeps the single TableProperties element it was created with, which
                // carries the style.
                t.GetFirstChild<W.TableProperties>().TableStyle = new W.TableStyle() { Val = TableStyleId };
                // Row 1 is complete. The rows that follow are built in a fresh tr each time.
                t.Append(tr);

                // tc starts as a Continue cell for the right column of row 2 and is replaced below
                // when a non-conformity text exists.
                W.TableCellProperties cpropImage = new W.TableCellProperties();
                W.TableCellProperties tc = new W.TableCellProperties();

                // Row 2, left cell: an image cell when at least one image file qualifies,
                // otherwise a blank Continue cell that extends the reference cell's merge.
                if (LstblImage != null && LstblImage.Count > 0)
                {
                    int TotalImages = LstblImage.Count();
                    // Image files are read from the Images\Execution\ folder under the configured
                    // DocumentFileLocation. The setting is concatenated as is, so it must end with
                    // a path separator.
                    string inputFilePath = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";

                    tr = new W.TableRow();

                    List<ImageProperties> LstExeImage = new List<ImageProperties>();

                    foreach (PIOW.BlExeImages blexeimg in LstblImage)
                    {
                        // An image part, declared as image/jpeg, is added to the main document
                        // part for every image record, before the extension and file checks run.
                        ImagePart imagePart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                        string ImagepartId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

                        // The extension is taken from the last dot of dbID + "_" + dbImageName.
                        // For dbID 12 and name "photo.PNG" the string is "12_photo.PNG", the dot
                        // is at index 8, and Remove(0, 8) leaves ".PNG". Without a dot LastIndexOf
                        // gives -1 and ".jpg" is assumed.
                        strOccurence = (blexeimg.dbID + "_" + blexeimg.dbImageName).LastIndexOf(".");

                        if (strOccurence > 0)
                        {
                            strExt = (blexeimg.dbID + "_" + blexeimg.dbImageName).Remove(0, strOccurence);
                        }
                        else
                        {
                            strExt = ".jpg";
                        }

  nI = nI + 1;
                        // The lower-cased extension (".png" in the example) must be contained in
                        // what Utilities.GetExtension returns, otherwise the record is skipped.
                        if (Utilities.GetExtension().Contains(strExt.ToLower().ToString()))
                        {
                            // A name that had no extension gets the assumed ".jpg" appended, so
                            // "12_photo" is looked for as "12_photo.jpg".
                            if (strOccurence > 0)
                            {
                                strImageFile = inputFilePath + blexeimg.dbID + "_" + blexeimg.dbImageName;
                            }
                            else
                            {
                                strImageFile = inputFilePath + blexeimg.dbID + "_" + blexeimg.dbImageName + strExt;
                            }



                            // Records whose file is missing are skipped silently; only existing
                            // files reach LstExeImage.
                            if (File.Exists(strImageFile))
                            {

                                // Height and width are reset to zero for each image and stored as
                                // its previous size.
                                imgHeight = 0;
                                imgWidth = 0;

                                ImageProperties objImageProp = new ImageProperties();
                                objImageProp.ImagePart = imagePart;
                                objImageProp.ImagePartId = ImagepartId;
                                objImageProp.ImageFile = strImageFile;
                                objImageProp.ImageName = blexeimg.dbImageName;
                                objImageProp.BoolFirstCol = true;
                                objImageProp.Prevheight = imgHeight;
                                objImageProp.PrevWeight = imgWidth;
                                LstExeImage.Add(objImageProp);
                            }
                        }

                    }

                    // If no record survived the filters, the row falls back to the same blank
                    // Continue cell used when there are no images.
                    if (LstExeImage.Count > 0)
                    {
                        cpropImage.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                        // The cell is built from the collected image list, and Restart makes it
                        // span down over the Continue cells of rows 3 and 4.
                        t_tblCell = new TableCell(LstExeImage);

                        t_tblCell.TableCellProperties = new W.TableCellProperties();
                        t_tblCell.TableCellProperties = cpropImage;
                    }
                    else
                    {
                        // A fresh row is started here, so the row created before the image loop is
                        // left unused.
                        tr = new W.TableRow();

                        cpropImage.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };

                        t_tblCell = new W.TableCell(
                        getTextParaMeterHeader("".PadLeft(10), true, true)
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })
                    );
                        t_tblCell.TableCellProperties = new W.TableCellProperties();
                        t_tblCell.TableCellProperties = cpropImage;
                        t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };
                    }


                }
                else
                {
                    // No image records: the left cell only continues the merge from the reference
                    // cell above.
                    tr = new W.TableRow();

                    cpropImage.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };

                    t_tblCell = new W.TableCell(
                    getTextParaMeterHeader("".PadLeft(10), true, true)
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })
                );
                    t_tblCell.TableCellProperties = new W.TableCellProperties();
                    t_tblCell.TableCellProperties = cpropImage;
                    t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };
                }

                // cpropImage is the properties object on whichever left cell was chosen, so the
                // style reaches it in every branch.
                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cpropImage.Append(cellStyleID);
                }

                tr.Append(t_tblCell);

                // Row 2, right cell: by default a blank Continue cell that extends the heading's
                // merge down from row 1.
                t_tblCell = new W.TableCell(
                   getTextParaMeterHeader("".PadLeft(10), true, true)
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })
                );

                tc.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };

                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = tc;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                // When a non-conformity text exists, the blank cell is replaced by that text,
                // styled from StyleType.RC, and a new right-column merge starts.
                if (bLAnswerSet != null)
                {
                    string strAnszNonCmp = bLAnswerSet.dbNonConfirmation;
                    if (!string.IsNullOrEmpty(bLAnswerSet.dbNonConfirmation))
                    {

                        tc = new W.TableCellProperties();
                        tc = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RC);
                        t_tblCell = new W.TableCell(
                        getTextObsDetails(strAnszNonCmp + "".PadLeft(10), false, true, false, StyleSource.StyleType.RC)
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })
                        );

                        tc.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                        t_tblCell.TableCellProperties = new W.TableCellProperties();
                        t_tblCell.TableCellProperties = tc;
                        t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };
                    }

                    // With an answer present, the style goes on whichever right cell was chosen.
                    // With no answer it is not added to this cell.
                    if (!string.IsNullOrEmpty(TableStyleId))
                    {
                        var cellStyleID = new W.TableStyle() { Val = TableStyleId };

                        t_tblCell.TableCellProperties.Append(cellStyleID);
                    }

                }
                tr.Append(t_tblCell);

                var tRptPropertyCorr = new W.TableProperties();

                var tstyle = new W.TableStyle() { Val = TableStyleId };

                tRptPropertyCorr.Append(tstyle);

                // Row 2 is complete.
                t.Append(tr);

                // Row 3, left cell: always a blank Continue cell, extending whatever merge the
                // left column has open.
                tr = new W.TableRow();
                var TableBordersCorr = new W.TableCellProperties();
                var TableBordersCorrRecomd = new W.TableCellProperties();

                TableBordersCorr.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };

                t_tblCell = new W.TableCell(
                    getTextObsDetails("".PadLeft(10), false, true, false, "")
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );


                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = TableBordersCorr;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    TableBordersCorr.Append(cellStyleID);
                }

                tr.Append(t_tblCell);


                // Row 3, right cell: without a non-conformity it continues the "RECOMENDAÇÕES"
                // heading from row 1, so that heading spans rows 1 to 3. With a non-conformity it
                // starts a new "RECOMENDAÇÕES " heading under the non-conformity text.
                if (bLAnswerSet == null || string.IsNullOrEmpty(bLAnswerSet.dbNonConfirmation))
                {

                    TableBordersCorrRecomd.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };

                    // This cell is created without a width, and none is set on its properties
                    // afterwards.
                    t_tblCell = new TableCell(
                        getTextParaMeterHeader("", true, true)

                        );

                    t_tblCell.TableCellProperties = new W.TableCellProperties();
                    t_tblCell.TableCellProperties = TableBordersCorrRecomd;

                }
                else
                {
                    // Same RH base properties as the row-1 heading, so both headings share one
                    // look.
                    TableBordersCorrRecomd = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RH);

                    TableBordersCorrRecomd.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                    t_tblCell = new TableCell(
                                            getTextParaMeterHeader("RECOMENDAÇÕES ", true, StyleSource.StyleType.RH)

                                            );

                    t_tblCell.TableCellProperties = new W.TableCellProperties();
                    t_tblCell.TableCellProperties = TableBordersCorrRecomd;
                }
                // TableBordersCorrRecomd is attached to the cell in both branches, so the style
                // lands on it either way.
                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    TableBordersCorrRecomd.Append(cellStyleID);
                }

                tr.Append(t_tblCell);

                var tRptProperty = new W.TableProperties();

                var style = new W.TableStyle() { Val = TableStyleId };

                tRptProperty.Append(style);
                // Row 3 is complete.
                t.Append(tr);

                tr = new W.TableRow();

                W.TableCellProperties cell3 = new W.TableCellProperties();
                W.TableCellProperties cell4 = new W.TableCellProperties();
                // Row 4, left cell: one more Continue, so the left column's open merge covers rows
                // 1 to 4, or 2 to 4 when an image cell started it.
                cell3.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };
                t_tblCell = new W.TableCell(
                    getTextObsDetails("".PadLeft(10), false, true, false, "")
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );

                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = cell3;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cell3.Append(cellStyleID);
                }
                tr.Append(t_tblCell);


                // Row 4, right cell: the corrective action's description. It starts a merge that
                // the blank Continue cell in row 5 extends.
                cell4 = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RC);
                cell4.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                t_tblCell = new W.TableCell(
                    getTextObsDetails(LstCorrecive.dbCorrectiveDescription + "".PadLeft(10), false, true, false, StyleSource.StyleType.RC)
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );


                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = cell4;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cell4.Append(cellStyleID);
                }

                tr.Append(t_tblCell);

                var TableObsDetailCorr = new W.TableProperties();

                var styleobs = new W.TableStyle() { Val = TableStyleId };

                TableObsDetailCorr.Append(styleobs);
                // Row 4 is complete.
                t.Append(tr);
                

                // Row 5, left cell: the answer's scale short text. It is blank when there is no
                // answer or the text is empty.
                tr = new W.TableRow();
                W.TableCellProperties cellSpecDesc = new W.TableCellProperties();
                
                W.TableCellProperties cellProper = new W.TableCellProperties();
                if (bLAnswerSet != null)
                {
                    if (!string.IsNullOrEmpty(bLAnswerSet.dbScaleShortText))
                    {
                        // When a scale color exists it is passed along to getTextObsDetails;
                        // otherwise an empty string is passed.
                        if (!string.IsNullOrEmpty(bLAnswerSet.dbScaleColor))
                        {
                             t_tblCell = new W.TableCell(

                        getTextObsDetails(bLAnswerSet.dbScaleShortText + "".PadLeft(10), false, true, false, bLAnswerSet.dbScaleColor)
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                        );
                        }
                        else
                        {
                             t_tblCell = new W.TableCell(

                        getTextObsDetails(bLAnswerSet.dbScaleShortText + "".PadLeft(10), false, true, false, "")
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                        );
                        }
                    }
                    else
                    {
                         t_tblCell = new W.TableCell(

                    getTextObsDetails("".PadLeft(10), false, true, false, "")
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );
                    }
                }
                else
                {
                    t_tblCell = new W.TableCell(

                        getTextObsDetails("".PadLeft(10), false, true, false, "")
                        , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                        );
                }



                // Restart ends the left column's earlier merge, so the scale cell stands alone in
                // row 5.
                cellSpecDesc.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Restart };

                // The cell background is filled with dbScaleColor using a Clear pattern and
                // automatic foreground, so the color shows as a plain fill. It is skipped when
                // there is no answer or no color.
                if (bLAnswerSet != null && !string.IsNullOrEmpty(bLAnswerSet.dbScaleColor))
                {
                    var cellshade = new W.Shading();
                    cellshade.Val = W.ShadingPatternValues.Clear;
                    cellshade.Color = "auto";
                    cellshade.Fill = bLAnswerSet.dbScaleColor;
                    W.Shading shading = cellshade;
                    cellSpecDesc.Append(shading);
                }

                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = cellSpecDesc;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cellSpecDesc.Append(cellStyleID);
                }


                tr.Append(t_tblCell);


                // Row 5, right cell: a blank Continue that extends the description cell from row
                // 4.
                t_tblCell = new W.TableCell(
                    getTextParaMeterHeader("".PadLeft(10), true, true)
                    , new W.TableCellProperties(new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa })

                    );


                cellProper.VerticalMerge = new W.VerticalMerge() { Val = W.MergedCellValues.Continue };

                t_tblCell.TableCellProperties = new W.TableCellProperties();
                t_tblCell.TableCellProperties = cellProper;
                t_tblCell.TableCellProperties.TableCellWidth = new W.TableCellWidth() { Width = "4500", Type = OXW.TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(TableStyleId))
                {
                    var cellStyleID = new W.TableStyle() { Val = TableStyleId };
                    cellProper.Append(cellStyleID);
                }

                tr.Append(t_tblCell);

                var cellproptitle = new W.TableProperties();

                var cellstylespec = new W.TableStyle() { Val = TableStyleId };

                cellproptitle.Append(cellstylespec);

                // Row 5 completes this corrective action's block. The next action starts again
                // with a Restart row 1, so merges never run from one action into the next.
                t.Append(tr);
            }

            // Both inserts go directly before the same parent, so the table ends up first, then
            // the paragraph, then the parent.
            xelement.Parent.InsertBeforeSelf(t);

            // The run is empty, so the paragraph only separates the table from the content that
            // follows.
            p.Append(run);


            // The table and the paragraph after it are placed before the parent of xelement, not before
            // xelement itself. The anchor's enclosing element therefore decides where the section
            // appears.
            xelement.Parent.InsertBeforeSelf(p);

            // Clears the local references once both elements are part of the document tree.
            t = null;
            p = null;
            run = null;
        }
    }
}
