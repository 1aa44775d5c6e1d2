/*
 * Builds one two-column bordered Word table for each corrective action in a list and inserts it,
 * followed by a paragraph, just before the parent of a given anchor element in an open
 * WordprocessingDocument. Each action is joined to its checklist answer by id, and that answer
 * shapes the table. Its non-conformity text switches it from a recommendation layout to a
 * non-conformity layout with an extra row for the corrective description. Its images are embedded
 * from a configured folder, and for service group "G1" its scale text adds a bottom row, shaded
 * with the answer's scale colour when one is set. A running serial number gives each table its
 * reference, and the shared counter tblcount is raised once per call. Any exception is logged and
 * swallowed, so tables inserted before the failure stay in the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using ImageProperties = WELMERIA.MSWord.ImageProperties;
using LORLARIA.WordReport.DataSource;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {

        #region CheckListExecutionCorrectiveList

        /// <summary>
        /// The year text goes into every table's reference, and p_ServiceGroupo is compared with
        /// "G1" to decide whether scale borders and the scale row appear. An empty action list
        /// inserts nothing, though tblcount is still raised. Each table has at least three rows: a
        /// header row, an image-and-observation row and a third row. A fourth row follows for
        /// non-conformities, and a scale row is added for "G1" answers with scale text.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(WordprocessingDocument oDocument, OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, List<BLAnswerSet> LstAnswerList, string p_ReportCreationyear, string p_ServiceGroupo)
        {
            try
            {
                // The serial number starts at 1 and grows by one for each action, so the tables
                // are numbered 1 to n in list order.
                int x_SerialNumber = 1; DocumentFormat.OpenXml.Wordprocessing.Paragraph x_Paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
                string x_Observation = string.Empty; string x_Extension = string.Empty; int x_ExtPos = 0; long x_ImgWidth = 0; long x_ImgHeight = 0; string x_Path; string x_ImageFile; int imageNumber = 0; List<BlExeImages> x_BlExeImagesList;
                // tblcount is raised once for the whole call, not once per table. The
                // "TableRecommendation" style id is resolved once and reused for the table and
                // each cell; the cell steps that add it are skipped when it comes back empty.
                List<ImageProperties> imageList = null; tblcount = tblcount + 1; bool x_boolNonConformities = false; DocumentFormat.OpenXml.Wordprocessing.Table table = null; string x_TableObservationsId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableRecommendation"); TableStyle tblstyl; TableStyle tblstyl1; TableStyle tblstyl2;
                foreach (var listCorrective in LstExecutionCorrectiveList)
                {
                    x_Paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
                    // Widths are in twentieths of a point: the table is 9500 wide and holds two
                    // 4500-wide columns. A fixed layout keeps those widths instead of fitting
                    // columns to their content. Border sizes are in eighths of a point, so size 2
                    // draws quarter-point lines.
                    table = new DocumentFormat.OpenXml.Wordprocessing.Table(
                        new TableProperties(new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa }
                            , new TableBorders(new TopBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                                                    new LeftBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                                                    new BottomBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                                                    new RightBorder { Val = BorderValues.Single, Size = 2, Space = 0 },
                                                    new InsideHorizontalBorder { Val = BorderValues.Inset, Size = 2, Space = 0 },
                                                    new InsideVerticalBorder { Val = BorderValues.Inset, Size = 2, Space = 0 })
                                                    , new TableLayout() { Type = TableLayoutValues.Fixed }
                                                    , new TableLook { Val = "04A0" })
                        );

                    Run objRun = new Run(); TableProperties tblpros = new TableProperties();
                    tblstyl = new TableStyle { Val = x_TableObservationsId };
                    tblpros.Append(tblstyl);
                    TableCell TableCell1 = new TableCell();

                    TableRow tblRow1 = new TableRow();
                    tblRow1 = new TableRow(); TableCellProperties lvTableCellProperties1 = new TableCellProperties(); TableCellProperties lvTableCellProperties2 = new TableCellProperties();

                    // Finds the checklist answer whose id equals the action's answer-set id. With
                    // duplicates the first match wins, and with none oldAns stays null. A null
                    // answer means no images, the recommendation header, the action's own
                    // description as the observation and no scale row.
                    BLAnswerSet oldAns = LstAnswerList.Where(s => s.dbAnswerID == listCorrective.dbAnswerSetId).FirstOrDefault();
                    // Both values are reset for every action, so images and the non-conformity
                    // flag never carry over from the previous table.
                    x_BlExeImagesList = new List<BlExeImages>(); x_boolNonConformities = false;
                    if (oldAns != null)
                    {
                        x_BlExeImagesList = oldAns.LstImages.ToList();
                    }

                    tblRow1 = new TableRow();
                    // For the third action the left header reads "Ref.ª " plus the year, " - 3",
                    // and ten trailing spaces from PadLeft(10) on an empty string.
                    TableCell1 = new TableCell(getTextParaMeterHeader("Ref.ª " + p_ReportCreationyear + " - " + x_SerialNumber + "".PadLeft(10), true, false, true),
                           new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    lvTableCellProperties1 = new TableCellProperties();
                    lvTableCellProperties1.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                    lvTableCellProperties1.VerticalMerge.Val = MergedCellValues.Continue;
                    // Assigning TableCellProperties replaces the width-only properties passed to
                    // the constructor, so the width is set again two lines later; every cell below
                    // repeats this pattern.
                    TableCell1.TableCellProperties = new TableCellProperties();
                    TableCell1.TableCellProperties = lvTableCellProperties1;
                    TableCell1.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(x_TableObservationsId))
                    {
                        tblstyl = new TableStyle { Val = x_TableObservationsId };
                        TableCell1.TableCellProperties.Append(tblstyl);
                    }
                    TableCell1.TableCellProperties.Append(new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });

                    // The right header is the recommendations label unless the matched answer has
                    // non-conformity text; then it is the non-conformities label. Both texts come
                    // from the translation layer by key, with the Portuguese wording passed as the
                    // second argument.
                    string conCat = LORLARIA.TranslationLayer.Translation.GetString("lblEaps_Recomendation", "Recomendações"); string x_enter = LORLARIA.TranslationLayer.Translation.GetString("lblEaps_NonConfirmes", "NÃO CONFORMIDADES DETECTADAS"); string x_Test = string.Empty; if (oldAns == null)
                    {
                        x_Test = conCat + " ";
                    }
                    else if (string.IsNullOrEmpty(oldAns.dbNonConfirmation))
                    {
                        x_Test = conCat + " ";
                    }
                    else
                    {
                        x_Test = x_enter + " ";
                    }

                    TableCell TableCell2 = new TableCell(getTextParaMeterHeader(x_Test + "".PadLeft(10), true, false, true),
                           new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                    lvTableCellProperties2 = new TableCellProperties();
                    lvTableCellProperties2.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                    lvTableCellProperties2.VerticalMerge.Val = MergedCellValues.Continue;
                    TableCell2.TableCellProperties = new TableCellProperties();
                    TableCell2.TableCellProperties = lvTableCellProperties2;
                    TableCell2.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(x_TableObservationsId))
                    {
                        tblstyl1 = new TableStyle { Val = x_TableObservationsId };
                        TableCell2.TableCellProperties.Append(tblstyl1);
                    }
                    TableCell2.TableCellProperties.Append(new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });
                    // The serial is raised once the reference text has been built, so the next
                    // action's table shows the following number.
                    x_SerialNumber = x_SerialNumber + 1;
                    tblRow1.Append(TableCell1);
                    tblRow1.Append(TableCell2);
                    // GetFirstChild returns the TableProperties created with the table, so the
                    // style lands in the properties Word reads. The other TableProperties objects
                    // built in this loop are never attached to the table.
                    table.GetFirstChild<TableProperties>().TableStyle = new TableStyle { Val = x_TableObservationsId };
                    table.Append(tblRow1);

                    TableCellProperties TableCellProps = new TableCellProperties();
                    TableCellProperties TableCellProps1 = new TableCellProperties();
                    // The flag is true only when an answer was found and its non-conformity text
                    // is not empty. It selects the layout of the third row and whether the fourth
                    // row exists.
                    if (oldAns != null)
                    {
                        if (!string.IsNullOrEmpty(oldAns.dbNonConfirmation))
                        {
                            x_boolNonConformities = true;
                        }
                    }

                    #region Edit for Execution
                    // The second row holds the answer's images on the left and the observation
                    // text on the right.
                    tblRow1 = new TableRow();
                    imageList = new List<ImageProperties>();
                    if (x_BlExeImagesList != null && x_BlExeImagesList.Count > 0)
                    {
                        // Nothing is placed between the configured location and "Images", so the
                        // setting needs its own trailing separator for the path to be valid.
                        x_Path = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
                        foreach (var items in x_BlExeImagesList)
                        {
                            // A JPEG image part and its relationship id are created for each
                            // listed image. This happens before the extension and file checks, so
                            // it also runs for images that end up not being shown.
                            var imagepart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                            string x_ImagePart = oDocument.MainDocumentPart.GetIdOfPart(imagepart);
                            // The extension is found in "id_name". For id 12 and name "photo.PNG"
                            // the string is "12_photo.PNG", the last dot is at index 8, and the
                            // extension is ".PNG".
                            x_ExtPos = (items.dbID + "_" + items.dbImageName).LastIndexOf(".");

                            // When there is no dot, LastIndexOf gives -1, ".jpg" is assumed, and
                            // the path below gets ".jpg" appended; for "12_photo" the file is
                            // "12_photo.jpg".
                            if (x_ExtPos <= 0)
                            {
                                x_Extension = ".jpg";
                            }
                            else
                            {
                                x_Extension = (items.dbID + "_" + items.dbImageName).Remove(0, x_ExtPos);
                            }
                            imageNumber = imageNumber + 1;
                            // Only extensions that appear, in lower case, in
                            // Utilities.GetExtension() are used. The file name keeps its original
                            // case, so "12_photo.PNG" is checked as ".png" but opened as
                            // "12_photo.PNG".
                            if (Utilities.GetExtension().Contains(x_Extension.ToLower().ToString()))
                            {
                                if (x_ExtPos <= 0)
                                {
                                    x_ImageFile = x_Path + items.dbID + "_" + items.dbImageName + x_Extension;
                                }
                                else
                                {
                                    x_ImageFile = x_Path + items.dbID + "_" + items.dbImageName;
                                }
                                // A missing file is passed over without error, and the image cell
                                // simply lacks that picture.
                                if (System.IO.File.Exists(x_ImageFile))
                                {
                                    // The previous height and width handed to ImageProperties are
                                    // zero for every image, and each one is flagged as
                                    // first-column.
                                    x_ImgWidth = 0; x_ImgHeight = 0;
                                    ImageProperties ip = new ImageProperties();
                                    ip.ImagePart = imagepart;
                                    ip.ImagePartId = x_ImagePart;
                                    ip.ImageFile = x_ImageFile;
                                    ip.ImageName = items.dbImageName;
                                    ip.BoolFirstCol = true;
                                    ip.Prevheight = x_ImgHeight;
                                    ip.PrevWeight = x_ImgWidth;
                                    imageList.Add(ip);
                                }
                            }
                        }
                    }

                    TableCellProps.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                    TableCellProps.VerticalMerge.Val = MergedCellValues.Continue;
                    TableCell1 = new TableCell(getTextObsDetails("".PadLeft(10), false, false, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    // When at least one image file was found, the blank cell is replaced by a cell
                    // built from the image list. That cell then gets the same properties, width
                    // and style as the blank one.
                    if (imageList != null && imageList.Count > 0)
                    {
                        TableCell1 = new WELMERIA.MSWord.TableCell(imageList);
                    }
                    TableCell1.TableCellProperties = new TableCellProperties();
                    TableCell1.TableCellProperties = TableCellProps;
                    TableCell1.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(x_TableObservationsId))
                    {
                        tblstyl1 = new TableStyle { Val = x_TableObservationsId };
                        TableCell1.TableCellProperties.Append(tblstyl1);
                    }
                    tblRow1.Append(TableCell1);

                    #region Get Execution
                    // The observation shows the answer's non-conformity text when there is one;
                    // otherwise it falls back to the action's corrective description, even when no
                    // answer matched.
                    x_Observation = string.Empty;
                    if (oldAns != null)
                    {
                        if (!string.IsNullOrEmpty(oldAns.dbNonConfirmation))
                        {
                            x_Observation = oldAns.dbNonConfirmation;
                        }
                    }
                    if (string.IsNullOrEmpty(x_Observation))
                    {
                        x_Observation = listCorrective.dbCorrectiveDescription;
                    }
                    #endregion

                    TableCellProps1 = new TableCellProperties();
                    TableCellProps1.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                    TableCellProps1.VerticalMerge.Val = MergedCellValues.Continue;

                    TableCell2 = new TableCell(getTextObsDetails(x_Observation + "".PadLeft(10), false, false, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    TableCell2.TableCellProperties = new TableCellProperties();
                    TableCell2.TableCellProperties = TableCellProps1;
                    TableCell2.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(x_TableObservationsId))
                    {
                        tblstyl2 = new TableStyle { Val = x_TableObservationsId };
                        TableCell2.TableCellProperties.Append(tblstyl2);
                    }
                    tblRow1.Append(TableCell2);

                    TableProperties tblpros1 = new TableProperties();
                    tblstyl = new TableStyle { Val = x_TableObservationsId };
                    tblpros1.Append(tblstyl);

                    table.Append(tblRow1);

                    // The third row starts with a blank left cell. Its Restart value begins a new
                    // vertical merge in that column, so it is not joined to the image cell above.
                    tblRow1 = new TableRow();
                    TableCellProperties lvTableCellProperties3 = new TableCellProperties();
                    TableCellProperties lvTableCellProperties4 = new TableCellProperties();
                    lvTableCellProperties3.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                    lvTableCellProperties3.VerticalMerge.Val = MergedCellValues.Restart;

                    TableCell1 = new TableCell(getTextObsDetails("".PadLeft(10), false, true, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    TableCell1.TableCellProperties = new TableCellProperties();
                    TableCell1.TableCellProperties = lvTableCellProperties3;
                    TableCell1.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(x_TableObservationsId))
                    {
                        tblstyl1 = new TableStyle { Val = x_TableObservationsId };
                        TableCell1.TableCellProperties.Append(tblstyl1);
                    }
                    tblRow1.Append(TableCell1);

                    lvTableCellProperties4.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                    string x_Recommendation = string.Empty;
                    lvTableCellProperties4.VerticalMerge.Val = MergedCellValues.Restart;
                    // In the non-conformity layout, the right cell of this row is a bold-style
                    // "Recomendações" sub-header, 264 twentieths of a point high (13.2 pt). It
                    // sits above the corrective description, which goes into the fourth row.
                    if (x_boolNonConformities == true)
                    {
                        lvTableCellProperties4.VerticalMerge.Val = MergedCellValues.Continue;
                        TableRowProperties tableProps = new TableRowProperties();
                        TableRowHeight rowHeight = new TableRowHeight() { Val = (UInt32Value)264U };
                        tableProps.Append(rowHeight);
                        // Row properties must come before the cells in a row. The left cell is
                        // already appended, so the properties are prepended rather than appended.
                        tblRow1.PrependChild(tableProps);
                        x_Recommendation = conCat + " ";
                    }
                    if (oldAns != null)
                    {
                        if (!string.IsNullOrEmpty(oldAns.dbNonConfirmation) && x_boolNonConformities == false)
                        {
                            lvTableCellProperties4.VerticalMerge.Val = MergedCellValues.Continue;
                            x_Recommendation = listCorrective.dbCorrectiveDescription;
                        }
                    }
                    // In the recommendation layout the right cell holds only padding, because the
                    // recommendation text has already appeared as the observation in the second
                    // row.
                    if (x_boolNonConformities == false)
                    {
                        TableCell2 = new TableCell(getTextObsDetails(x_Recommendation + "".PadLeft(10), false, false, false),
                               new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                        lvTableCellProperties4.TableCellBorders = new TableCellBorders();
                        // For "G1" answers with scale text, this cell loses its bottom border. The
                        // scale row below also drops its right cell's top border, so the two read
                        // as one area.
                        if (oldAns != null && p_ServiceGroupo == "G1" && (!string.IsNullOrEmpty(oldAns.dbScaleShortText) || !string.IsNullOrEmpty(oldAns.dbScaleDescription)))
                        {
                            lvTableCellProperties4.TableCellBorders.BottomBorder = new DocumentFormat.OpenXml.Wordprocessing.BottomBorder() { Val = BorderValues.Nil };
                        }
                    }
                    else
                    {
                        TableCell2 = new TableCell(getTextParaMeterHeader(x_Recommendation + "".PadLeft(10), true, false, true),
                               new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    }

                    TableCell2.TableCellProperties = new TableCellProperties();
                    TableCell2.TableCellProperties = lvTableCellProperties4;
                    TableCell2.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };

                    if (!string.IsNullOrEmpty(x_TableObservationsId))
                    {
                        tblstyl2 = new TableStyle { Val = x_TableObservationsId };
                        TableCell2.TableCellProperties.Append(tblstyl2);
                    }

                    // Only the sub-header cell of the non-conformity layout is vertically centred
                    // in this row.
                    if (x_boolNonConformities == true)
                    {
                        TableCell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
                    }
                    tblRow1.Append(TableCell2);

                    TableProperties tblpros2 = new TableProperties();
                    tblstyl = new TableStyle { Val = x_TableObservationsId };
                    tblpros2.Append(tblstyl);
                    table.Append(tblRow1);

                    // The fourth row exists only for non-conformities. Its right cell, marked
                    // Continue, carries the corrective description under the "Recomendações"
                    // sub-header.
                    if (x_boolNonConformities == true)
                    {
                        tblRow1 = new TableRow();
                        TableCellProperties lvTableCellProperties5 = new TableCellProperties();
                        TableCellProperties lvTableCellProperties6 = new TableCellProperties();
                        lvTableCellProperties5.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                        lvTableCellProperties5.VerticalMerge.Val = MergedCellValues.Restart;
                        TableCell1 = new TableCell(getTextObsDetails("".PadLeft(10), false, true, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                        TableCell1.TableCellProperties = new TableCellProperties();
                        TableCell1.TableCellProperties = lvTableCellProperties5;
                        TableCell1.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                        if (!string.IsNullOrEmpty(x_TableObservationsId))
                        {
                            tblstyl1 = new TableStyle { Val = x_TableObservationsId };
                            TableCell1.TableCellProperties.Append(tblstyl1);
                        }
                        tblRow1.Append(TableCell1);

                        #region Execution

                        lvTableCellProperties6.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                        lvTableCellProperties6.VerticalMerge.Val = MergedCellValues.Continue;
                        lvTableCellProperties6.TableCellBorders = new TableCellBorders();
                        // The bottom border is removed under the same "G1" scale condition as the
                        // third row, because in this layout this row is the last one above the
                        // scale row.
                        if (oldAns != null && p_ServiceGroupo == "G1")
                        {
                            if (!string.IsNullOrEmpty(oldAns.dbScaleShortText) || !string.IsNullOrEmpty(oldAns.dbScaleDescription))
                            {
                                lvTableCellProperties6.TableCellBorders.BottomBorder = new DocumentFormat.OpenXml.Wordprocessing.BottomBorder() { Val = BorderValues.Nil };
                            }
                        }
                        TableCell2 = new TableCell(getTextObsDetails(listCorrective.dbCorrectiveDescription + "".PadLeft(10), false, false, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                        TableCell2.TableCellProperties = new TableCellProperties();
                        TableCell2.TableCellProperties = lvTableCellProperties6;
                        TableCell2.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                        if (!string.IsNullOrEmpty(x_TableObservationsId))
                        {
                            tblstyl2 = new TableStyle { Val = x_TableObservationsId };
                            TableCell2.TableCellProperties.Append(tblstyl2);
                        }
                        tblRow1.Append(TableCell2);

                        TableProperties tblpros3 = new TableProperties();
                        tblstyl = new TableStyle { Val = x_TableObservationsId };
                        tblpros3.Append(tblstyl);

                        table.Append(tblRow1);
                        #endregion
                    }


                    #region Scale short text and description row
                    // The scale row is added only for service group "G1" when the answer has a
                    // scale short text or a scale description.
                    if (oldAns != null && p_ServiceGroupo == "G1")
                    {
                        if (!string.IsNullOrEmpty(oldAns.dbScaleShortText) || !string.IsNullOrEmpty(oldAns.dbScaleDescription))
                        {
                            string x_ScaleShorttext = string.Empty;
                            // The short text wins; the description is used only when the short
                            // text is empty.
                            if (!string.IsNullOrEmpty(oldAns.dbScaleShortText))
                            {
                                x_ScaleShorttext = oldAns.dbScaleShortText;
                            }
                            else
                            {
                                x_ScaleShorttext = oldAns.dbScaleDescription;
                            }
                            tblRow1 = new TableRow();
                            TableCellProperties lvScaleCellProperties = new TableCellProperties();
                            TableCellProperties lvScaleCellProperties1 = new TableCellProperties();
                            TableRowProperties x_ScaleRowProps = new TableRowProperties();
                            // The row height is 50 twentieths of a point (2.5 pt), and the row
                            // properties are appended while the row is still empty, so they come
                            // first.
                            TableRowHeight x_ScaleRowHeight = new TableRowHeight() { Val = (UInt32Value)50U };
                            x_ScaleRowProps.Append(x_ScaleRowHeight);
                            tblRow1.Append(x_ScaleRowProps);
                            lvScaleCellProperties.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                            // When a scale colour is set, it is passed on to the text builder as
                            // well as used as the cell's fill below.
                            if (!string.IsNullOrEmpty(oldAns.dbScaleColor))
                            {
                                TableCell1 = new TableCell(getTextObsDetails(x_ScaleShorttext + "".PadLeft(10), true, true, false, oldAns.dbScaleColor), new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                            }
                            else
                            {
                                TableCell1 = new TableCell(getTextObsDetails(x_ScaleShorttext + "".PadLeft(10), true, true, false), new TableCellProperties(new TableCellWidth() { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                            }

                            lvScaleCellProperties.VerticalMerge.Val = MergedCellValues.Continue;

                            // A clear-pattern shading with automatic pattern colour fills the
                            // scale cell with the answer's colour value exactly as stored.
                            if (oldAns != null && !string.IsNullOrEmpty(oldAns.dbScaleColor))
                            {
                                Shading shade = new Shading();
                                shade.Val = ShadingPatternValues.Clear;
                                shade.Color = "auto";
                                shade.Fill = oldAns.dbScaleColor;
                                Shading shade1 = shade;
                                lvScaleCellProperties.Append(shade1);

                            }

                            TableCell1.TableCellProperties = new TableCellProperties();
                            TableCell1.TableCellProperties = lvScaleCellProperties;
                            TableCell1.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                            if (!string.IsNullOrEmpty(x_TableObservationsId))
                            {
                                tblstyl1 = new TableStyle { Val = x_TableObservationsId };
                                TableCell1.TableCellProperties.Append(tblstyl1);
                            }
                            TableCell1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
                            tblRow1.Append(TableCell1);

                            // The right scale cell is blank and has no top border, so it joins
                            // visually with the borderless bottom of the cell above.
                            lvScaleCellProperties1.VerticalMerge = new DocumentFormat.OpenXml.Wordprocessing.VerticalMerge();
                            lvScaleCellProperties1.VerticalMerge.Val = MergedCellValues.Continue;
                            lvScaleCellProperties1.TableCellBorders = new TableCellBorders();
                            lvScaleCellProperties1.TableCellBorders.TopBorder = new DocumentFormat.OpenXml.Wordprocessing.TopBorder() { Val = BorderValues.Nil };
                            TableCell2 = new TableCell(getTextObsDetails("".PadLeft(10), false, true, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                            TableCell2.TableCellProperties = new TableCellProperties();
                            TableCell2.TableCellProperties = lvScaleCellProperties1;
                            TableCell2.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                            if (!string.IsNullOrEmpty(x_TableObservationsId))
                            {
                                tblstyl2 = new TableStyle { Val = x_TableObservationsId };
                                TableCell2.TableCellProperties.Append(tblstyl2);
                            }
                            tblRow1.Append(TableCell2);


                            TableProperties tblpros4 = new TableProperties(); TableBorders tblborders;
                            tblstyl = new TableStyle { Val = x_TableObservationsId };
                            tblpros4.Append(tblstyl);
                            tblborders = new TableBorders();
                            // These properties, with a top border of none, are not added to the
                            // table, which keeps the single TableProperties it was created with;
                            // the right cell's own top border is removed above.
                            tblborders.TopBorder = new DocumentFormat.OpenXml.Wordprocessing.TopBorder { Val = BorderValues.Nil };
                            tblpros4.TableBorders = tblborders;
                            table.Append(tblRow1);

                        }
                    }
                    #endregion
                    // The table is inserted into the body, followed by a new paragraph.
                    xelement.Parent.InsertBeforeSelf(table);
                    // The run added to the paragraph is empty, so the paragraph is blank. Each
                    // InsertBeforeSelf puts its node right before the anchor's parent, so tables
                    // and paragraphs stay in list order, each pair ahead of the anchor.
                    x_Paragraph.Append(objRun);
                    xelement.Parent.InsertBeforeSelf<DocumentFormat.OpenXml.Wordprocessing.Paragraph>(x_Paragraph);
                    // The references are cleared after insertion; the next iteration builds a
                    // fresh table, paragraph and run.
                    table = null; x_Paragraph = null; objRun = null;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The table being built at the time is
                // never inserted, and the remaining actions are not processed.
                WELMERIA.Utilities.Logger.ErrorLog(ex);
            }
        }

        #endregion

    }
}
