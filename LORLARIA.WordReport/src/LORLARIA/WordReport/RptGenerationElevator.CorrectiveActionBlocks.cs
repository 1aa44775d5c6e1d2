/*
 * Builds a block of two-column Word tables, one per corrective action, and inserts them into an
 * Open XML document ahead of a given anchor element. For each action it finds the matching
 * checklist answer, registers that answer's image files as new image parts, and picks a row
 * layout. The layout depends on whether the answer records a nonconformity, and on whether a scale
 * row applies for service group "G1". Vertical merges and removed borders join cells across rows.
 * The left image cell spans down to the scale row, and the scale row's right cell continues the
 * text cell above it.
 */
using DocumentFormat.OpenXml;
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using System.Configuration;
using LORLARIA.WordReport.DataSource;
using System.Linq;
using WELMERIA.MSWord;
using OPEN = DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using WPG = DocumentFormat.OpenXml.Office2010.Word.DrawingGroup;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport {
    public partial class RptGenerationElevator : AutoTableGeneration {

        /// <summary>
        /// Emits one table per corrective action, each followed by its own paragraph and inserted
        /// before xelement's parent, so tables come out in list order. Reference numbers restart at
        /// 1 on every call and are prefixed with p_ReportCreationyear, so the first entry of a 2023
        /// report reads "Ref.ª 2023 - 1".
        /// </summary>
        public static void CheckListExecutionCorrectiveList(WordprocessingDocument oDocument, OpenXmlElement xelement
                                           , List<BLCorrectiveActions> LstExecutionCorrectiveList
                                           , List<BLAnswerSet> LstAnswerList
                                           , string p_ReportCreationyear
                                           , string p_ServiceGroupo
                                          ) {
            // Running reference number shown in each table's first header cell; it is read before
            // being incremented, so the list's first action shows 1, the second 2, and so on.
            int RIGID = 1;
            Paragraph para1 = new Paragraph();
            string imagedesc = string.Empty;
            List<string> fileList = new List<string>();
            int count = 0;
            int Removed;
            string extension;
            // Both are reset to zero before every image is recorded, so each ImageProperties built
            // below carries zero for its previous height and width.
            long dbPrevheight = 0;
            long dbPrevWeight = 0;

            WELMERIA.MSWord.Paragraph paraCot1 = new WELMERIA.MSWord.Paragraph();
            String ipath;
            List<BlExeImages> _LstImages;
            List<ImageProperties> LstProperty = null;
            // Incremented once per call, not once per table, and also when the corrective list is
            // empty and nothing is inserted.
            tblcount = tblcount + 1;
            bool isException = false;
            Table table;
            // An empty style id is not applied to cells, but it is still written into each
            // table's TableProperties.
            string strTableStyleId = StyleSource.GetTableStyleId("TableRecommendation");

            // Every iteration builds a new table, paragraph and run, because an Open XML element
            // can belong to only one parent and each one is inserted into the document at the end
            // of its iteration.
            foreach (BLCorrectiveActions LstCorrecive in LstExecutionCorrectiveList) {
                para1 = new Paragraph();
                // Create a table.
                table = new Table(new TableProperties(
                    new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new LeftBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new BottomBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new RightBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new InsideHorizontalBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 2U,
                            Space = 0U
                        },
                        new InsideVerticalBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 2U,
                            Space = 0U
                        }),
                        new TableLayout() { Type = TableLayoutValues.Fixed },
                        new TableLook() { Val = "04A0" }
                    ));
                new WELMERIA.MSWord.Table("2750", 2U);

                Run rr = new Run();
                TableProperties tableProperties1 = new TableProperties();
                TableStyle tableStyleMain1 = new TableStyle() { Val = strTableStyleId };
                tableProperties1.Append(tableStyleMain1);

                TableCell tc1 = new TableCell();
                TableRow tr1 = new TableRow();
                TableCellProperties ctpObsHeader = new TableCellProperties();
                TableCellProperties ctpNCHeader = new TableCellProperties();

                BLAnswerSet lstAnswer = null;
                // An answer matches only when form, question, text/image answer and section all
                // agree with the action. The first match wins, and when none matches lstAnswer
                // stays null.
                lstAnswer = LstAnswerList.Where(x => x.dbFormId == LstCorrecive.dbFormId && x.dbQuestionId == LstCorrecive.dbQuestionId && x.dbTextImageAnswers == LstCorrecive.dbTextImageAnswers && x.dbSectionId == LstCorrecive.dbSectionId).FirstOrDefault();

                _LstImages = new List<BlExeImages>();
                isException = false;
                // With no matching answer there are no images, no nonconformity and no scale row,
                // so the table shows only the recommendation heading and the action's description.
                if (lstAnswer != null) {
                    _LstImages = lstAnswer.LstImages.ToList();
                }
                tr1 = new TableRow();
                // The header reads, for example, "Ref.ª 2023 - 3" followed by ten spaces, since
                // "".PadLeft(10) yields ten blanks. The same padding is added to every cell text
                // below.
                tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                  getTextParaMeterHeader("Ref.ª " + p_ReportCreationyear + " - " + RIGID + "".PadLeft(10), true, false, true),
                   new TableCellProperties(
                          new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                      ));
                ctpObsHeader = new TableCellProperties();
                // Restart starts a merge group of one cell here, because no row below continues
                // the header cells.
                ctpObsHeader.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                tc1.TableCellProperties = new TableCellProperties();
                // Assigning TableCellProperties replaces the properties passed to the constructor,
                // including their width, which is why the width is set again on the next line. The
                // same replace-then-reset pattern is repeated for every cell in this method.
                tc1.TableCellProperties = ctpObsHeader;
                tc1.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(strTableStyleId)) {
                    TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                    tc1.TableCellProperties.Append(tableStyle1);
                }
                tc1.TableCellProperties.Append(new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });

                // The heading is "NÃO CONFORMIDADES DETECTADAS " only when an answer exists and
                // has a non-empty dbNonConfirmation. A null answer and an answer without a
                // nonconformity both give "RECOMENDAÇÕES ".
                String CorrectivesType = String.Empty;
                if (lstAnswer == null) { CorrectivesType = "RECOMENDAÇÕES "; }
                else if (String.IsNullOrEmpty(lstAnswer.dbNonConfirmation)) { CorrectivesType = "RECOMENDAÇÕES "; }
                else { CorrectivesType = "NÃO CONFORMIDADES DETECTADAS "; }
                DocumentFormat.OpenXml.Wordprocessing.TableCell tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextParaMeterHeader(CorrectivesType + "".PadLeft(10), true, false, true),
                   new TableCellProperties(
                        new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                      ));
                ctpObsHeader = new TableCellProperties();
                ctpObsHeader.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                tc2.TableCellProperties = new TableCellProperties();
                tc2.TableCellProperties = ctpObsHeader;
                tc2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(strTableStyleId)) {
                    TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                    tc2.TableCellProperties.Append(tableStyle1);
                }
                tc2.TableCellProperties.Append(new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });
                // Incremented after both header cells are built, so both cells of this row belong
                // to the same reference number.
                RIGID++;
                tr1.Append(tc1);
                tr1.Append(tc2);
                table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = strTableStyleId };
                table.Append(tr1);
                TableCellProperties tctpObs = new TableCellProperties();
                TableCellProperties tctpNc = new TableCellProperties();

                // Uses the same test that chose the nonconformity heading. It decides whether the
                // table gets a separate recommendation heading and description rows, or lets the
                // description cell span two rows.
                if (lstAnswer != null && !String.IsNullOrEmpty(lstAnswer.dbNonConfirmation)) {
                    isException = true;
                }

                #region Observation Details
                TableRow trObs = new TableRow();
                List<ImageProperties> lstImageProperty = new List<ImageProperties>();
                // Images come only from the matched answer. An image is placed only when its
                // extension is accepted and its file exists under the configured folder.
                if (_LstImages != null && _LstImages.Count > 0) {
                    var cntImage = _LstImages.Count();
                    // If the DocumentFileLocation setting is absent, C# string concatenation
                    // treats the null as empty, and the folder becomes the relative path
                    // "Images\Execution\".
                    ipath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";

                    foreach (BlExeImages objInspImage in _LstImages) {
                        ImagePart imagePart = oDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                        string imagepartrId = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                        string fulPath1 = "";
                        // Finds the last dot in the "id_name" file name. For dbID 7 and name
                        // "foto.PNG" the combined "7_foto.PNG" has its dot at index 6, and
                        // Remove(0, 6) leaves ".PNG".
                        Removed = ((objInspImage.dbID + "_" + objInspImage.dbImageName).LastIndexOf("."));
                        // No dot (index -1) means the stored name has no extension. ".jpg" is then
                        // assumed and appended to the path below, so "7_foto" is looked up as
                        // "7_foto.jpg".
                        if (Removed <= 0) {
                            extension = ".jpg";
                        }
                        else {
                            extension = (objInspImage.dbID + "_" + objInspImage.dbImageName).Remove(0, Removed);
                        }

                        count = count + 1;
                        // The extension is lowercased before the check, so ".PNG" is tested as
                        // ".png".
                        if ((Utilities.GetExtension().Contains(extension.ToLower().ToString()))) {
                            if (Removed <= 0) {
                                fulPath1 = ipath + objInspImage.dbID + "_" + objInspImage.dbImageName + extension;
                            }
                            else {
                                fulPath1 = ipath + objInspImage.dbID + "_" + objInspImage.dbImageName;
                            }
                            // Files missing on disk are skipped without error, so the action may
                            // end up with fewer images than its answer lists, or none.
                            if (File.Exists(fulPath1) == true) {
                                dbPrevheight = 0;
                                dbPrevWeight = 0;
                                ImageProperties objImageProperty = new ImageProperties();
                                objImageProperty.ImagePart = imagePart;
                                objImageProperty.ImagePartId = imagepartrId;
                                objImageProperty.ImageFile = fulPath1;
                                objImageProperty.ImageName = objInspImage.dbImageName;
                                objImageProperty.BoolFirstCol = true;
                                objImageProperty.Prevheight = dbPrevheight;
                                objImageProperty.PrevWeight = dbPrevWeight;
                                lstImageProperty.Add(objImageProperty);
                            }
                        }
                    }
                }
                // The left observation cell opens a vertical merge that the detail row and any
                // recommendation row continue, so the image column spans those rows.
                tctpObs.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails("".PadLeft(10), false, false, false, ""),
                      new TableCellProperties(
                          new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                      ));
                // When at least one image file was accepted, the blank text cell is replaced by an
                // image cell built from the collected properties. Otherwise the padded blank cell
                // stays.
                if (lstImageProperty != null && lstImageProperty.Count > 0) {
                    tc1 = new WELMERIA.MSWord.TableCell(lstImageProperty);
                }
                // The image cell also gets tctpObs, so it keeps the Restart merge and the
                // 4500-twip width like the blank cell would.
                tc1.TableCellProperties = new TableCellProperties();
                tc1.TableCellProperties = tctpObs;
                tc1.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(strTableStyleId)) {
                    TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                    tc1.TableCellProperties.Append(tableStyle1);
                }
                trObs.Append(tc1);

                String NCText = String.Empty;

                // Shows the nonconformity text when there is one, otherwise the action's
                // description. An answer with dbNonConfirmation "Porta danificada" shows that
                // text, while a null answer shows dbCorrectiveDescription.
                if (lstAnswer != null && !String.IsNullOrEmpty(lstAnswer.dbNonConfirmation)) {
                    NCText = lstAnswer.dbNonConfirmation;
                }
                if (String.IsNullOrEmpty(NCText)) {
                    NCText = LstCorrecive.dbCorrectiveDescription;
                }

                ctpObsHeader = new TableCellProperties();
                ctpObsHeader.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };

                // The right observation cell also restarts a vertical merge. In a table without a
                // nonconformity the detail row's right cell continues it, so the description spans
                // both rows.
                tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                            getTextObsDetails(NCText + "".PadLeft(10), false, false, false, ""),
                        new TableCellProperties(
                            new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                          ));
                tc2.TableCellProperties = new TableCellProperties();
                tc2.TableCellProperties = ctpObsHeader;
                tc2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(strTableStyleId)) {
                    TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                    tc2.TableCellProperties.Append(tableStyle1);
                }

                trObs.Append(tc2);

                TableProperties tableProperties2 = new TableProperties();
                TableStyle tableStyleMain2 = new TableStyle() { Val = strTableStyleId };
                tableProperties2.Append(tableStyleMain2);

                // The table keeps the single TableProperties element it was created with, as
                // Word expects one tblPr as the first child of a table.
                table.Append(trObs);
                #endregion

                #region Detail Row
                // The detail row's left cell always continues the image merge. Its right cell
                // depends on isException: a centred "RECOMENDAÇÕES " heading when there is a
                // nonconformity, otherwise a continuation of the description above.
                TableRow trDetail = new TableRow();
                TableCellProperties tctpDetailEmpty = new TableCellProperties();
                TableCellProperties tctpDetail = new TableCellProperties();
                tctpDetailEmpty.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails("".PadLeft(10), false, true, false, ""),
                      new TableCellProperties(
                          new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                      ));
                tc1.TableCellProperties = new TableCellProperties();
                tc1.TableCellProperties = tctpDetailEmpty;
                tc1.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(strTableStyleId)) {
                    TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                    tc1.TableCellProperties.Append(tableStyle1);
                }
                trDetail.Append(tc1);

                // Continue is the default, so when there is no nonconformity this cell joins the
                // description cell above and its own empty text is not shown separately.
                tctpDetail.VerticalMerge = new VerticalMerge();
                String detailText = String.Empty;
                tctpDetail.VerticalMerge.Val = MergedCellValues.Continue;
                // With a nonconformity the right cell starts its own merge and carries the
                // recommendation heading. The row gets a height of 264 twips, so the heading row
                // keeps that height even with its short text.
                if (isException) {
                    tctpDetail.VerticalMerge.Val = MergedCellValues.Restart;
                    TableRowProperties trDetailProperties = new TableRowProperties();
                    TableRowHeight trDetailHeight = new TableRowHeight() { Val = (UInt32Value)264U };
                    trDetailProperties.Append(trDetailHeight);
                    // PrependChild is needed because the left cell was already appended, and the
                    // row properties must precede the row's cells.
                    trDetail.PrependChild(trDetailProperties);
                    detailText = "RECOMENDAÇÕES ";
                }
                if (lstAnswer != null && !String.IsNullOrEmpty(lstAnswer.dbNonConfirmation) && !isException) {
                    tctpDetail.VerticalMerge.Val = MergedCellValues.Restart;
                    detailText = LstCorrecive.dbCorrectiveDescription;
                }
                // Without a nonconformity the cell is built as body text, since it only continues
                // the merge. With one it is built as a header, matching the first row's style.
                if (!isException) {
                    tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                                getTextObsDetails(detailText + "".PadLeft(10), false, false, false, ""),
                            new TableCellProperties(
                                new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                              ));
                    // When a G1 scale row will follow, this cell's bottom border is removed.
                    // Together with the scale row's removed top border, this keeps the right
                    // column looking like one block.
                    tctpDetail.TableCellBorders = new TableCellBorders();
                    if (lstAnswer != null && p_ServiceGroupo == "G1"
                        && (!String.IsNullOrEmpty(lstAnswer.dbScaleShortText) || !String.IsNullOrEmpty(lstAnswer.dbScaleDescription))) {
                        tctpDetail.TableCellBorders.BottomBorder = new BottomBorder() { Val = BorderValues.Nil };
                    }
                }
                else {
                    tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                                getTextParaMeterHeader(detailText + "".PadLeft(10), true, false, true),
                            new TableCellProperties(
                                new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                              ));
                }
                tc2.TableCellProperties = new TableCellProperties();
                tc2.TableCellProperties = tctpDetail;
                tc2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(strTableStyleId)) {
                    TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                    tc2.TableCellProperties.Append(tableStyle1);
                }
                // Only the heading cell is vertically centred; the merged continuation cell keeps
                // default alignment.
                if (isException) {
                    tc2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                }
                trDetail.Append(tc2);

                TableProperties tableProperties3 = new TableProperties();
                TableStyle tableStyleMain3 = new TableStyle() { Val = strTableStyleId };
                tableProperties3.Append(tableStyleMain3);

                table.Append(trDetail);
                #endregion

                #region Recommendation Details
                // The extra row exists only for nonconformities, because only then did the detail
                // row use its right cell for the heading instead of continuing the description.
                if (isException) {
                    TableRow trRecommendation = new TableRow();
                    TableCellProperties tctpRecEmpty = new TableCellProperties();
                    TableCellProperties tctpRec = new TableCellProperties();
                    // Continuing again keeps the image cell merged through this third row.
                    tctpRecEmpty.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Continue };
                    tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                        getTextObsDetails("".PadLeft(10), false, true, false, ""),
                          new TableCellProperties(
                              new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                          ));
                    tc1.TableCellProperties = new TableCellProperties();
                    tc1.TableCellProperties = tctpRecEmpty;
                    tc1.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(strTableStyleId)) {
                        TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                        tc1.TableCellProperties.Append(tableStyle1);
                    }
                    trRecommendation.Append(tc1);

                    tctpRec.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                    tctpRec.TableCellBorders = new TableCellBorders();
                    // Uses the same scale condition as the scale section below, so the bottom
                    // border is dropped only when a scale row is really appended.
                    if (lstAnswer != null && p_ServiceGroupo == "G1") {
                        if (!String.IsNullOrEmpty(lstAnswer.dbScaleShortText) || !String.IsNullOrEmpty(lstAnswer.dbScaleDescription)) {
                            tctpRec.TableCellBorders.BottomBorder = new BottomBorder() { Val = BorderValues.Nil };
                        }
                    }
                    // The recommendation itself is the action's description. The nonconformity
                    // text was already shown in the observation row.
                    tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                                getTextObsDetails(LstCorrecive.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""),
                            new TableCellProperties(
                                new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                              ));
                    tc2.TableCellProperties = new TableCellProperties();
                    tc2.TableCellProperties = tctpRec;
                    tc2.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(strTableStyleId)) {
                        TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                        tc2.TableCellProperties.Append(tableStyle1);
                    }
                    trRecommendation.Append(tc2);

                    TableProperties tableProperties4 = new TableProperties();
                    TableStyle tableStyleMain4 = new TableStyle() { Val = strTableStyleId };
                    tableProperties4.Append(tableStyleMain4);

                    table.Append(trRecommendation);
                }
                #endregion

                #region Scale Details
                // The scale row needs a matching answer, the exact case-sensitive group "G1", and
                // at least one non-empty scale text. If any of these is missing, the table ends
                // with the previous row.
                if (lstAnswer != null && p_ServiceGroupo == "G1") {
                    if (!String.IsNullOrEmpty(lstAnswer.dbScaleShortText) || !String.IsNullOrEmpty(lstAnswer.dbScaleDescription)) {
                        String scaleText = String.Empty;
                        // The short text is preferred. The description is used only when the short
                        // text is null or empty, so an answer with both shows the short text.
                        if (!String.IsNullOrEmpty(lstAnswer.dbScaleShortText)) {
                            scaleText = lstAnswer.dbScaleShortText;
                        }
                        else {
                            scaleText = lstAnswer.dbScaleDescription;
                        }
                        TableRow trScale = new TableRow();
                        TableCellProperties tctpScale = new TableCellProperties();
                        TableCellProperties tctpScaleEmpty = new TableCellProperties();
                        TableRowProperties tr1Properties = new TableRowProperties();
                        // A height of 50 twips is a minimum, so the row still grows to fit its
                        // text. The row properties are appended before any cell so they stay the
                        // row's first child.
                        TableRowHeight tableRowHeight1 = new TableRowHeight() { Val = (UInt32Value)50U };
                        tr1Properties.Append(tableRowHeight1);
                        trScale.Append(tr1Properties);

                        #region Scale Header
                        tctpScale.VerticalMerge = new VerticalMerge();
                        // The scale colour is passed to the text helper when present, and an empty
                        // string otherwise.
                        if (!string.IsNullOrEmpty(lstAnswer.dbScaleColor)) {
                            tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                         getTextObsDetails(scaleText + "".PadLeft(10), true, true, false, lstAnswer.dbScaleColor),
                            new TableCellProperties(
                                 new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                                ));
                        }
                        else {
                            tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                           getTextObsDetails(scaleText + "".PadLeft(10), true, true, false, ""),
                            new TableCellProperties(
                                 new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                                ));
                        }
                        // Restart on the left cell ends the image merge from the rows above, so
                        // the scale label gets a cell of its own.
                        tctpScale.VerticalMerge.Val = MergedCellValues.Restart;
                        if (lstAnswer != null && !String.IsNullOrEmpty(lstAnswer.dbScaleColor)) {
                            // The cell background is filled with dbScaleColor as given, with the
                            // pattern colour left automatic.
                            Shading scaleShading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = lstAnswer.dbScaleColor };
                            tctpScale.Append(scaleShading1);
                        }
                        tc1.TableCellProperties = new TableCellProperties();
                        tc1.TableCellProperties = tctpScale;
                        tc1.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                        if (!string.IsNullOrEmpty(strTableStyleId)) {
                            TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                            tc1.TableCellProperties.Append(tableStyle1);
                        }
                        tc1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                        trScale.Append(tc1);
                        #endregion

                        #region Scale Empty Cell
                        // The right cell starts its own merge, and its top border is removed to
                        // match the bottom border removed from the text cell above it.
                        tctpScaleEmpty.VerticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                        tctpScaleEmpty.TableCellBorders = new TableCellBorders();
                        tctpScaleEmpty.TableCellBorders.TopBorder = new TopBorder() { Val = BorderValues.Nil };
                        DocumentFormat.OpenXml.Wordprocessing.TableCell tc3 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                            getTextObsDetails("".PadLeft(10), false, true, false, ""),
                        new TableCellProperties(
                                new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }
                            ));
                        tc3.TableCellProperties = new TableCellProperties();
                        tc3.TableCellProperties = tctpScaleEmpty;
                        tc3.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa };
                        if (!string.IsNullOrEmpty(strTableStyleId)) {
                            TableStyle tableStyle1 = new TableStyle() { Val = strTableStyleId };
                            tc3.TableCellProperties.Append(tableStyle1);
                        }
                        trScale.Append(tc3);

                        TableProperties tableProperties5 = new TableProperties();
                        TableStyle tableStyleMain5 = new TableStyle() { Val = strTableStyleId };
                        tableProperties5.Append(tableStyleMain5);
                        tableProperties5.TableBorders = new TableBorders();
                        tableProperties5.TableBorders.TopBorder = new TopBorder() { Val = BorderValues.Nil };

                        table.Append(trScale);
                        #endregion
                    }
                }
                #endregion

                DocumentFormat.OpenXml.Wordprocessing.Run run2 = rr;
                // Each table and its paragraph are inserted directly before xelement's parent,
                // after those of earlier iterations. xelement must therefore have a parent, or
                // this call throws a NullReferenceException.
                xelement.Parent.InsertBeforeSelf(table);
                // The paragraph holds only an empty run, and it keeps consecutive tables apart so
                // Word does not join them into one table.
                para1.Append(run2);
                xelement.Parent.InsertBeforeSelf(para1);
                // Clearing the references does not remove anything already inserted; the next
                // iteration creates new elements for its table.
                table = null;
                para1 = null;
                rr = null;
            }
        }
    }
}
