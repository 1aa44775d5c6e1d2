/*
 * Builds one bordered, two-column Word table that lists a checklist execution's corrective
 * actions, then inserts it ahead of the parent of a given element. For each action, it looks up
 * the answer set whose id matches and appends five rows: a reference and heading row, an images
 * and non-conformity row, a recommendation heading row, a description row and a scale row. Image
 * files are read from a folder named in the app settings and registered as image parts of the main
 * document part. Cell text and cell properties come from the shared helpers
 * getTextParaMeterHeader, getTextObsDetails and StyleSource. One table style id, fetched once, is
 * attached to the table and to most cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using StyleSource = WELMERIA.MSWord.StyleSource;
using ImageProperties = WELMERIA.MSWord.ImageProperties;
using LORLARIA.WordReport.DataSource;
using System.Configuration;
using LORLARIA.TranslationLayer;


namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    { 
      #region CheckList Execution CorrectiveList
      /// <summary>
      /// The caller passes the open package, an element whose parent marks where the table goes,
      /// the actions in print order, every answer set to search, and the year text printed in each
      /// reference. Nothing is returned, because the document is changed in place. The actions
      /// appear in the table in list order, and each one adds exactly five rows.
      /// </summary>
      public static void CheckListExecutionCorrectiveList(WordprocessingDocument oDocument,
            DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, List<BLAnswerSet> LstAnswerList, string p_ReportCreationyear)
        {
            // a numbers the references from 1 and rises by one per action. With year text Y, the
            // third action's heading reads "Ref.ª Y - 3" followed by ten spaces, which is what
            // "".PadLeft(10) produces.
            int a = 1;
            DocumentFormat.OpenXml.Wordprocessing.Paragraph oParagraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
            string tablestyleid = string.Empty;
            List<string> LstRefIDs = new List<string>();
            // These locals are shared across all actions and images. prevheight and prevwidgth are
            // set back to 0 before each image is recorded, so every ImageProperties entry receives
            // zeros.
            string imgfilepath; int intRCStart = 0; long prevheight = 0, prevwidgth = 0; string filpatht; int RefStartNo = 0;
            WELMERIA.MSWord.Paragraph oParaPara = new WELMERIA.MSWord.Paragraph();
            // tblcount belongs to the class, not this method, and rises once per call even when no
            // actions are passed.
            tblcount++;
            // Fixed layout with a total width of 9500 dxa (twentieths of a point). Every row below
            // holds two cells of 4500 dxa, so the cells total 9000.
            DocumentFormat.OpenXml.Wordprocessing.Table oTable = new DocumentFormat.OpenXml.Wordprocessing.Table
            (
                 new TableProperties
            (
                 new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                 new TableBorders
                 (
                     new TopBorder() { Val = BorderValues.Single, Size = 2U, Space = 0U },
                     new LeftBorder() { Val = BorderValues.Single, Size = 2U, Space = 0U },
                     new BottomBorder() { Val = BorderValues.Single, Size = 2U, Space = 0U },
                     new RightBorder() { Val = BorderValues.Single, Size = 2U, Space = 0U },
                     new InsideHorizontalBorder() { Val = BorderValues.Inset, Size = 2U, Space = 0U },
                     new InsideVerticalBorder() { Val = BorderValues.Inset, Size = 2U, Space = 0U }),
                     new TableLayout() { Type = TableLayoutValues.Fixed },
                     new TableLook() { Val = "04A0" }
             )
             );
            new WELMERIA.MSWord.Table("2750", 2U);

            // oRun is never given text. It only becomes the content of the paragraph inserted
            // after the table.
            Run oRun = new Run
            (
             );
            // The same style id is applied to every block. When it comes back empty, the cells get
            // no TableStyle, but the table's TableProperties still receives an empty Val.
            tablestyleid = StyleSource.GetTableStyleId(StyleSource.StyleName.TableRecommendation.ToString());
            // With an empty action list the loop body never runs, so the table is inserted with
            // only its TableProperties, no rows, and no TableStyle set on it.
            foreach (var item in LstExecutionCorrectiveList)
            {
                BLCorrectiveActions LstCorrecive = item;

                DocumentFormat.OpenXml.Wordprocessing.TableCell oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
                DocumentFormat.OpenXml.Wordprocessing.TableCell oTableCell2;
                DocumentFormat.OpenXml.Wordprocessing.TableRow oTableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                oTableRow = new TableRow();
                TableCellProperties ovTableCellProperties = new TableCellProperties();
                TableCellProperties oTableCellProperties = new TableCellProperties();

                // Answer sets are matched by comparing their answer id with the action's id. When
                // several match, the first one wins; when none match, oBLAnswerSet is null, and
                // the later null checks turn the answer-driven cells into blanks.
                BLAnswerSet oBLAnswerSet = LstAnswerList.Where(x => x.dbExecutionPreventiveCorrectiveAnswerId == LstCorrecive.dbExecutionCorrectiveActionId).FirstOrDefault();

                List<BlExeImages> oBlImage = new List<BlExeImages>();
                if (oBLAnswerSet != null)
                {
                    // The images are copied into a new list so the per-image loop below walks a
                    // snapshot of the answer's images.
                    oBlImage = oBLAnswerSet.LstImages.ToList();
                }
                oTableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                // First row, left cell: the bold RH-style reference heading described above.
                oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                (
                getTextParaMeterHeader("Ref.ª " + p_ReportCreationyear + " - " + a + "".PadLeft(10), true, StyleSource.StyleType.RH),
             new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                );
                ovTableCellProperties = new TableCellProperties();
                ovTableCellProperties.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                oTableCell.TableCellProperties = new TableCellProperties();
                // Assigning TableCellProperties replaces the properties element passed to the
                // constructor. That is why the 4500 dxa width is set again on the new object right
                // after, and why any earlier settings are lost.
                oTableCell.TableCellProperties = ovTableCellProperties;
                oTableCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }

                string Recommendation = string.Empty;
                // The right heading reads "NÃO CONFORMIDADES DETECTADAS" only when an answer
                // exists and its dbNonConfirmation text is non-empty. In every other case it reads
                // "RECOMENDAÇÕES", and the third row then stays blank rather than repeating that
                // heading.
                if (oBLAnswerSet == null)
                    Recommendation = "RECOMENDAÇÕES ";
                else if (string.IsNullOrEmpty(oBLAnswerSet.dbNonConfirmation))
                    Recommendation = "RECOMENDAÇÕES ";
                else
                    Recommendation = "NÃO CONFORMIDADES DETECTADAS ";

                oTableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                        (
                            getTextParaMeterHeader(Recommendation + "".PadLeft(10), true, StyleSource.StyleType.RH),
             new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
              );
                oTableCellProperties = new TableCellProperties();
                // The right heading cell starts from the RH preset returned by StyleSource. Its
                // merge flag and width are then written onto that returned object.
                oTableCellProperties = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RH);

                oTableCellProperties.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };

                oTableCell2.TableCellProperties = new TableCellProperties();
                oTableCell2.TableCellProperties = oTableCellProperties;
                oTableCell2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };


                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell2.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }

                // The counter advances only after both heading cells of this action are built, so
                // each action's reference uses its own number.
                a = a + 1;
                oTableRow.Append(oTableCell);
                oTableRow.Append(oTableCell2);
                // The table keeps the single TableProperties element it was created with, which
                // carries the style.
                oTable.GetFirstChild<TableProperties>().TableStyle = new TableStyle { Val = tablestyleid };
                oTable.Append(oTableRow);


                TableCellProperties oTableCellPropertiesimg = new TableCellProperties();
                TableCellProperties oTableCellPropertiestex = new TableCellProperties();
                TableProperties oTableProperties2;
                // Second row, left cell: the images from the matched answer. When there is no
                // answer or the answer has no images, the else branch below adds a blank cell
                // instead.
                if (oBlImage != null && oBlImage.Count > 0)
                {
                    ImagePart imagePart;

                    var imgcount = oBlImage.Count();
                    // The setting value and the subfolder are joined by plain concatenation, so
                    // the setting needs its own trailing separator. A missing setting leaves only
                    // the relative Images\Execution\ path.
                    imgfilepath = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + @"Images\Execution\";
                    oTableRow = new TableRow();
                    List<ImageProperties> LstOImageProperties = new List<ImageProperties>();
                    foreach (var bo in oBlImage)
                    {
                        // An ImagePart with content type image/jpeg is added for every image
                        // record before the extension and file checks. Records that fail those
                        // checks still leave a part in the package.
                        imagePart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                        string OimagePartId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

                        // The extension is taken from the last dot of dbID_name. For example, id 7
                        // with name "photo.PNG" gives "7_photo.PNG", the dot sits at index 7, and
                        // Remove yields ".PNG". A name with no dot returns -1, and ".jpg" is
                        // assumed.
                        intRCStart = (bo.dbID + "_" + bo.dbImageName).LastIndexOf(".");
                        string tmpExt;
                        if (intRCStart <= 0)
                            tmpExt = ".jpg";
                        else
                            tmpExt = (bo.dbID + "_" + bo.dbImageName).Remove(0, intRCStart);

                        RefStartNo = RefStartNo + 1;

                        // The extension is lower-cased before the Contains check against what
                        // Utilities.GetExtension returns, so ".PNG" is tested as ".png".
                        if (Utilities.GetExtension().Contains(tmpExt.ToLower().ToString()))
                        {
                            // When no dot was found, the assumed ".jpg" is appended to the file
                            // name on disk, so "7_photo" is looked up as "7_photo.jpg". Otherwise
                            // the stored name is used as is.
                            if (intRCStart <= 0)
                                filpatht = imgfilepath + bo.dbID + "_" + bo.dbImageName + tmpExt;
                            else
                                filpatht = imgfilepath + bo.dbID + "_" + bo.dbImageName;

                            // Files that do not exist are skipped without any error, and so are
                            // files with an unlisted extension. Only the images that pass both
                            // checks reach the image cell.
                            if (System.IO.File.Exists(filpatht))
                            {
                                prevheight = 0; prevwidgth = 0;
                                ImageProperties oImageProperties = new ImageProperties();
                                oImageProperties.ImagePart = imagePart;
                                oImageProperties.ImagePartId = OimagePartId;
                                oImageProperties.ImageFile = filpatht;
                                oImageProperties.ImageName = bo.dbImageName;
                                oImageProperties.BoolFirstCol = true;
                                oImageProperties.Prevheight = prevheight;
                                oImageProperties.PrevWeight = prevwidgth;
                                LstOImageProperties.Add(oImageProperties);
                            }
                        }
                    }
                    // If at least one image passed, the cell is built by WELMERIA.MSWord.TableCell
                    // from the collected properties and marked as a merge Continue. No width is
                    // set on this cell here.
                    if (LstOImageProperties.Count > 0)
                    {
                        oTableCellPropertiesimg.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                        oTableCell = new WELMERIA.MSWord.TableCell(LstOImageProperties);
                        oTableCell.TableCellProperties = new TableCellProperties();
                        oTableCell.TableCellProperties = oTableCellPropertiesimg;
                    }
                    else
                    {
                        // When images were listed but none passed the checks, the left cell falls
                        // back to the same blank Restart cell used when there were no images at
                        // all.
                        oTableRow = new TableRow();
                        oTableCellPropertiesimg.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                        oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                        (
                         getTextParaMeterHeader("".PadLeft(10), true, true),
                         new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                         );
                        oTableCell.TableCellProperties = new TableCellProperties();
                        oTableCell.TableCellProperties = oTableCellPropertiesimg;
                        oTableCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    }
                }
                else
                {
                    oTableRow = new TableRow();
                    // The blank left cell restarts a vertical merge, is given the 4500 dxa width
                    // again, and holds only the ten padding spaces.
                    oTableCellPropertiesimg.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                    oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                    (
                     getTextParaMeterHeader("".PadLeft(10), true, true),
                     new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                     );
                    oTableCell.TableCellProperties = new TableCellProperties();
                    oTableCell.TableCellProperties = oTableCellPropertiesimg;
                    oTableCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                }

                // Every left cell of the second row receives the shared style when the id is
                // non-empty, whichever branch built it.
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }

                oTableRow.Append(oTableCell);

                // By default the right cell of the second row is blank and restarts a vertical
                // merge. It is replaced below only when there is non-conformity text.
                oTableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                (
                 getTextParaMeterHeader("".PadLeft(10), true, true),
                 new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                 );
                oTableCellPropertiestex.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                oTableCell2.TableCellProperties = new TableCellProperties();
                oTableCell2.TableCellProperties = oTableCellPropertiestex;
                oTableCell2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };

                // When the answer's dbNonConfirmation has text, the right cell becomes that text
                // in RC style, marked as a merge Continue. The style id is appended only when an
                // answer was found, so with no answer this cell carries no TableStyle.
                if (oBLAnswerSet != null)
                {
                    string text = oBLAnswerSet.dbNonConfirmation;
                    if (!string.IsNullOrEmpty(oBLAnswerSet.dbNonConfirmation))
                    {
                        oTableCellPropertiestex = new TableCellProperties();
                        oTableCellPropertiestex = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RC);

                        oTableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                          (
                                       getTextObsDetails(text + "".PadLeft(10), false, true, false, StyleSource.StyleType.RC),
                                  new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                          );
                        oTableCellPropertiestex.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                        oTableCell2.TableCellProperties = new TableCellProperties();
                        oTableCell2.TableCellProperties = oTableCellPropertiestex;
                        oTableCell2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    }

                    if (!string.IsNullOrEmpty(tablestyleid))
                    {
                        oTableCell2.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                    }
                }

                oTableRow.Append(oTableCell2);

                oTableProperties2 = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
                oTableProperties2.Append(new TableStyle() { Val = tablestyleid });
                oTable.Append(oTableRow);

                // Third row: the left cell is always blank and restarts a vertical merge.
                oTableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                TableCellProperties oTableCellPropertiesblank = new TableCellProperties();
                TableCellProperties oTableCellPropertiesrec = new TableCellProperties();
                oTableCellPropertiesblank.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                (
                    getTextObsDetails("".PadLeft(10), false, true, false, ""),
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                );
                oTableCell.TableCellProperties = new TableCellProperties();
                oTableCell.TableCellProperties = oTableCellPropertiesblank;
                oTableCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }
                oTableRow.Append(oTableCell);

                // With no non-conformity text, the right cell of the third row is blank (Restart).
                // Otherwise it carries the "RECOMENDAÇÕES" heading in RH style, marked as a merge
                // Continue, so the recommendation follows the non-conformity text.
                if (oBLAnswerSet == null || string.IsNullOrEmpty(oBLAnswerSet.dbNonConfirmation))
                {
                    oTableCellPropertiesrec.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                    // These right cells are built by WELMERIA.MSWord.TableCell from a header
                    // paragraph, and no width is reapplied after their properties are replaced.
                    oTableCell2 = new WELMERIA.MSWord.TableCell(getTextParaMeterHeader("", true, true));
                    oTableCell2.TableCellProperties = new TableCellProperties();
                    oTableCell2.TableCellProperties = oTableCellPropertiesrec;
                }
                else
                {
                    oTableCellPropertiesrec = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RH);
                    oTableCellPropertiesrec.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                    oTableCell2 = new WELMERIA.MSWord.TableCell(getTextParaMeterHeader("RECOMENDAÇÕES ", true, StyleSource.StyleType.RH));
                    oTableCell2.TableCellProperties = new TableCellProperties();
                    oTableCell2.TableCellProperties = oTableCellPropertiesrec;
                }
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell2.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }
                oTableRow.Append(oTableCell2);

                oTableProperties2 = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
                oTableProperties2.Append(new TableStyle() { Val = tablestyleid });
                oTable.Append(oTableRow);

                // Fourth row: a blank Restart cell on the left and the action's
                // dbCorrectiveDescription on the right. The description sits under whichever
                // recommendation heading applies.
                oTableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                TableCellProperties oTableCellPropertiesdesblank = new TableCellProperties();
                TableCellProperties oTableCellPropertiesdes = new TableCellProperties();
                oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                (
                    getTextObsDetails("".PadLeft(10), false, true, false, ""),
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                );
                oTableCellPropertiesdesblank.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                oTableCell.TableCellProperties = new TableCellProperties();
                oTableCell.TableCellProperties = oTableCellPropertiesdesblank;
                oTableCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }
                oTableRow.Append(oTableCell);

                // The description cell starts from StyleSource's RC preset and is then marked as a
                // merge Continue before the width is reapplied.
                oTableCellPropertiesdes = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.RC);
                oTableCellPropertiesdes.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                oTableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                (
                    getTextObsDetails(LstCorrecive.dbCorrectiveDescription + "".PadLeft(10), false, true, false, StyleSource.StyleType.RC),
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                );
                oTableCell2.TableCellProperties = new TableCellProperties();
                oTableCell2.TableCellProperties = oTableCellPropertiesdes;
                oTableCell2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell2.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }
                oTableRow.Append(oTableCell2);

                oTableProperties2 = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
                oTableProperties2.Append(new TableStyle() { Val = tablestyleid });
                oTable.Append(oTableRow);



                TableCellProperties oTableCellPropertiesex = new TableCellProperties();
                TableCellProperties oTableCellPropertiesexim = new TableCellProperties();
                // Fifth row, left cell: the answer's scale short text. dbScaleColor is passed to
                // getTextObsDetails when it is set and an empty string when it is not. With no
                // answer or no short text, the cell holds only padding.
                if (oBLAnswerSet != null)
                {
                    if (!string.IsNullOrEmpty(oBLAnswerSet.dbScaleShortText))
                    {
                        if (!string.IsNullOrEmpty(oBLAnswerSet.dbScaleColor))
                        {
                            oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                              (
                                getTextObsDetails(oBLAnswerSet.dbScaleShortText + "".PadLeft(10), false, true, false, oBLAnswerSet.dbScaleColor),
                                new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                            );
                        }

                        else
                        {
                            oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                            (
                                getTextObsDetails(oBLAnswerSet.dbScaleShortText + "".PadLeft(10), false, true, false, ""),
                                new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                            );
                        }
                    }
                    else
                    {
                        oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                          (
                            getTextObsDetails("".PadLeft(10), false, true, false, ""),
                            new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                        );
                    }
                }
                else
                {
                    oTableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                          (
                            getTextObsDetails("".PadLeft(10), false, true, false, ""),
                            new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                        );
                }

                oTableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                // The scale cell is marked as a merge Continue whatever its content. Its shading
                // is added only when an answer with a colour exists.
                oTableCellPropertiesex.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                if (oBLAnswerSet != null && !string.IsNullOrEmpty(oBLAnswerSet.dbScaleColor))
                {
                    // A Clear pattern with fill set to dbScaleColor paints the whole cell with
                    // that colour, while the text colour is left automatic.
                    Shading oShading = new Shading()
                    {
                        Val = ShadingPatternValues.Clear,
                        Color = "auto",
                        Fill = oBLAnswerSet.dbScaleColor
                    };
                    oTableCellPropertiesex.Append(oShading);
                }
                oTableCell.TableCellProperties = new TableCellProperties();
                oTableCell.TableCellProperties = oTableCellPropertiesex;
                oTableCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }
                oTableRow.Append(oTableCell);

                // The right cell of the fifth row is always blank and restarts a vertical merge,
                // ending the action's block.
                oTableCell2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell
                (
                    getTextParaMeterHeader("".PadLeft(10), true, true),
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "4500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa })
                );

                oTableCellPropertiesexim.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                oTableCell2.TableCellProperties = new TableCellProperties();
                oTableCell2.TableCellProperties = oTableCellPropertiesexim;
                oTableCell2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tablestyleid))
                {
                    oTableCell2.TableCellProperties.Append(new TableStyle() { Val = tablestyleid });
                }
                oTableRow.Append(oTableCell2);

                oTableProperties2 = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
                oTableProperties2.Append(new TableStyle() { Val = tablestyleid });
                oTable.Append(oTableRow);
            }



            // The whole table, followed by a new paragraph, is placed before xelement's parent.
            // This means xelement's parent must not be null.
            xelement.Parent.InsertBeforeSelf(oTable);
            oParagraph.Append(oRun);
            xelement.Parent.InsertBeforeSelf(oParagraph);
            oTable = null;
            oParagraph = null;
            oRun = null;
        }
      #endregion
       
    }
}
