/*
 * Turns a list of corrective actions into Word tables, one per action, and inserts each table,
 * followed by a paragraph, before xelement's parent in an open WordprocessingDocument. For each
 * action, the matching checklist answer is found by observation number. That answer's image
 * records are resolved to files under the folder named by the DocumentFileLocation setting, and
 * the files are embedded as image parts. Each table has two 4500-dxa columns joined by vertical
 * merges. The left column holds the reference and then a photo cell that spans the rows below it.
 * The right column stacks the title, the description, an optional recommendation block and an
 * optional coloured scale row. Cell paragraphs come from getTextParaMeterHeader and
 * getTextObsDetails, and the shared tblcount counter goes up once per call.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DataSource = LORLARIA.WordReport.DataSource;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        /// <summary>
        /// For each corrective action, one bordered table is built and inserted, followed by a
        /// paragraph, before xelement's parent, so xelement must have a parent.
        /// Actions keep their list order, and refno numbers them from 1 in that order.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(WordprocessingDocument oDocument,
            OpenXmlElement xelement, List<DataSource.BLCorrectiveActions> LstExecutionCorrectiveList,
            List<DataSource.BLAnswerSet> LstAnswerList, string p_ReportCreationyear, string p_ServiceGroupo)
        {
            // refno numbers the tables: the first action gets 1, and it goes up once per action
            // whether or not an answer matches.
            int refno = 1;
            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
            string currentFolder;
            int length = 0;
            long prevHeight = 0;
            long prevWidth = 0;
            string extn;
            string checkFile;
            int count = 0;
            WELMERIA.MSWord.Paragraph para = new WELMERIA.MSWord.Paragraph();
            List<DataSource.BlExeImages> images;
            List<WELMERIA.MSWord.ImageProperties> imageList = null;
            // tblcount is kept outside this method; it rises by one per call, not per table, and
            // it rises even when the list is empty.
            tblcount = tblcount + 1;
            bool blMergeRec = false;
            Table table = new Table();
            // styleId is looked up once and reused for every table and cell. When it is empty, the
            // per-cell style elements are skipped, but the table-level style set after row one
            // still uses it.
            string styleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableRecommendation");
            TableProperties tblpr = new TableProperties();
            TableStyle _tableStyle;
            TableStyle _tableStyle2;
            TableStyle _tableStyle3;
            DocumentFormat.OpenXml.Wordprocessing.Run run = new DocumentFormat.OpenXml.Wordprocessing.Run();
            TableRow tr;
            LORLARIA.WordReport.DataSource.BLAnswerSet checkObsList;
            TableCellProperties tc_pro;
            TableCellProperties tc_pro2;

            // Each pass builds a fresh table, set of rows and paragraph. An empty list inserts
            // nothing, and a null list throws before any table is inserted.
            foreach (var item in LstExecutionCorrectiveList)
            {
                DataSource.BLCorrectiveActions cor = item;
                paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
                // The table is 9500 dxa (twentieths of a point) wide with fixed layout, so the two
                // 4500-dxa columns keep their set widths. Borders are size 2 in eighths of a
                // point: single outside, inset inside.
                table = new Table(new TableProperties(new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                       new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                        new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                new TableLayout { Type = TableLayoutValues.Fixed },
              new TableLook() { Val = "04A0" }));

                new WELMERIA.MSWord.Table("2750", 2);
                run = new DocumentFormat.OpenXml.Wordprocessing.Run();
                tblpr = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
                
                _tableStyle = new TableStyle() { Val = styleId };
                tblpr.Append(new OpenXmlElement[]{ _tableStyle });
                DocumentFormat.OpenXml.Wordprocessing.TableCell tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
                tr = new TableRow();
                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                tc_pro = new TableCellProperties();
                tc_pro2 = new TableCellProperties();
                // The answer is matched on dbObservationSno. If several match, the first in
                // LstAnswerList wins. If none match, checkObsList stays null, which turns off the
                // images, the non-conformity rows and the scale row.
                checkObsList = LstAnswerList.Where(x => x.dbObservationSno == cor.dbObservationSno).FirstOrDefault();
                // images, imageList and blMergeRec are declared outside the loop, so they are
                // reset here to keep them from carrying over from the previous action.
                images = new List<DataSource.BlExeImages>();
                imageList = null;
                blMergeRec = false;

                if (checkObsList != null)
                {
                    // LstImages must not be null when an answer matches, since Enumerable.ToList
                    // throws on a null source.
                    images = checkObsList.LstImages.ToList();
                }

                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                // Row one, left cell, shows the reference: for example, refno 3 gives "Ref.ª ",
                // the year, " - 3" and ten padding spaces. Its Restart merge spans only this row,
                // because row two's left cell starts a run of its own.
                tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                      getTextParaMeterHeader("Ref.ª " + p_ReportCreationyear + " - " + refno + "".PadLeft(10), true, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa })); tc_pro = new TableCellProperties();
                tc_pro.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };
                // Assigning TableCellProperties replaces the element passed to the constructor, so
                // the width must be set again two lines down or the cell would have none.
                tc.TableCellProperties = new TableCellProperties();
                tc.TableCellProperties = tc_pro;
                tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(styleId))
                {
                    _tableStyle = new TableStyle() { Val = styleId };
                    tc.TableCellProperties.Append(new OpenXmlElement[]{ _tableStyle });
                }

                // The title depends on the matched answer: no answer, or an empty
                // dbNonConfirmation, gives "RECOMENDAÇÕES "; otherwise it is "NÃO CONFORMIDADES
                // DETECTADAS ".
                string title = string.Empty;
                if (checkObsList == null) { title = "RECOMENDAÇÕES "; }
                else if (string.IsNullOrEmpty(checkObsList.dbNonConfirmation)) { title = "RECOMENDAÇÕES "; }
                else { title = "NÃO CONFORMIDADES DETECTADAS "; }

                DocumentFormat.OpenXml.Wordprocessing.TableCell tcTitle = new DocumentFormat.OpenXml.Wordprocessing.TableCell( getTextParaMeterHeader(title + "".PadLeft(10), true, false), new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                tc_pro2 = new TableCellProperties();
                tc_pro2.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };
                tcTitle.TableCellProperties = new TableCellProperties();
                tcTitle.TableCellProperties = tc_pro2;
                tcTitle.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(styleId))
                {
                    _tableStyle = new TableStyle() { Val = styleId };
                    tcTitle.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                }

                // refno is bumped only after the reference text above has used it, so the first
                // table shows 1.
                refno = refno + 1;
                tr.Append(new OpenXmlElement[] { tc });
                tr.Append(new OpenXmlElement[] { tcTitle });

                // The table keeps the single TableProperties it was created with, which carries
                // the style.
                table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = styleId };
                // Row one is complete, with the reference on the left and the title on the right.
                table.Append(new OpenXmlElement[] { tr });
                TableCellProperties tc_pro5 = new TableCellProperties();

                // blMergeRec marks an answer that has non-conformity text; it later adds a
                // recommendation header to row three and an extra fourth row.
                if (checkObsList!=null && !string.IsNullOrEmpty(checkObsList.dbNonConfirmation))
                {
                    blMergeRec=true;
                }

                // Row two has the photos, or a blank cell, on the left and the description on the
                // right.
                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                string defectDescription;
                TableProperties _TPR;
                TableCellProperties tc_pro6;
                TableCellProperties tc_pro7;
                string Recommeded;
                TableProperties _TPR2;

                 if (images != null && images.Count > 0)
                 {
                    // If the DocumentFileLocation setting is absent, C# concatenates the null as
                    // empty, and the folder becomes the relative path Images\Execution\.
                    currentFolder=ConfigurationManager.AppSettings["DocumentFileLocation"]+"Images\\Execution\\";

                    imageList = new List<WELMERIA.MSWord.ImageProperties>();
                    foreach (var img in images)
                    {
                        // An image part is added and its relationship id read for every image
                        // record, ahead of the extension and file checks below. Every part is
                        // declared as image/jpeg, whatever the extension.
                        ImagePart _imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                        string _imagePartId = oDocument.MainDocumentPart.GetIdOfPart(_imagePart);
                        // The file name on disk is dbID, an underscore, then dbImageName; the last
                        // dot in that combined string marks the extension.
                        length = (img.dbID + "_" + img.dbImageName).LastIndexOf(".");

                        // No dot gives -1: for example, dbID 7 and name "scan" make "7_scan", so
                        // ".jpg" is assumed.
                        if (length <= 0)
                        {
                            extn = ".jpg";
                        }
                        else
                        {
                            // Otherwise the extension runs from the last dot to the end:
                            // "12_photo.PNG" has its dot at index 8 and gives ".PNG", which is
                            // lower-cased for the check below.
                            extn = (img.dbID + "_" + img.dbImageName).Remove(0, length);
                        }

                        count = count + 1;

                        // Only extensions found in Utilities.GetExtension are used; other records
                        // add nothing to imageList.
                        if (Utilities.GetExtension().Contains(extn.ToLower().ToString()))
                        {
                            if (length <= 0)
                            {
                                // With no dot in the name the assumed extension is appended, so
                                // "7_scan" is looked up as "7_scan.jpg" in the folder.
                                checkFile = currentFolder + img.dbID + "_" + img.dbImageName + extn;
                            }
                            else
                            {
                                checkFile = currentFolder + img.dbID + "_" + img.dbImageName;
                            }

                            // Records whose file is not on disk are left out of imageList, so the
                            // cell can show fewer photos than there are records.
                            if (File.Exists(checkFile))
                            {
                                prevHeight = 0;
                                prevWidth = 0;
                                WELMERIA.MSWord.ImageProperties oimageObj = new WELMERIA.MSWord.ImageProperties();
                                oimageObj.ImagePart = _imagePart;
                                oimageObj.ImagePartId = _imagePartId;
                                oimageObj.ImageFile = checkFile;
                                oimageObj.ImageName = img.dbImageName;
                                // Each photo starts with zero previous height and width, so
                                // WELMERIA.MSWord.TableCell sizes each one on its own.
                                oimageObj.BoolFirstCol = true;
                                oimageObj.Prevheight = prevHeight;
                                oimageObj.PrevWeight = prevWidth;
                                imageList.Add(oimageObj);
                            }
                        }
                    }
                }

                tc_pro6 = new TableCellProperties();
                tc_pro6.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };
                // The cell starts blank and is swapped for the image cell only when at least one
                // file passed both checks.
                tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails("" + "".PadLeft(10), false, false, false, ""),
                   new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                if (imageList != null && imageList.Count > 0)
                {
                    tc = new WELMERIA.MSWord.TableCell(imageList);
                }
                // Whichever cell was chosen, the image cell included, has its properties replaced
                // by tc_pro6. This restarts the left-column run that rows three and four continue.
                tc.TableCellProperties = new TableCellProperties();
                tc.TableCellProperties = tc_pro6;
                tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };

                if (!string.IsNullOrEmpty(styleId))
                {
                    _tableStyle = new TableStyle() { Val = styleId };
                    tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                }

                tr.Append(new OpenXmlElement[] { tc });

                // The description is the answer's non-conformity text when present, else the
                // action's dbCorrectiveDescription. With no matching answer, for example, it is
                // always the action's own text.
                defectDescription = string.Empty;
                if (checkObsList!=null && !string.IsNullOrEmpty(checkObsList.dbNonConfirmation))
                {
                    defectDescription = checkObsList.dbNonConfirmation;
                }
                if (string.IsNullOrEmpty(defectDescription))
                {
                    defectDescription= cor.dbCorrectiveDescription;
                }

                tc_pro7 = new TableCellProperties();
                // This Restart opens a right-column run that row three continues when there is no
                // non-conformity.
                tc_pro7.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };
                tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails(defectDescription + "".PadLeft(10), false, false, false, ""),
                    new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                tc.TableCellProperties = new TableCellProperties();
                tc.TableCellProperties = tc_pro7;
                tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(styleId))
                {
                    _tableStyle = new TableStyle() { Val = styleId };
                    tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                }

                tr.Append(new OpenXmlElement[] { tc });

                _TPR = new TableProperties();
                _tableStyle = new TableStyle() { Val = styleId };
                _TPR.Append(new OpenXmlElement[] { _tableStyle });
                // Row two goes in; the next row must keep two cells so the merged columns above
                // stay aligned.
                table.Append(new OpenXmlElement[] { tr });

                // Row three's left cell continues the photo cell; its right cell either continues
                // the description or starts a recommendation header.
                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                tc_pro = new TableCellProperties();
                tc_pro2 = new TableCellProperties();
                tc_pro.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Continue };
                tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails("" + "".PadLeft(10), false, true, false, ""),
                    new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                tc.TableCellProperties = new TableCellProperties();
                tc.TableCellProperties = tc_pro;
                tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(styleId))
                {
                    _tableStyle = new TableStyle() { Val = styleId };
                    tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                }

                tr.Append(new OpenXmlElement[] { tc });

                // tc_pro5 defaults to Continue, so without a non-conformity the right cell merges
                // into the description above and Recommeded stays empty.
                tc_pro5.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Continue };
                Recommeded = string.Empty;

                if (blMergeRec)
                {
                    // With a non-conformity, the right cell restarts as a "RECOMENDAÇÕES " header
                    // in a row 264 twips (13.2 points) high.
                    tc_pro5.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };

                    TableRowProperties trPr = new TableRowProperties();
                    TableRowHeight tableRowHeight1 = new TableRowHeight() { Val = (UInt32Value)264U };

                    trPr.Append(new OpenXmlElement[] { tableRowHeight1 });
                    // Row properties must precede the cells in a row, and the left cell is already
                    // appended, so PrependChild is used to put them first.
                    tr.PrependChild(trPr);

                    Recommeded = "RECOMENDAÇÕES ";
                }

                if (checkObsList != null && !string.IsNullOrEmpty(checkObsList.dbNonConfirmation) && !blMergeRec)
                {
                    tc_pro5.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };
                    Recommeded = cor.dbCorrectiveDescription;
                }


                // Without a non-conformity, the cell holds body text from getTextObsDetails; with
                // one, it holds header text from getTextParaMeterHeader.
                if (!blMergeRec)
                {
                    tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails(Recommeded + "".PadLeft(10), false, false, false, ""),
                    new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                }
                else
                {
                      tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                      getTextParaMeterHeader(Recommeded + "".PadLeft(10), true, false),
                      new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                }

                tc.TableCellProperties = new TableCellProperties();
                tc.TableCellProperties = tc_pro5;
                tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                if (!string.IsNullOrEmpty(styleId))
                {
                    _tableStyle = new TableStyle() { Val = styleId };
                    tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                }

                tr.Append(new OpenXmlElement[] { tc });


                _TPR2 = new TableProperties();
                _tableStyle = new TableStyle() { Val = styleId };
                _TPR2.Append(new OpenXmlElement[] { _tableStyle });
                // Row three goes in; rows four and five are added only when their conditions hold.
                table.Append(new OpenXmlElement[] { tr });

                // Row four is built only with a non-conformity: its left cell still continues the
                // photo cell, and its right cell puts dbCorrectiveDescription under row three's
                // header.
                if (blMergeRec)
                {
                    tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    TableCellProperties tc_pro8;
                    TableCellProperties tc_pro9;

                    tc_pro8 = new TableCellProperties();
                    tc_pro8.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Continue };

                    tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails("" + "".PadLeft(10), false, true, false, ""),
                    new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                    tc.TableCellProperties = new TableCellProperties();
                    tc.TableCellProperties = tc_pro8;
                    tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(styleId))
                    {
                        _tableStyle = new TableStyle() { Val = styleId };
                        tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                    }

                    tr.Append(new OpenXmlElement[] { tc });

                    tc_pro9  = new TableCellProperties();
                    tc_pro9.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };

                    tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails(cor.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""),
                    new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                    tc.TableCellProperties = new TableCellProperties();
                    tc.TableCellProperties = tc_pro9;
                    tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(styleId))
                    {
                        _tableStyle = new TableStyle() { Val = styleId };
                        tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                    }

                    tr.Append(new OpenXmlElement[] { tc });
                    tblpr = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
                    _tableStyle = new TableStyle() { Val = styleId };
                    tblpr.Append(new OpenXmlElement[] { _tableStyle });
                    table.Append(new OpenXmlElement[] { tr });
                }

                // Row five, the scale row, needs a matched answer, a service group other than "G2"
                // and a non-empty dbScaleShortText.
                if (checkObsList != null && p_ServiceGroupo != "G2" && !string.IsNullOrEmpty(checkObsList.dbScaleShortText))
                {
                    tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    TableCellProperties tc_pro10;
                    TableCellProperties tc_pro11;
                    TableRowProperties trPr = new TableRowProperties();
                    TableRowHeight tableRowHeight1 = new TableRowHeight() { Val = (UInt32Value)50U };
                    trPr.Append(new OpenXmlElement[] { tableRowHeight1 });
                    // The row properties are appended before any cell, so they still come first in
                    // the row.
                    tr.Append(new OpenXmlElement[] { trPr });

                    tc_pro10 = new TableCellProperties();
                    tc_pro10.VerticalMerge = new VerticalMerge();
                    if (!string.IsNullOrEmpty(checkObsList.dbScaleColor))
                    {
                        // In this row the left column holds the scale text and restarts a new run
                        // instead of continuing the photo cell.
                        tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                        getTextObsDetails(checkObsList.dbScaleShortText+ "".PadLeft(10), false, true,false, checkObsList.dbScaleColor),
                        new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    }
                    else
                    {
                        tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                        getTextObsDetails(checkObsList.dbScaleShortText + "".PadLeft(10), false, true,false,""),
                        new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));
                    }

                    tc_pro10.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Restart };

                    if (checkObsList != null && !string.IsNullOrEmpty(checkObsList.dbScaleColor))
                    {                       
                        // Fill takes dbScaleColor as given, so it must be a value the w:fill
                        // attribute accepts, such as a six-digit hex colour; without a colour the
                        // cell stays unshaded.
                        Shading shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = checkObsList.dbScaleColor };            
                        tc_pro10.Append(new OpenXmlElement[] { shading1 });
                    }

                    tc.TableCellProperties = new TableCellProperties();
                    tc.TableCellProperties = tc_pro10;
                    tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };
                    if (!string.IsNullOrEmpty(styleId))
                    {
                        _tableStyle = new TableStyle() { Val = styleId };
                        tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                    }

                    tr.Append(new OpenXmlElement[] { tc });

                    tc_pro11 = new TableCellProperties();
                    tc_pro11.VerticalMerge = new VerticalMerge { Val = MergedCellValues.Continue };

                    // The right cell continues the right-column run above: row four's corrective
                    // text when there is a non-conformity, otherwise the description from row two.
                    tc = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                    getTextObsDetails("" + "".PadLeft(10), false, true, false, ""),
                    new TableCellProperties(new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa }));

                    tc.TableCellProperties = new TableCellProperties();
                    tc.TableCellProperties = tc_pro11;
                    tc.TableCellProperties.TableCellWidth = new TableCellWidth { Width = "4500", Type = TableWidthUnitValues.Dxa };

                    if (!string.IsNullOrEmpty(styleId))
                    {
                        _tableStyle = new TableStyle() { Val = styleId };
                        tc.TableCellProperties.Append(new OpenXmlElement[] { _tableStyle });
                    }

                    tr.Append(new OpenXmlElement[] { tc });
                    _TPR = new TableProperties();
                    _tableStyle = new TableStyle() { Val = styleId };
                    _TPR.Append(new OpenXmlElement[] { _tableStyle });
                    table.Append(new OpenXmlElement[] { tr });
                }

                // The table, then a paragraph, are inserted before xelement.Parent. Each later
                // action is inserted in the same spot, so tables come
                // out in list order, above xelement's parent.
                xelement.Parent.InsertBeforeSelf(table);
                // The paragraph placed after each table keeps it apart from the next table
                // inserted at the same spot.
                paragraph.Append(new OpenXmlElement[] { run });
                xelement.Parent.InsertBeforeSelf(paragraph);

                // These references are cleared here; each is rebuilt at the top of the next pass.
                table = null;
                paragraph = null;
                run = null;
            }

        }
    }
}
