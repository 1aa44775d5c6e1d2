/*
 * Renders each corrective action in a list as its own bordered two-column Word table. Each table
 * is placed, with a spacer paragraph after it, just before the parent of an anchor element in an
 * open document. For each action, the matching answer is looked up by parameter id. Whether that
 * answer carries non-conformity text decides both the header wording and whether an extra pair of
 * rows is added. Image files are resolved from a configured folder, registered as image parts and
 * handed to the WELMERIA.MSWord cell type. An optional colour-filled scale row can close each
 * table, while a running counter numbers the references and tblcount is bumped once per call.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault : AutoTableGeneration
    {
        /// <summary>
        /// Consumes LstExecutionCorrectiveList in order; an empty list inserts nothing but still
        /// bumps tblcount. xelement must have a parent, because every table and spacer paragraph is
        /// inserted before it, which keeps output in list order. Each LstCorrecive.dbParameterID
        /// must parse as an int, or Int32.Parse throws and stops the loop, leaving the earlier
        /// tables already inserted.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(WordprocessingDocument oDocument, OpenXmlElement xelement,
          List<DataSource.BLCorrectiveActions> LstExecutionCorrectiveList, List<DataSource.BLAnswerSet> LstAnswerList,
          string p_ReportCreationyear, string p_ServiceGroupo)
        {
            // One-based sequence shown in the first cell of each table, advanced once per
            // corrective action, so the third action reads "Ref.ª " + p_ReportCreationyear + " -
            // 3".
            int rowCounting = 1;
            string p_Version = "", obs = "";
            Paragraph oNewparagraph = new Paragraph();
            string exeImagePath, fileExtensionThroughLastIndexOf, imagePath;
            int lastIndexOfFullStop = 0;
            long exeimageID, scaleimagePixHeight, scaleimagePixweight;
            List<DataSource.BlExeImages> lstImages;
            List<WELMERIA.MSWord.ImageProperties> ExeimageProperties = null;

            // Incremented once per call, however many tables the loop inserts.
            tblcount = tblcount + 1;
            bool booVHasValueNCReports = false;
            Table table;
            // Looked up once and reused for every table and cell. When it comes back empty the
            // per-cell style elements are skipped, but the table-level style is still assigned
            // with that empty value.
            string tableStyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableRecommendation");

            // Every pass builds a fresh table and paragraph; only rowCounting and the style id
            // carry from one action's table to the next.
            foreach (DataSource.BLCorrectiveActions LstCorrecive in LstExecutionCorrectiveList)
            {
                oNewparagraph = new Paragraph();
                // Fixed layout at 9500 dxa (twentieths of a point); every cell below is given 4500
                // dxa, so the two columns take 9000 of it.
                table = new Table(
                new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                    new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                    new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                    new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                    new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                    new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                    new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                    new TableLayout() { Type = TableLayoutValues.Fixed },
                    new TableLook() { Val = "04A0" }));

                // Empty run that becomes the only content of the spacer paragraph inserted after
                // the table.
                Run OpenXmlOtherElement = new Run();
                TableProperties tableProperties2 = new TableProperties();
                TableStyle tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                tableProperties2.Append(tableRecommendationStyle);

                TableCell rowNonConfirmation = new TableCell();
                TableRow tableRow1 = new TableRow();
                TableCellProperties tableCellProperties1 = new TableCellProperties();
                TableCellProperties tableCellProperties2 = new TableCellProperties();
                // Picks the answer whose dbParameterID equals the action's parsed id; if several
                // match only the first is used. If none match the result is null, which turns off
                // images, non-conformity text and the scale row for this action.
                DataSource.BLAnswerSet lstAnswerSetNonConformity = LstAnswerList.Where(x => x.dbParameterID == Int32.Parse(LstCorrecive.dbParameterID)).FirstOrDefault();
                lstImages = new List<DataSource.BlExeImages>();
                // Reset per action so images and the non-conformity flag from the previous table
                // do not carry over.
                ExeimageProperties = null;
                booVHasValueNCReports = false;
                if (lstAnswerSetNonConformity != null)
                {
                    lstImages = lstAnswerSetNonConformity.LstImages.ToList();
                }

                tableRow1 = new TableRow();
                // Left header cell; with rowCounting 2 its text is "Ref.ª " + p_ReportCreationyear
                // + " - 2" followed by the ten spaces from PadLeft(10).
                rowNonConfirmation = new TableCell(//Ncr number 
                                getTextParaMeterHeader("Ref.ª " + p_ReportCreationyear + " - " + rowCounting.ToString() + "".PadLeft(10), true, false),
                                new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                );
                tableCellProperties1.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                rowNonConfirmation.TableCellProperties = new TableCellProperties();
                // The properties passed to the constructor are replaced wholesale by
                // tableCellProperties1, so its continue merge and the width set on the next line
                // are what the cell keeps. The same replace-then-set-width pattern repeats for
                // every cell below.
                rowNonConfirmation.TableCellProperties = tableCellProperties1;
                rowNonConfirmation.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                // Each cell also gets a TableStyle element appended to its own properties, only
                // when a style id was found.
                if (!string.IsNullOrEmpty(tableStyleId))
                {
                    tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                    rowNonConfirmation.TableCellProperties.Append(tableRecommendationStyle);
                }

                // Right header: the non-conformity heading when the matched answer has
                // dbNonConfirmation text, otherwise the recommendation heading. This is the same
                // test that later sets booVHasValueNCReports.
                TableCell headerCell = new TableCell(
                        getTextParaMeterHeader((lstAnswerSetNonConformity != null && !string.IsNullOrEmpty(lstAnswerSetNonConformity.dbNonConfirmation) ? "NÃO CONFORMIDADES DETECTADAS " : "RECOMENDAÇÕES ") + "".PadLeft(10), true, false),
                        new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                );
                tableCellProperties2.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                headerCell.TableCellProperties = new TableCellProperties();
                headerCell.TableCellProperties = tableCellProperties2;
                headerCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tableStyleId))
                {
                    tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                    headerCell.TableCellProperties.Append(tableRecommendationStyle);
                }

                // Incremented after the reference text has been built, so the first table shows 1.
                rowCounting = rowCounting + 1;
                tableRow1.Append(rowNonConfirmation);
                tableRow1.Append(headerCell);
                // Overwrites the style on the TableProperties created in the table constructor, on
                // every pass.
                table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = tableStyleId };
                table.Append(tableRow1);
                //------------- Corrective Actions
                tableCellProperties1 = new TableCellProperties();
                tableCellProperties2 = new TableCellProperties();
                // booVHasValueNCReports drives the rest of the layout. With non-conformity text
                // the table reads: reference | non-conformity heading; images | non-conformity
                // text; blank | recommendation heading; blank | corrective description. Without it
                // the table reads: reference | recommendation heading; images | corrective
                // description; blank | blank.
                if (lstAnswerSetNonConformity != null && !string.IsNullOrEmpty(lstAnswerSetNonConformity.dbNonConfirmation))
                {
                    booVHasValueNCReports = true;
                }

                tableRow1 = new TableRow();
                // Second row: pictures on the left, observation text on the right.
                if (lstImages != null && lstImages.Count > 0)
                {
                    // Folder is the DocumentFileLocation app setting plus Images\Execution\ joined
                    // by plain concatenation, so the setting must end with a path separator; a
                    // missing setting yields a relative path.
                    exeImagePath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
                    ExeimageProperties = new List<WELMERIA.MSWord.ImageProperties>();

                    foreach (DataSource.BlExeImages blExeImg in lstImages)
                    {
                        // A part is created and given an id for each listed image, before the
                        // extension and file checks below decide whether it is referenced.
                        ImagePart iPart1 = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                        string iPart1ID = oDocument.MainDocumentPart.GetIdOfPart(iPart1);
                        exeimageID = blExeImg.dbID;
                        // The extension is taken from the combined "<dbID>_<dbImageName>" string.
                        // dbID 42 and name "site.PNG" give "42_site.PNG", last dot at index 7,
                        // extension ".PNG". Because of the id prefix, a dot can never be at index
                        // 0, so a result above 0 just means the name has a dot; a dotless name
                        // gives -1 and falls back to ".jpg".
                        lastIndexOfFullStop = (exeimageID.ToString() + "_" + blExeImg.dbImageName).LastIndexOf(".");
                        if (lastIndexOfFullStop > 0)
                        {
                            exeimageID = blExeImg.dbID;
                            fileExtensionThroughLastIndexOf = (exeimageID.ToString() + "_" + blExeImg.dbImageName).Remove(0, lastIndexOfFullStop);
                        }
                        else
                        {
                            fileExtensionThroughLastIndexOf = ".jpg";
                        }

                        // The lowercased extension, ".png" in the example, must be contained in
                        // what Utilities.GetExtension returns, otherwise the image is skipped.
                        if (Utilities.GetExtension().Contains(fileExtensionThroughLastIndexOf.ToLower().ToString()))
                        {
                            // Names with a dot are used as stored; dotless names get the default
                            // appended, so "42_site" becomes "42_site.jpg".
                            if (lastIndexOfFullStop > 0)
                            {
                                exeimageID = blExeImg.dbID;
                                imagePath = exeImagePath + exeimageID.ToString() + "_" + blExeImg.dbImageName;
                            }
                            else
                            {
                                exeimageID = blExeImg.dbID;
                                imagePath = exeImagePath + exeimageID.ToString() + "_" + blExeImg.dbImageName + fileExtensionThroughLastIndexOf;
                            }
                            // Only files present on disk make it into ExeimageProperties; a
                            // missing file drops the picture without an error.
                            if (File.Exists(imagePath))
                            {
                                scaleimagePixHeight = 0;
                                scaleimagePixweight = 0;

                                // Previous height and width go in as 0 alongside the part, its id,
                                // the file path and the stored image name.
                                ExeimageProperties.Add(new WELMERIA.MSWord.ImageProperties() { ImagePart = iPart1, ImagePartId = iPart1ID, ImageFile = imagePath, ImageName = blExeImg.dbImageName, BoolFirstCol = true, Prevheight = scaleimagePixHeight, PrevWeight = scaleimagePixweight });
                            }
                        }
                    }
                }
                tableCellProperties1.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                // If there were no images, or none passed the extension and file checks, the left
                // cell falls back to blank padded text.
                if (ExeimageProperties != null && ExeimageProperties.Count > 0)
                {
                    rowNonConfirmation = new WELMERIA.MSWord.TableCell(ExeimageProperties);
                }
                else
                {
                    rowNonConfirmation = new TableCell(
                          getTextObsDetails("".PadLeft(10), false, false, false, ""),
                          new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                          );
                    // Width is set on tableCellProperties1 only in this branch, so the image cell
                    // receives tableCellProperties1 without a width.
                    tableCellProperties1.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                }
                rowNonConfirmation.TableCellProperties = new TableCellProperties();
                // Whatever properties the image cell or the text cell was built with are replaced
                // by tableCellProperties1 here.
                rowNonConfirmation.TableCellProperties = tableCellProperties1;
                if (!string.IsNullOrEmpty(tableStyleId))
                {
                    tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                    rowNonConfirmation.TableCellProperties.Append(tableRecommendationStyle);
                }
                tableRow1.Append(rowNonConfirmation);

                // Right cell text is the non-conformity text when present, otherwise the
                // corrective description; an answer with empty dbNonConfirmation, or no matched
                // answer, shows dbCorrectiveDescription.
                obs = "";
                if (lstAnswerSetNonConformity != null && !string.IsNullOrEmpty(lstAnswerSetNonConformity.dbNonConfirmation))
                {
                    obs = lstAnswerSetNonConformity.dbNonConfirmation;
                }

                if (string.IsNullOrEmpty(obs))
                {
                    obs = LstCorrecive.dbCorrectiveDescription;
                }

                tableCellProperties2.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                //decription cell
                TableCell tc9 = new TableCell(
                         getTextObsDetails((obs) + "".PadLeft(10), false, false, false, ""),
                         new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                         );

                tc9.TableCellProperties = new TableCellProperties();
                tc9.TableCellProperties = tableCellProperties2;
                tc9.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tableStyleId))
                {
                    tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                    tc9.TableCellProperties.Append(tableRecommendationStyle);
                }
                tableRow1.Append(tc9);

                TableProperties tableProperties3 = new TableProperties();
                TableStyle tableRecommendationStyle1 = new TableStyle() { Val = tableStyleId };
                tableProperties3.Append(tableRecommendationStyle1);

                table.Append(tableRow1);

                //------------------------ Merge cell
                tableRow1 = new TableRow();
                tableCellProperties1 = new TableCellProperties();
                tableCellProperties2 = new TableCellProperties();
                // Third row: the left cell restarts a vertical merge, beginning a new merged
                // region in the left column.
                tableCellProperties1.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                TableCell mergeCell = new TableCell(//Ncr number 
                                          getTextObsDetails("".PadLeft(10), false, true, false, ""),
                                          new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                          );

                mergeCell.TableCellProperties = new TableCellProperties();
                mergeCell.TableCellProperties = tableCellProperties1;
                mergeCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(tableStyleId))
                {
                    tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                    mergeCell.TableCellProperties.Append(tableRecommendationStyle);
                }
                tableRow1.Append(mergeCell);

                // Right cell defaults to restart with empty text. The non-conformity case switches
                // it to continue, with a heading and a row height of 264 twips (13.2 pt).
                tableCellProperties2.VerticalMerge = new VerticalMerge();
                p_Version = "";
                tableCellProperties2.VerticalMerge.Val = MergedCellValues.Restart;
                if (booVHasValueNCReports)
                {
                    tableCellProperties2.VerticalMerge.Val = MergedCellValues.Continue;
                    TableRowProperties tblProperties = new TableRowProperties();
                    TableRowHeight tblRowHeight = new TableRowHeight() { Val = 264 };
                    tblProperties.Append(tblRowHeight);
                    // Prepended because the row already holds its first cell, and row properties
                    // must precede cells in the row's XML.
                    tableRow1.PrependChild(tblProperties);
                    p_Version = "RECOMENDAÇÕES ";
                }

                if (lstAnswerSetNonConformity != null && !string.IsNullOrEmpty(lstAnswerSetNonConformity.dbNonConfirmation) && !booVHasValueNCReports)
                {
                    //decription cell
                    tableCellProperties2.VerticalMerge.Val = MergedCellValues.Continue;
                    p_Version = LstCorrecive.dbCorrectiveDescription;
                }

                TableCell tableCell3;
                // Without the flag, p_Version is written as plain observation text. With the flag,
                // the recommendation heading is rendered through getTextParaMeterHeader, like the
                // first row.
                if (!booVHasValueNCReports)
                {
                    tableCell3 = new TableCell(
                         getTextObsDetails(p_Version + "".PadLeft(10), false, false, false, ""),
                         new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                         );
                }
                else
                {
                    tableCell3 = new TableCell(
                                        getTextParaMeterHeader(p_Version + "".PadLeft(10), true, false),
                                        new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                        );
                }
                tableCell3.TableCellProperties = new TableCellProperties();
                tableCell3.TableCellProperties = tableCellProperties2;
                tableCell3.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(tableStyleId))
                {
                    tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                    tableCell3.TableCellProperties.Append(tableRecommendationStyle);
                }
                tableRow1.Append(tableCell3);

                TableProperties tableProperties4 = new TableProperties();
                TableStyle tableRecommendationStyle2 = new TableStyle() { Val = tableStyleId };
                tableProperties4.Append(tableRecommendationStyle2);

                table.Append(tableRow1);

                // Fourth row, non-conformity case only: blank left cell restarting the merge,
                // corrective description on the right, so the description sits under the
                // recommendation heading.
                if (booVHasValueNCReports)
                {
                    tableRow1 = new TableRow();
                    tableCellProperties1 = new TableCellProperties();
                    tableCellProperties2 = new TableCellProperties();
                    tableCellProperties1.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                    mergeCell = new TableCell(//Ncr number 
                                              getTextObsDetails("".PadLeft(10), false, true, false, ""),
                                              new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                              );

                    mergeCell.TableCellProperties = new TableCellProperties();
                    mergeCell.TableCellProperties = tableCellProperties1;
                    mergeCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(tableStyleId))
                    {
                        tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                        mergeCell.TableCellProperties.Append(tableRecommendationStyle);
                    }
                    tableRow1.Append(mergeCell);

                    //decription cell
                    tableCellProperties2.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                    tableCell3 = new TableCell(
                                       getTextObsDetails(LstCorrecive.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""),
                                       new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                       );
                    tableCell3.TableCellProperties = new TableCellProperties();
                    tableCell3.TableCellProperties = tableCellProperties2;
                    tableCell3.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(tableStyleId))
                    {
                        tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                        tableCell3.TableCellProperties.Append(tableRecommendationStyle);
                    }
                    tableRow1.Append(tableCell3);

                    TableProperties tableProperties5 = new TableProperties();
                    TableStyle tableRecommendationStyle3 = new TableStyle() { Val = tableStyleId };
                    tableProperties5.Append(tableRecommendationStyle3);

                    table.Append(tableRow1);
                }

                if (lstAnswerSetNonConformity != null)
                {
                    // The scale row is added only for a matched answer outside service group "G2"
                    // with non-empty dbScaleShortText; the group comparison is ordinal and
                    // case-sensitive.
                    if (p_ServiceGroupo != "G2" && !string.IsNullOrEmpty(lstAnswerSetNonConformity.dbScaleShortText))
                    {
                        tableRow1 = new TableRow();
                        tableCellProperties1 = new TableCellProperties();
                        tableCellProperties2 = new TableCellProperties();

                        TableRowProperties tableRowProperties = new TableRowProperties();
                        // 50 twips is 2.5 pt. The row properties are appended while the row is
                        // still empty, so they come before the cells.
                        TableRowHeight tableRowHeight = new TableRowHeight { Val = 50 };
                        tableRowProperties.Append(tableRowHeight);
                        tableRow1.Append(tableRowProperties);

                        tableCellProperties1.VerticalMerge = new VerticalMerge();
                        // dbScaleColor is passed to getTextObsDetails only when non-empty. The
                        // same value also fills the cell background through the shading below.
                        if (!string.IsNullOrEmpty(lstAnswerSetNonConformity.dbScaleColor))
                            rowNonConfirmation = new TableCell(
                                                   getTextObsDetails(lstAnswerSetNonConformity.dbScaleShortText + "".PadLeft(10), false, true, false, lstAnswerSetNonConformity.dbScaleColor),
                                                   new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                                   );
                        else
                            rowNonConfirmation = new TableCell(
                                                  getTextObsDetails(lstAnswerSetNonConformity.dbScaleShortText + "".PadLeft(10), false, true, false, ""),
                                                  new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                                  );

                        tableCellProperties1.VerticalMerge.Val = MergedCellValues.Continue;

                        if (lstAnswerSetNonConformity != null && !string.IsNullOrEmpty(lstAnswerSetNonConformity.dbScaleColor))
                        {
                            // The OOXML shading fill is a hex RGB value or auto, so dbScaleColor
                            // is taken as stored and is expected in that form, for example
                            // "FFC000".
                            Shading shading = new Shading()
                            {
                                Val = ShadingPatternValues.Clear,
                                Color = "auto",
                                Fill = lstAnswerSetNonConformity.dbScaleColor
                            };
                            tableCellProperties1.Append(shading);
                        }
                        rowNonConfirmation.TableCellProperties = new TableCellProperties();
                        rowNonConfirmation.TableCellProperties = tableCellProperties1;
                        rowNonConfirmation.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                        if (!string.IsNullOrEmpty(tableStyleId))
                        {
                            tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                            rowNonConfirmation.TableCellProperties.Append(tableRecommendationStyle);
                        }
                        tableRow1.Append(rowNonConfirmation);

                        // The scale row's right cell is blank and restarts a merge.
                        tableCellProperties2.VerticalMerge = new VerticalMerge();
                        tableCellProperties2.VerticalMerge.Val = MergedCellValues.Restart;

                        mergeCell = new TableCell(
                                                  getTextObsDetails("".PadLeft(10), false, true, false, ""),
                                                  new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa })
                                                  );
                        mergeCell.TableCellProperties = new TableCellProperties();
                        mergeCell.TableCellProperties = tableCellProperties2;
                        mergeCell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                        if (!string.IsNullOrEmpty(tableStyleId))
                        {
                            tableRecommendationStyle = new TableStyle() { Val = tableStyleId };
                            mergeCell.TableCellProperties.Append(tableRecommendationStyle);
                        }
                        tableRow1.Append(mergeCell);

                        TableProperties tableProperties6 = new TableProperties();
                        TableStyle tableRecommendationStyle4 = new TableStyle() { Val = tableStyleId };
                        tableProperties6.Append(tableRecommendationStyle4);

                        table.Append(tableRow1);
                    }
                }

                // The table is inserted, followed by a new paragraph; all of the table's rows
                // must be appended before this step.
                xelement.Parent.InsertBeforeSelf(table);
                // The spacer paragraph is inserted before the same anchor, right after the table,
                // so consecutive action tables stay separate instead of being joined by Word.
                oNewparagraph.Append(OpenXmlOtherElement);
                xelement.Parent.InsertBeforeSelf(oNewparagraph);
                // Locals are cleared before the next pass builds new ones.
                table = null;
                oNewparagraph = null;
                OpenXmlOtherElement = null;
            }
        }


    }
}
