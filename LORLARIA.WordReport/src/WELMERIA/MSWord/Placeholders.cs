/*
 * Fills placeholders in an open Word document from the Items list, working on body paragraphs,
 * headers, footers and text runs. UpdateValues drives one pass in a fixed order. First it turns
 * CustomTable items into one text item per cell. Then, for each body paragraph, it swaps matching
 * pictures and rebuilds the paragraph's XML with text values, one copy per list item, or a
 * generated table. After that come header and footer text, runs with a named style, and runs that
 * become images, and then the main document is saved. Body replacement edits raw XML strings, so
 * values are XML-escaped first. Items whose value is blank or empty get DefaultPrintValue written
 * back into them, so later passes see the default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using WP = DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.Utilities;



namespace WELMERIA.MSWord
{
    /// <summary>
    /// Items is read and also changed by every pass. Blank values are overwritten with the default,
    /// and CustomTable cells are appended, so after UpdateValues the list is no longer what the
    /// caller built.
    /// </summary>
    public class Placeholders
    {
        /// <summary>
        /// Static, so one value is shared by every instance. It holds the styles part of the
        /// document last passed to GetTemplateStyles, and GetStyle reads it, so GetStyle gives a
        /// usable result only after GetTemplateStyles has run.
        /// </summary>
        private static StyleDefinitionsPart styleDefinitionsPart;


        /// <summary>
        /// The list starts empty. Callers fill Items before calling UpdateValues, or use the public
        /// ReplaceTextToImage overload, which replaces the list.
        /// </summary>
        public Placeholders()
        {
            Items = new List<PlaceholdersParam> { };
        }


        /// <summary>
        /// Create placeholder list based on table data which contains 'CustomTable' as text in the PlaceHolder1 column
        /// </summary>
        /// <param name="DefaultPrintValue"></param>
        private void ConvertCustomTableIntoPlaceholders(string DefaultPrintValue = "")
        {
            // ToList takes a snapshot. The loop below appends to Items, and enumerating Items
            // directly while adding to it would throw. The match on "CustomTable" is
            // case-sensitive.
            var listCustomTable = (from a in Items where a.IsTable && a.Name.Contains("CustomTable") select a).ToList();
            var strCellText = string.Empty;
            foreach (var obj in listCustomTable)
            {
                // Only the brackets are removed, so "[#CustomTableA#]" gives "CustomTableA", and
                // the row and column indexes are appended to that.
                string phname = obj.Name.Replace("[#", "").Replace("#]", "");

                for (int i = 0; i <= obj.Table.Rows.Count - 1; i++)
                {
                    for (int j = 0; j <= obj.Table.Columns.Count - 1; j++)
                    {
                        // A DBNull cell gives an empty string here, so missing database values
                        // fall back to DefaultPrintValue like empty ones do.
                        strCellText = obj.Table.Rows[i][j].ToString();
                        if (string.IsNullOrEmpty(strCellText))
                        {
                            strCellText = DefaultPrintValue;
                        }
                        // The name is the placeholder's inner name followed by the row and column
                        // indexes, as "[#CustomTable01#]" for row 0 and column 1. Where both indexes
                        // reach two digits an underscore parts them, so row 1 and column 12 give
                        // "[#CustomTable1_12#]" and row 11 and column 2 "[#CustomTable11_2#]".
                        Items.Add(new PlaceholdersParam { Name = string.Format(obj.Table.Rows.Count > 10 && obj.Table.Columns.Count > 10 ? "[#{0}{1}_{2}#]" : "[#{0}{1}{2}#]", phname, i, j), Text = strCellText });
                    }
                }
            }
        }


        private void GetTemplateStyles(WordprocessingDocument wordDocument)
        {
            // Keeps the part in the static field for GetStyle. It is read once per UpdateValues
            // call, before the paragraph loop.
            styleDefinitionsPart  = wordDocument.MainDocumentPart.StyleDefinitionsPart;
        }


        /// <summary>
        /// Get style 
        /// </summary>
        /// <param name="StyleName"></param>
        /// <returns></returns>
        private static Style GetStyle(string StyleName)
        {
            // The match is a case-insensitive prefix test on the style id, and the first style in
            // document order wins. Asking for "Heading" returns whichever of "Heading1" or
            // "Heading2" comes first. The result is null when no style matches.
            return styleDefinitionsPart.Styles.Elements<Style>().Where(a => a.StyleId.ToString().ToUpper().StartsWith(StyleName.ToUpper())).FirstOrDefault();
        }

        /// <summary>
        /// Place holder entity name
        /// </summary>
        public List<PlaceholdersParam> Items { get; set; }


        /// <summary>
        /// The order matters. CustomTable cells must become items before the paragraph pass can
        /// find them. The styled-run and image passes run last and need a Text node equal to the
        /// whole name, which the paragraph pass leaves in place for those items.
        /// </summary>
        public void UpdateValues(WordprocessingDocument wordDocument, string DefaultPrintValue = "")
        {
            //MV CustomTable to placeholders
            ConvertCustomTableIntoPlaceholders(DefaultPrintValue);

            var paragraphs = new List<WP.Paragraph> { };
            //get document paragraphs
            paragraphs = wordDocument.MainDocumentPart.Document.Descendants<WP.Paragraph>().ToList();

            Logger.TraceLog("Start Updating placeholders, paragraph count:" + paragraphs.Count().ToString());

            //get template styles
            GetTemplateStyles(wordDocument);

            // Images are handled before text because the text step may remove this paragraph from
            // the document.
            foreach (var objParagraph in paragraphs)
            {
                //replace images
                ReplaceImages(wordDocument, objParagraph);
                //replace texts
                ReplaceTextAndTableValues(wordDocument, objParagraph, DefaultPrintValue);
            }


            //Replace header texts
            ReplaceHeaderText(wordDocument, DefaultPrintValue);
            //Replace footer texts
            ReplaceFooterText(wordDocument, DefaultPrintValue);

            //replace texts with custom style
            ReplaceTextWithCustomStyle(wordDocument, DefaultPrintValue);

            //replace texts with image
            ReplaceTextToImage(wordDocument); 

            // Only the main document part is saved explicitly here. Header and footer edits are
            // made on their own parts.
            wordDocument.MainDocumentPart.Document.Save();
        }


        /// <summary>
        /// Replace values in header
        /// </summary>
        private void ReplaceHeaderText(WordprocessingDocument wordDocument, string DefaultPrintValue = "")
        {
            // Every item is tried in every header, tables and images included, wherever their name
            // appears in a single Text node.
            foreach (var placeholder in Items)
            {
                foreach (var headerPart in wordDocument.MainDocumentPart.HeaderParts)
                {
                    // The text node must hold the whole placeholder. Only the placeholder inside
                    // it is replaced, so any surrounding text in that node is kept.
                    foreach (var text in headerPart.Header.Descendants<Text>().Where(x => x.Text.Contains(placeholder.Name)).ToList())
                    {
                        // A blank value is replaced by the default and stored back in the item, so
                        // the footer pass and later passes also see the default.
                        if (string.IsNullOrEmpty(placeholder.Text.Trim()))
                        {
                            placeholder.Text = DefaultPrintValue;
                        }
                        // Text.Text holds unescaped text and the SDK escapes it when writing. This
                        // is why no ReplaceAmbersandSymbol call is needed here, unlike the body
                        // pass.
                        text.Text = text.Text.Replace(placeholder.Name, placeholder.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Replace text in footer
        /// </summary>
        /// <param name="wordDocument"></param>
        private void ReplaceFooterText(WordprocessingDocument wordDocument, string DefaultPrintValue = "")
        {
            // The same rules as the header pass, applied to every footer part.
            foreach (var placeholder in Items)
            {
                foreach (var footerPart in wordDocument.MainDocumentPart.FooterParts)
                {
                    foreach (var text in footerPart.Footer.Descendants<Text>().Where(x => x.Text.Contains(placeholder.Name)).ToList())
                    {
                        if (string.IsNullOrEmpty(placeholder.Text.Trim()))
                        {
                            placeholder.Text = DefaultPrintValue;
                        }
                        text.Text = text.Text.Replace(placeholder.Name, placeholder.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Clone paragraph with style
        /// </summary>
        /// <param name="placeholderItems"></param>
        /// <param name="sourceParagraph"></param>
        /// <returns></returns>
        private static Paragraph CloneParaGraphWithStyles(WordprocessingDocument wordDocument, WP.Paragraph sourceParagraph, List<PlaceholdersParam> placeholderItems, ref bool changed, string DefaultPrintValue = "")
        {
            // The paragraph is rewritten as a string. Plain placeholders are replaced in a copy of
            // its XML, list placeholders insert one paragraph per item, and table placeholders
            // insert a table. When the XML changed, the rebuilt paragraph goes in before the
            // source. The caller removes the source when changed is true. The returned paragraph
            // is built from the final XML and is not attached to the document.
            var parent = sourceParagraph.Parent;

            Logger.TraceLog("Data list from db:" + placeholderItems.Count().ToString());

            // The replacements build up in this string. Comparing it with the source XML at the
            // end shows whether anything was replaced.
            string outerxml = sourceParagraph.OuterXml;

            // An empty paragraph, or one holding only a drawing, has empty InnerText, so it is
            // returned unchanged and changed is not touched.
            if (!string.IsNullOrEmpty(sourceParagraph.InnerText))
            {
                // List placeholders come last, so their copies carry the other placeholders'
                // values.
                foreach (var objPlaceholder in placeholderItems.OrderBy(a => a.Name.Contains("string[]")))
                {
                    // A null value becomes empty, so the Trim and Split calls further down do not
                    // receive null.
                    if (string.IsNullOrEmpty(objPlaceholder.Text))
                    {
                        objPlaceholder.Text = string.Empty;
                    }

                    //Place holder for list of items
                    // Ex id : [#string[]OurReferences#],   ||||||||   Item : item1#item2#item3
                    if (objPlaceholder.Name.Contains("string[]") && sourceParagraph.InnerText.ToLower().Contains(objPlaceholder.Name.ToLower()))
                    {
                        // Each '#'-separated item becomes its own copy of the paragraph as replaced
                        // so far, placed before the source, and the source is then removed by the
                        // caller. "a#b#c" yields three paragraphs, and no other copy is inserted.
                        var replaced = new Paragraph(outerxml);
                        // The copy holds the values replaced so far. It is inserted before the
                        // source only so that CloneLinesWithStyle can put its per-item copies in
                        // front of it. It is then removed, which leaves only the item copies.
                        parent.InsertBefore(replaced, sourceParagraph);
                        CloneLinesWithStyle(replaced, objPlaceholder, ref changed,DefaultPrintValue);
                        replaced.Remove();
                        // Resetting to the source XML makes the comparison at the end find no
                        // difference, so no extra copy is inserted. A second list placeholder in
                        // the same paragraph then starts again from the source text, not from the
                        // first list's copies.
                        outerxml = sourceParagraph.OuterXml;
                    }
                    else
                    {
                        // Styled items are skipped here so that ReplaceTextWithCustomStyle still
                        // finds their names. Image items, table items and names without the [# #]
                        // brackets are skipped too.
                        if (!objPlaceholder.IsImage && !objPlaceholder.IsTable && string.IsNullOrEmpty(objPlaceholder.StyleName) && objPlaceholder.Name.StartsWith("[#") && objPlaceholder.Name.EndsWith("#]"))
                        {
                            if (sourceParagraph.InnerText.ToLower().Contains(objPlaceholder.Name.ToLower()))
                            {
                                if (string.IsNullOrEmpty(objPlaceholder.Text.Trim()))
                                {
                                    // A blank value becomes the default and is written back into
                                    // the item.
                                    objPlaceholder.Text = DefaultPrintValue;
                                }

                                // Only the value spliced into the XML is escaped; the placeholder
                                // keeps its text for the header and footer passes.
                                string phValue = ReplaceAmbersandSymbol(objPlaceholder.Text);

                                // For names with at least two underscores, such as
                                // "[#designeeDate_DMY_S#]", a value that parses as a date is
                                // reformatted. Any other value comes back unchanged.
                                ParsePlaceholder(objPlaceholder.Name, ref phValue);

                                // The replacement works on the paragraph's raw XML with a
                                // case-sensitive match, although the Contains test above ignores
                                // case. A name that differs only in case, or that Word split across
                                // runs, changes nothing, so the paragraph is left as it is.
                                outerxml = outerxml.Replace(objPlaceholder.Name, phValue);
                                // The test is against the original source XML, so once any
                                // replacement has taken effect changed stays true through the rest
                                // of the loop.
                                changed = changed || outerxml != sourceParagraph.OuterXml;
                            }
                        }
                        else if (objPlaceholder.IsTable)
                        {
                            // This also catches CustomTable items, which keep IsTable after their
                            // cells have been added as separate text items.
                            if (sourceParagraph.InnerText.ToLower().Contains(objPlaceholder.Name.ToLower()))
                            {
                                // When the table has rows, it is inserted before the source
                                // paragraph and changed is set. The caller then removes the
                                // paragraph that held the placeholder.
                                ReplaceTextByTable(wordDocument, sourceParagraph, objPlaceholder, ref changed);
                            }
                        }
                    }
                }

                if (outerxml != sourceParagraph.OuterXml)
                {
                    // Inserted in place of the source, which the caller removes because changed is
                    // true.
                    parent.InsertBefore(new Paragraph(outerxml), sourceParagraph);
                }
            }

            // The text changes are already in the document through the insert above.
            return new Paragraph(outerxml);
        }

        /// <summary>
        /// Items with a StyleName are matched only against Text nodes whose whole text equals the
        /// name, case-sensitively. The placeholder must therefore sit alone in its own run. Each
        /// match is replaced by a new run that carries only a style reference, so the old run's
        /// direct formatting is not kept. The style id is used as given and is not checked against
        /// the styles part.
        /// </summary>
        private void ReplaceTextWithCustomStyle(WordprocessingDocument document, string DefaultPrintValue = "")
        {
            foreach (var item in Items.Where(a => !string.IsNullOrEmpty(a.StyleName)).ToList())
            {
                RunStyle runStyle;
                // The matches are snapshotted because their runs are removed inside the loop.
                foreach (var textinbody in document.MainDocumentPart.Document.Body.Descendants<Text>().Where(x => x.Text == item.Name).ToList())
                {
                    //root list: create new style
                    runStyle = new RunStyle() { Val = item.StyleName };

                    //create run
                    Run outputText = new Run();
                    RunProperties outputRunProperties = new RunProperties();
                    Text text = new Text();

                    if (string.IsNullOrEmpty(item.Text))
                    {
                        // Only a null or empty value takes the default here. Unlike the other
                        // passes, a value made only of spaces is kept.
                        item.Text = DefaultPrintValue;
                    }
                    text.Text = item.Text;

                    outputRunProperties.Append(runStyle);
                    outputText.Append(outputRunProperties);
                    outputText.Append(text);

                    //get placeholder text parent
                    var run = textinbody.Parent;

                    //add captured text run to the parents parent (paragraph)
                    run.Parent.InsertAfter(outputText, run);

                    //remove placeholder element
                    run.Remove();
                }
            }
        }


        /// <summary>
        /// Update place holder values with values
        /// </summary>
        /// <param name="paragraph"></param>
        /// <param name="placeholder"></param>
        /// <param name="placeholderValue"></param>
        /// <param name="DefaultPrintValue"></param>
        /// <returns></returns>
        private static Paragraph UpdatePlaceholderValues(WP.Paragraph paragraph, string placeholder, string placeholderValue, string DefaultPrintValue = "")
        {
            // The replacement is done on raw XML, so the value must already be escaped, and
            // CloneLinesWithStyle does that. String.Replace changes every occurrence of the
            // placeholder in the paragraph.
            string strText = paragraph.OuterXml;

            if (string.IsNullOrEmpty(placeholderValue))
            {
                placeholderValue = DefaultPrintValue;
            }

            // Both sides are trimmed, so the value "  a  " is written as "a".
            return new Paragraph(strText.Replace(placeholder.Trim(), placeholderValue.Trim()));
        }

        /// <summary>
        /// Each '#'-separated piece of the item's value gets its own copy of the paragraph, with
        /// the placeholder replaced by that piece. Empty pieces take the default through
        /// UpdatePlaceholderValues. An empty value splits into one empty piece, so it still gives
        /// one copy, and that copy holds DefaultPrintValue.
        /// </summary>
        private static void CloneLinesWithStyle(WP.Paragraph sourceParagraph, PlaceholdersParam placeholderItem, ref bool changed, string DefaultPrintValue = "")
        {
            var parent = sourceParagraph.Parent;

            var lst = placeholderItem.Text.Split('#');

            if (lst != null)
            {
                if (string.IsNullOrEmpty(placeholderItem.Text))
                {
                    placeholderItem.Text = string.Empty;
                }

                foreach (string s in lst)
                {
                    // The test is case-insensitive, but UpdatePlaceholderValues replaces
                    // case-sensitively. A copy is inserted even when the name differs from the
                    // paragraph text only in case.
                    if (sourceParagraph.InnerText.ToLower().Contains(placeholderItem.Name.ToLower()))
                    {
                        var clonedPara = UpdatePlaceholderValues(sourceParagraph, placeholderItem.Name, Placeholders.ReplaceAmbersandSymbol(s), DefaultPrintValue);
                        // Each copy goes immediately before the source and after the earlier
                        // copies, so "a#b#c" keeps the order a, b, c.
                        parent.InsertBefore(clonedPara, sourceParagraph);
                    }
                }
                // Set even when no copy was inserted, so the caller always treats the paragraph as
                // replaced.
                changed = true;
            }
        }

        private void ReplaceTextAndTableValues(WordprocessingDocument wordDocument, WP.Paragraph paragraph, string DefaultPrintValue = "")
        {
            var parent = paragraph.Parent;

            // Image items are left out because their names are handled by ReplaceImages and
            // ReplaceTextToImage.
            var textItems = (from a in Items where !a.IsImage select a).ToList();

            bool changed = false;
            CloneParaGraphWithStyles(wordDocument, paragraph, textItems, ref changed, DefaultPrintValue);

            if (changed)
            {
                // The replacement content is already in place before this paragraph, so removing
                // it leaves only the new content.
                paragraph.Remove();
            }
        }

        /// <summary>
        /// Change text to image
        /// </summary>
        /// <param name="document"></param>
        private void ReplaceTextToImage(WordprocessingDocument document)
        {
            // Each image item's Text is a file path. The item's name must equal a whole Text node
            // exactly. The drawing is added to the same run, right after the text node, and the
            // text node is then removed.
            foreach (var item in (from a in Items where a.IsImage select a).ToList())
            {
                Image img = new Image();

                var Text = (from x in document.MainDocumentPart.Document.Body.Descendants<Text>() where x.Text == item.Name select x).ToList();

                if (Text.Count < 0)
                {
                    Logger.TraceLog("Placeholder text not found");
                    continue;
                }

                foreach (var oText in Text)
                {
                    if (oText == null)
                    {
                        Logger.TraceLog("placeholder not found");
                        continue;
                    }

                    // The drawing goes into the text node's parent. If that parent is not a run,
                    // the placeholder text is left as it is.
                    if (!(oText.Parent is DocumentFormat.OpenXml.Wordprocessing.Run))
                    {
                        Logger.TraceLog("invalied operation(run not found)");
                        continue;
                    }

                    // When the file is missing, the text node is left in place and the placeholder
                    // stays visible.
                    if (!File.Exists(item.Text))
                    {
                        Logger.TraceLog("image not exist" + item.Text);
                        continue;
                    }

                    Drawing drawing;

                    //For logo,Signature
                    if (oText.Text == "InspectorStaticSignatureSmallSize")
                    {
                        drawing = img.DrawingElement(document, item.Text, Convert.ToInt64(1053200d * 0.625), Convert.ToInt64(615200d * 0.625));
                    }
                    else if (oText.Text == "QRCodeImage")
                    {
                        drawing = img.DrawingElement(document, item.Text, 1263840, 1263840);
                    }
                    else
                    {
                        drawing = img.DrawingElement(document, item.Text, 1053200, 615200);
                    }

                    oText.Parent.InsertAfter(drawing, oText);
                    oText.Remove();
                }
            }
        }

        /// <summary>
        /// Replace text with image
        /// </summary>
        /// <param name="document"></param>
        /// <param name="imagePath"></param>
        /// <param name="placeholder"></param>
        public void ReplaceTextToImage(WordprocessingDocument document, string imagePath, string placeholder)
        {
            // Replaces Items with a single image item and runs the image pass. Items set up before
            // this call are lost from this instance.
            var objplaceholder = new PlaceholdersParam();
            objplaceholder.IsImage = true;
            objplaceholder.Name = placeholder;
            objplaceholder.Text = imagePath;

            var lst = new List<PlaceholdersParam>();
            lst.Add(objplaceholder);
            Items = lst;

            ReplaceTextToImage(document);
        }

        /// <summary>
        /// Replace ambersand
        /// </summary>
        /// <param name="strReplaceText"></param>
        /// <returns></returns>
        public static String ReplaceAmbersandSymbol(string strReplaceText)
        {
            // Prepares a value for splicing into raw XML. Null or empty input returns an empty
            // string. Quotes are not changed.
            if (string.IsNullOrEmpty(strReplaceText))
            {
                return string.Empty;
            }

            strReplaceText = strReplaceText.Replace("&amp;", "&");
            strReplaceText = strReplaceText.Replace("&lt;", "<");
            strReplaceText = strReplaceText.Replace("&gt;", ">");
            // The three decodes above run first so text that arrives already escaped is not
            // escaped twice. "a &amp; b" decodes to "a & b" and comes back as "a &amp; b", not "a
            // &amp;amp; b".
            strReplaceText = strReplaceText.Replace("&", "&amp;");
            strReplaceText = strReplaceText.Replace("<", "&lt;");
            strReplaceText = strReplaceText.Replace(">", "&gt;");

            return strReplaceText;
        }

        /// <summary>
        /// replace images 
        /// </summary>
        /// <param name="wordDoc"></param>
        /// <param name="paragraph"></param>
        private void ReplaceImages(WordprocessingDocument wordDoc, WP.Paragraph paragraph)
        {
            // The paragraph's picture names and blips are paired by position: the nth picture name
            // goes with the nth blip. This assumes each picture holds exactly one blip.
            var blipList = paragraph.Descendants<DocumentFormat.OpenXml.Drawing.Blip>().ToList();

            if (blipList.Any())
            {
                int index = 0;
                foreach (var element in paragraph.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties>().ToList())
                {
                    foreach (var item in Items)
                    {
                        if (item.Image != null)
                        {
                            // The item's image name is compared case-insensitively with the
                            // picture's name. On a match, the file is loaded into a new JPEG image
                            // part, and the blip is pointed at that part's id. When several items
                            // match, the last one wins.
                            if (item.Image.Name.ToLower() == element.Name.Value.ToLower())
                            {
                                ImagePart image = wordDoc.MainDocumentPart.AddImagePart(ImagePartType.Jpeg);
                                using (FileStream stream = new FileStream(item.Image.FullName, FileMode.Open))
                                {
                                    image.FeedData(stream);
                                }
                                string newImageId = wordDoc.MainDocumentPart.GetIdOfPart(image);
                                blipList.Skip(index).First().Embed = newImageId;
                            }
                        }
                    }
                    // The index advances once per picture name, whether or not it matched, so it
                    // stays in step with the blip list.
                    index++;
                }
            }
        }
         
        #region table section
        /// <summary>
        /// Builds a table from the item's DataTable. A header row holds the visible column names,
        /// and then each data row gets one row. Columns prefixed hdn_, OBS_ or IMG_ are left out of
        /// the normal cells. A non-empty OBS_ or IMG_ value adds extra rows. A table with no rows
        /// adds nothing and leaves changed unchanged.
        /// </summary>
        private static void ReplaceTextByTable(WordprocessingDocument wordDocument, WP.Paragraph sourceParagraph, PlaceholdersParam placeholder, ref bool changed)
        {
            var parent = sourceParagraph.Parent;
            if (sourceParagraph.InnerText.ToLower().Contains(placeholder.Name.ToLower()))
            {
                if (placeholder.Table.Rows.Count > 0)
                {
                    Table table = new Table();

                    WP.TableProperties tableProperties = new WP.TableProperties();
                    var tableStyle = new TableStyle() { Val = placeholder.StyleName };
                    var tableWidth = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };

                    //right size of table
                    if (placeholder.Table_Width == PlaceholdersParam.TablesWidth.Percent100)
                    {
                        // These widths are in twentieths of a point, so 11330 is about 7.9 inches
                        // and 9525 is about 6.6 inches. Any other setting uses an automatic width.
                        tableWidth = new TableWidth() { Width = "11330", Type = TableWidthUnitValues.Dxa };
                    }
                    else if(placeholder.Table_Width == PlaceholdersParam.TablesWidth.CustomWidth)
                    {
                        tableWidth = new TableWidth() { Width = "9525", Type = TableWidthUnitValues.Dxa };
                    }
                    else
                    {
                        tableWidth = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
                    }
                    var tableLook = new TableLook() { Val = "04A0" };

                    tableProperties.Append(tableStyle);
                    tableProperties.Append(tableWidth);
                    tableProperties.Append(tableLook);

                    //table grid
                    var tg = new TableGrid();
                    var gridColumn = new GridColumn();

                    table.Append(tableProperties);

                    /************* Columns **************/
                    var tableRow = new WP.TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };

                    var trp = new WP.TableRowProperties();
                    var jc = new TableJustification() { Val = TableRowAlignmentValues.Right };
                    trp.Append(jc);

                    tableRow = new TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                    trp = new WP.TableRowProperties();
                    // The header cells show the raw DataColumn names, in column order.
                    foreach (DataColumn dc in placeholder.Table.Columns)
                    {
                        if (!dc.ColumnName.StartsWith("hdn_") && !dc.ColumnName.StartsWith("OBS_") && !dc.ColumnName.StartsWith("IMG_"))
                        {
                            gridColumn = new GridColumn();
                            tg.Append(gridColumn);

                            Paragraph p = new Paragraph { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                            var cell = new TableCell();
                            var run = new Run();
                            var text = new Text();
                            text.Text = dc.ColumnName.ToString();

                            run.Append(text);
                            p.Append(run);
                            cell.Append(p);
                            tableRow.Append(cell);
                        }
                    }
                    table.Append(tableRow);

                    /************* Table rows **************/
                    var maxColSpanCount = placeholder.Table.Columns.Count;
                    foreach (DataRow dr in placeholder.Table.Rows)
                    {
                        tableRow = new WP.TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                        trp = new WP.TableRowProperties();

                        jc = new TableJustification() { Val = TableRowAlignmentValues.Right };
                        trp.Append(jc);

                        tableRow = new TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                        trp = new WP.TableRowProperties();

                        foreach (DataColumn dc in placeholder.Table.Columns)
                        {
                            // Columns are processed in DataTable order. After an OBS_ or IMG_
                            // column closes a row, any visible columns that follow it add their
                            // cells to the new row. To keep data cells together, such columns must
                            // come after the visible ones.
                            if (!dc.ColumnName.StartsWith("hdn_") && !dc.ColumnName.StartsWith("OBS_") && !dc.ColumnName.StartsWith("IMG_"))
                            {
                                //value
                                Paragraph p = new Paragraph { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                                var cell = new TableCell();
                                var run = new Run();
                                var text = new Text();
                                text.Text = dr[dc].ToString();

                                run.Append(text);
                                p.Append(run);
                                cell.Append(p);
                                tableRow.Append(cell);
                            }
                            else if (dc.ColumnName.StartsWith("OBS_"))
                            {
                                // A non-empty observation ends the current data row and starts an
                                // observation row.
                                if (dr[dc.ColumnName] != null && !string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                                {
                                    //close current row properties
                                    tableRow.Append(trp);
                                    //add current row to the table
                                    table.Append(tableRow);

                                    //observation row
                                    tableRow = new WP.TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                                    trp = new WP.TableRowProperties();
                                    
                                    jc = new TableJustification() { Val = TableRowAlignmentValues.Right };
                                    trp.Append(jc);

                                    /*************Pillar**************/
                                    tableRow = new TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                                    trp = new WP.TableRowProperties();
                                    
                                    Paragraph p = new Paragraph { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                                    var cell = new TableCell();
                                    
                                    string observationColumnName = dc.ColumnName.Replace("OBS_", "");

                                    int columnCount = 0;
                                    int i;
                                    // The leading number of the column name sets the indent.
                                    // "OBS_3_Note" gives "3_Note", so the column count is 2: two
                                    // empty cells, then one cell spanning the total column count
                                    // minus 2, which is 4 in a six-column table. A name with no
                                    // underscore, or with a non-numeric prefix, gives 0, so one
                                    // cell spans everything.
                                    if (observationColumnName.Contains('_') && int.TryParse(observationColumnName.Substring(0, observationColumnName.IndexOf('_')), out i))
                                        columnCount =  i - 1;

                                    for (int k = 1; k <= columnCount; k++)
                                    {
                                        p = new Paragraph { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                                        cell = new TableCell();
                                        var run1 = new Run();
                                        var text1 = new Text();
                                        text1.Text = "";

                                        run1.Append(text1);
                                        p.Append(run1);
                                        cell.Append(p);
                                        tableRow.Append(cell);
                                    }

                                    p = new Paragraph { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                                    cell = new TableCell();
                                    
                                    cell.TableCellProperties = new WP.TableCellProperties();
                                    cell.TableCellProperties.Append(new GridSpan() { Val = (maxColSpanCount  - columnCount) });

                                    var _run = new Run();
                                    var text = new Text();
                                    text.Text = dr[dc].ToString();

                                    _run.Append(text);
                                    
                                    p.Append(_run);
                                    cell.Append(p);
                                    tableRow.Append(cell);
                                }
                            }
                            else if (dc.ColumnName.StartsWith("IMG_"))
                            {
                                // A non-empty image list ends the current data row and starts a
                                // row holding a single cell that spans the full column count.
                                if (dr[dc.ColumnName] != null && !string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                                {
                                    //close current row properties
                                    tableRow.Append(trp);
                                    //add current row to the table
                                    table.Append(tableRow);

                                    tableRow = new WP.TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                                    trp = new WP.TableRowProperties();
                                    
                                    jc = new TableJustification() { Val = TableRowAlignmentValues.Center };
                                    trp.Append(jc);

                                    /*************Pillar**************/
                                    tableRow = new TableRow { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                                    trp = new WP.TableRowProperties();

                                    Paragraph p_Image = new Paragraph();
                                    var cell_Image = new TableCell();

                                    cell_Image.TableCellProperties = new WP.TableCellProperties();
                                    cell_Image.TableCellProperties.Append(new GridSpan() { Val = maxColSpanCount });
                                    cell_Image.TableCellProperties.Append(new Justification() { Val = JustificationValues.Center });

                                    Table localTable = new Table();

                                    TableRow localTableRow = new TableRow();
                                    TableCell cell;

                                    //item value is a list of image paths separated by ','
                                    //eg : 1.png,2.png,3.png,4.png

                                    string[] lstValues = dr[dc.ColumnName].ToString().Split(',');
                                    int rowItemCount = 0;
                                    // These values go by reference into the cell constructor
                                    // below, and any change it makes carries over to the next
                                    // image.
                                    long originalHeight = 100, originalWidth = 100;

                                    foreach (string filepath in lstValues)
                                    {
                                        // Paths that do not exist, and empty files, are skipped
                                        // without a log entry. If every path is skipped, the inner
                                        // table gets one empty row.
                                        if (File.Exists(filepath))
                                        {
                                            using (FileStream fileStream = File.OpenRead(filepath))
                                            {
                                                if (fileStream.Length > 0)
                                                {
                                                    //get logic from :: https://stackoverflow.com/questions/44389037/align-multiple-pictures-side-by-side-one-on-each-table-cell-in-a-word-document-u
                                                    //two images are placed side by side on each row of the local table

                                                    rowItemCount++;
                                                    // This places two images per inner row. With three
                                                    // valid files, the third raises the count to 3, so
                                                    // the full row is appended, the count restarts at 1
                                                    // and the third image opens a new row.
                                                    if (rowItemCount > 2)
                                                    {
                                                        localTable.Append(localTableRow);
                                                        rowItemCount = 1;
                                                        localTableRow = new TableRow();
                                                    }

                                                    // The part is always added with a JPEG content type,
                                                    // whatever the file's format.
                                                    ImagePart objImage = wordDocument.MainDocumentPart.AddNewPart<ImagePart>("image/jpeg", null);
                                                    string strEmbedid = wordDocument.MainDocumentPart.GetIdOfPart(objImage);

                                                    cell = new TableCell(objImage, strEmbedid, filepath, "", true, ref originalHeight, ref originalWidth);
                                                    cell.TableCellProperties = new WP.TableCellProperties();
                                                    cell.TableCellProperties.TableCellMargin = new TableCellMargin();
                                                    cell.TableCellProperties.TableCellMargin.BottomMargin = new BottomMargin() { Width = "20" };
                                                    cell.TableCellProperties.TableCellMargin.TopMargin = new TopMargin() { Width = "20" };

                                                    cell.TableCellProperties.TableCellWidth = new TableCellWidth() { Width = "9700" };

                                                    localTableRow.Append(cell);
                                                }
                                            }
                                        }
                                    }
                                    //add remaining row to the table
                                    localTable.Append(localTableRow);
                                    // The inner table goes into the cell itself, ahead of the
                                    // cell's paragraph.
                                    cell_Image.Append(localTable);
                                    cell_Image.Append(p_Image);
                                    tableRow.Append(cell_Image);
                                }
                            }
                        }
                        // Closes the last row of this DataRow, which is the data row or the final
                        // observation or image row.
                        tableRow.Append(trp);
                        table.Append(tableRow);
                    }

                    //table safety
                    var be = new BookmarkEnd { Id = "0" };
                    table.Append(be);
                        
                    Paragraph p1 = new Paragraph { RsidParagraphMarkRevision = "00296796", RsidParagraphAddition = "00226194", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00226194" };
                    var sectionProperties = new SectionProperties { RsidRPr = "00296796", RsidR = "00226194" };
                    var pageSizeD = new PageSize { Width = 12240U, Height = 15840U };
                    var pageMargin = new PageMargin { Top = 1440, Right = 1440U, Bottom = 1440, Left = 1440U, Header = 720U, Footer = 720U, Gutter = 0U };
                    var columns = new Columns { Space = "720" };
                    var docGrid = new DocGrid { LinePitch = 360 };

                    // The table is placed ahead of the placeholder paragraph, and the caller
                    // removes the placeholder paragraph.
                    parent.InsertBefore(table, sourceParagraph);

                    changed = true;
                }
            }
        }

        /// <summary>
        /// Replace Bookmark symbols
        /// </summary>
        /// <param name="PlaceHolderName"></param>
        /// <returns></returns>
        private static string ReplaceBookmarkSymbols(string PlaceHolderName)
        {
            // Every "[#" and "#]" is removed, wherever it appears in the name.
            return PlaceHolderName.Replace("[#", "").Replace("#]", "");
        }

        /// <summary>
        /// Parse PlaceHolder to format based on the given formats from templates
        /// </summary>
        public static void ParsePlaceholder(string PlaceHolder, ref string PlaceHolderText)
        {
            try
            {
                // "[#designeeDate_DMY_S#]" splits into three parts, and the last two pick the
                // format. A CustomTable cell name such as "[#CustomTable1_12#]" has only two
                // parts, so it is left untouched.
                var strArrayPlaceHolder = ReplaceBookmarkSymbols(PlaceHolder).Split('_');

                if (strArrayPlaceHolder.Length > 2)
                {
                    DateTime dtPlaceHolder;

                    //Date convert 
                    if (DateTime.TryParse(PlaceHolderText, out dtPlaceHolder))
                    {
                        string strDateFormat = string.Empty;

                        bool dateFormatLong = true;

                        //Ex : [#designeeDate_DMY_S#]
                        string strCurrentDay = strArrayPlaceHolder[strArrayPlaceHolder.Length - 2];
                        string strDateTimeType = strArrayPlaceHolder[strArrayPlaceHolder.Length - 1];

                        // The match is case-sensitive. Any other combination leaves the format
                        // empty, and the value unchanged.
                        switch (strCurrentDay + "_" + strDateTimeType)
                        {
                            case "DMY_S":
                                strDateFormat = "dd/MM/yyyy";
                                break;
                            case "YMD_S":
                                strDateFormat = "yyyy/MM/dd";
                                break;
                            case "MDY_S":
                                strDateFormat = "MM/dd/yyyy";
                                break;
                            case "YDM_S":
                                strDateFormat = "yyyy/dd/MM";
                                break;
                            case "DMY_L":
                                dateFormatLong = false;
                                strDateFormat = "dd MMM yyyy";
                                break;
                            default:
                                strDateFormat = string.Empty;
                                break;
                        }

                        if (!string.IsNullOrEmpty(strDateFormat))
                        {
                            if (dateFormatLong)
                            {
                                // The four _S formats are applied to the parsed date. In a custom
                                // format, "/" is replaced by the current culture's date separator,
                                // so the output can differ from the literal pattern.
                                PlaceHolderText = string.Format("{0:" + strDateFormat + "}", dtPlaceHolder);
                            }
                            else
                            {
                                // For DMY_L the value becomes the current culture's long date text
                                // after its first comma, or the whole long date text if there is
                                // no comma. The argument is a string, so the format inside the
                                // braces does not change it.
                                string[] arr = dtPlaceHolder.ToLongDateString().Split(new[] { ',' }, 2);
                                if (arr.Length > 1)
                                {
                                    PlaceHolderText = string.Format("{0:" + strDateFormat + "}", arr[1]);
                                }
                                else
                                {
                                    PlaceHolderText = string.Format("{0:" + strDateFormat + "}", dtPlaceHolder.ToLongDateString());
                                }
                            }
                        }
                    }
                    else
                    {
                        Logger.TraceLog("Invalied date format, PlaceHolder : " + PlaceHolder + " , PlaceHolderText :" + PlaceHolderText);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, and PlaceHolderText keeps whatever value
                // it last had.
                Logger.TraceLog("ERROR PlaceHolder : " + PlaceHolder + " , PlaceHolderText :" + PlaceHolderText);
                Logger.ErrorLog(ex);
            }
        }

        #endregion
    }
}
