/*
 * Fills Word content controls from name-value rows, working on an open WordprocessingDocument
 * through the Open XML SDK. FindAndUpdateContentControlValue scans the body, then every footer,
 * then every header. For each, GetContentControls lists the tagged controls, each tag picks a row,
 * and ApplyContentControlStyle writes the value into the first run-level control whose alias
 * equals that tag. The tag text also chooses the style and an optional date format for the written
 * run. When no such run control exists, getHeaderFormatText or getFormatText builds an uppercased
 * styled paragraph, and AppendToContent adds it inside the tagged control itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using WELMERIA.Utilities;
using System.Collections;


namespace WELMERIA.MSWord
{
    public class ContentControls
    {
        public enum ControlType
        {
            Textbox,
            RichTextbox,
            Checkbox
        }
        /// <summary>
        /// Nothing is returned: the document tree is changed in place, and this method does not
        /// save it. Rows and tags are compared after ToUpper, so case does not matter. When several
        /// rows share a name, only the first is used.
        /// </summary>
        public void FindAndUpdateContentControlValue(WordprocessingDocument document, List<ContentControlDataSource> dataSource)
        {
            try
            {

                // Body pass: the candidates are every SdtElement in the main part that carries a
                // Tag, whether block or run level.
                foreach (ContentControlsInfo taggedContentControl in GetContentControls(document.MainDocumentPart.Document.Descendants<SdtElement>(), ContentControls.ControlType.Textbox))
                {
                    // A row with a null Name matches no control.
                    var matchedRows = dataSource.Where(a => a.Name != null && a.Name.ToUpper() == taggedContentControl.TagName.ToUpper()).Select(a => a);
                    ContentControlDataSource matchedRowToUpdateContentControl = matchedRows.FirstOrDefault();
                    // Rows with a null value, the literal value "01-01-1900", or a value that
                    // trims to "0:0" are skipped, and the control keeps its current content.
                    if (matchedRowToUpdateContentControl != null
                        && matchedRowToUpdateContentControl.Name != null
                        && matchedRowToUpdateContentControl.Value != null
                        && matchedRowToUpdateContentControl.Value != "01-01-1900"
                        && matchedRowToUpdateContentControl.Value.ToString().Trim() != "0:0")
                    {
                        // The alias (w:alias, the title) of each run control is matched against
                        // the Tag value, so a control fills only when its title equals its tag.
                        if (populate_run_control(document, taggedContentControl.TagName, matchedRowToUpdateContentControl.Value.Replace("&amp;", "&"), taggedContentControl.TagName.ToString().Trim()) == 0)
                        {
                            // When no run-level control carries the alias, a new paragraph is
                            // appended to the control content as a fallback.
                            AppendToContent(taggedContentControl.ControlProperties, getHeaderFormatText(matchedRowToUpdateContentControl.Value.Replace("&amp;", "&"), taggedContentControl.TagName.ToString().Trim()));
                        }
                    }
                }

                // Footer pass: each footer part is searched on its own, so a tag only reaches run
                // controls inside the same footer.
                foreach (FooterPart f in document.MainDocumentPart.FooterParts)
                {
                    foreach (ContentControlsInfo taggedContentControl in GetContentControls(f.Footer.Descendants<SdtElement>(), ContentControls.ControlType.Textbox))
                    {

                        var matchedRows = dataSource.Where(a => a.Name != null && a.Name.ToUpper() == taggedContentControl.TagName.ToUpper()).Select(a => a);
                        ContentControlDataSource matchedRowToUpdateContentControl = matchedRows.FirstOrDefault();
                        if (matchedRowToUpdateContentControl != null
                            && matchedRowToUpdateContentControl.Name != null
                            && matchedRowToUpdateContentControl.Value != null
                            && matchedRowToUpdateContentControl.Value != "01-01-1900"
                            && matchedRowToUpdateContentControl.Value.ToString().Trim() != "0:0")
                        {

                            // The alias search here is limited to this footer and done before the
                            // call, unlike populate_run_control, which scans the body.
                            IEnumerable<SdtRun> contentControlsFooter = f.Footer.Descendants<SdtRun>().Where(s => s.SdtProperties.GetFirstChild<SdtAlias>() != null
                                    && s.SdtProperties.GetFirstChild<SdtAlias>().Val != null
                                    && s.SdtProperties.GetFirstChild<SdtAlias>().Val.Value.ToString().Trim() == taggedContentControl.TagName.ToString().Trim());
                            if (populate_run_control_Footer(document, taggedContentControl.TagName, matchedRowToUpdateContentControl.Value.Replace("&amp;", "&"), taggedContentControl.TagName.ToString().Trim(), contentControlsFooter) == 0)
                            {
                                // Footer and header fallbacks use getFormatText, while the body
                                // uses getHeaderFormatText; both build the same uppercased
                                // paragraph.
                                AppendToContent(taggedContentControl.ControlProperties, getFormatText(matchedRowToUpdateContentControl.Value.Replace("&amp;", "&"), taggedContentControl.TagName.ToString().Trim()));
                            }
                        }



                    }
                }

                // The header pass mirrors the footer pass and reuses populate_run_control_Footer
                // with an alias list built from this header only.
                foreach (HeaderPart h in document.MainDocumentPart.HeaderParts)
                {
                    foreach (ContentControlsInfo taggedContentControl in GetContentControls(h.Header.Descendants<SdtElement>(), ContentControls.ControlType.Textbox))
                    {

                        var matchedRows = dataSource.Where(a => a.Name != null && a.Name.ToUpper() == taggedContentControl.TagName.ToUpper()).Select(a => a);
                        ContentControlDataSource matchedRowToUpdateContentControl = matchedRows.FirstOrDefault();
                        if (matchedRowToUpdateContentControl != null
                            && matchedRowToUpdateContentControl.Name != null
                            && matchedRowToUpdateContentControl.Value != null
                            && matchedRowToUpdateContentControl.Value != "01-01-1900"
                            && matchedRowToUpdateContentControl.Value.ToString().Trim() != "0:0")
                        {
                            IEnumerable<SdtRun> contentControlsFooter = h.Header.Descendants<SdtRun>().Where(s => s.SdtProperties.GetFirstChild<SdtAlias>() != null
                                    && s.SdtProperties.GetFirstChild<SdtAlias>().Val != null
                                    && s.SdtProperties.GetFirstChild<SdtAlias>().Val.Value.ToString().Trim() == taggedContentControl.TagName.ToString().Trim());

                            if (populate_run_control_Footer(document, taggedContentControl.TagName, matchedRowToUpdateContentControl.Value.Replace("&amp;", "&"), taggedContentControl.TagName.ToString().Trim(), contentControlsFooter) == 0)
                            {
                                AppendToContent(taggedContentControl.ControlProperties, getFormatText(matchedRowToUpdateContentControl.Value.Replace("&amp;", "&"), taggedContentControl.TagName.ToString().Trim()));
                            }
                        }



                    }
                }
            }
            catch (Exception ex)
            {
                // The body, footers and headers share one try block, so an exception in one part
                // is logged and swallowed, and the parts not yet visited are left untouched.
                LORLARIA.WordReport.Utilities.writeErrorLog(ex, "FindAndUpdateContentControlValue");
            }
        }

        /// <summary>
        /// Turns a raw element sequence into ContentControlsInfo records. The query is lazy and
        /// runs while the caller enumerates it. Every item must cast to the type the branch expects
        /// (SdtElement or CheckBox), or Cast throws during enumeration.
        /// </summary>
        public IEnumerable<ContentControlsInfo> GetContentControls(IEnumerable data, ContentControls.ControlType controlType)
        {
            switch (controlType)
            {
                case ControlType.Textbox:
                    // Elements without SdtProperties, or whose properties have no Tag, are
                    // dropped. The tag's w:val is read through the WordprocessingML main
                    // namespace, and the properties element is kept so that fallback text can be
                    // added later.
                    return data.Cast<SdtElement>()
                        .Select(sdt => new { sdt, sdtPr = sdt.GetFirstChild<SdtProperties>() })
                        .Select(a => new { a, tag = a.sdtPr == null ? null : a.sdtPr.GetFirstChild<Tag>() })
                        .Where(a => a.tag != null)
                        .Select(a => new ContentControlsInfo() { ControlProperties = a.a.sdtPr, TagName = a.tag.GetAttribute("val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Value, ControlType = "wdContentControlText" });
                case ControlType.Checkbox:
                    // Legacy form-field check boxes: the name comes from the FormFieldName sibling
                    // under the check box's parent, and ControlProperties stays null.
                    return data.Cast<CheckBox>()
                            .Select(formField => new { formField, FormFieldName = formField.Parent.GetFirstChild<FormFieldName>() })
                            .Select(a => new ContentControlsInfo() { ControlType = "wdFieldFormCheckBox", TagName = a.FormFieldName.GetAttribute("val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Value });
                // RichTextbox and any other value return null rather than an empty sequence, so a
                // foreach over the result would throw.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Finds run-level controls anywhere in the body whose trimmed alias equals the trimmed
        /// tag, then hands them to ApplyContentControlStyle. The returned count tells the caller
        /// whether a match existed; 0 means none.
        /// </summary>
        private int populate_run_control(WordprocessingDocument wordDoc, string alias, string value, string headerStyle)
        {

            IEnumerable<SdtRun> contentControls = wordDoc.MainDocumentPart.Document.Descendants<SdtRun>().Where(s => s.SdtProperties.GetFirstChild<SdtAlias>() != null
                    && s.SdtProperties.GetFirstChild<SdtAlias>().Val != null
                    && s.SdtProperties.GetFirstChild<SdtAlias>().Val.Value.ToString().Trim() == alias.ToString().Trim());
            return ApplyContentControlStyle(contentControls, value, headerStyle);
        }


        /// <summary>
        /// Same contract as populate_run_control, but for a list already filtered to one footer or
        /// header. An empty list returns 0 without touching anything.
        /// </summary>
        private int populate_run_control_Footer(WordprocessingDocument wordDoc, string alias, string value, string headerStyle, IEnumerable<SdtRun> contentControlsFooter)
        {
            int contentSize = 0;
            if (contentControlsFooter.Count() != 0)
            {
                contentSize = ApplyContentControlStyle(contentControlsFooter, value, headerStyle);
            }

            return contentSize;

        }

        /// <summary>
        /// Fallback writer that adds content after whatever the tagged control already holds,
        /// rather than replacing it. controlProperties.Parent is the SdtElement that owns the
        /// properties.
        /// </summary>
        private static void AppendToContent(OpenXmlElement controlProperties, Paragraph paragraph)
        {
            OpenXmlElement control = controlProperties.Parent;
            SdtContentBlock block = control.GetFirstChild<SdtContentBlock>();
            // Block-level content can hold paragraphs, so the whole paragraph goes in.
            if (block != null)
            {
                block.Append(paragraph);
                return;
            }
            // Run-level content cannot hold a paragraph, so only a copy of its first run is added.
            // If the control has neither content type, nothing is added.
            SdtContentRun contentRun = control.GetFirstChild<SdtContentRun>();
            if (contentRun != null)
                contentRun.Append(paragraph.GetFirstChild<Run>().CloneNode(true));
        }
        /// <summary>
        /// Writes the value into the first control of the list and returns how many controls
        /// matched; later matches keep their old content. headerStyle encodes the run style and an
        /// optional date format: the part before ':' names a custom style, and the text before '_'
        /// in the remainder (or in the whole string when there is no ':') is the format code.
        /// </summary>
        private int ApplyContentControlStyle(IEnumerable<SdtRun> contentControls, string value, string headerStyle)
        {
            RunProperties paragraphProp1 = new RunProperties();
            string styleId = string.Empty;
            // An empty list changes nothing and returns 0, which is the signal that tells callers
            // to fall back.
            if (contentControls.Count() != 0)
                {
                    SdtContentRun sdtContentRun1 = new SdtContentRun();
                    if (!string.IsNullOrEmpty(headerStyle))
                    {
                        Run run5 = new Run();
                        string styleFormat = string.Empty;
                        if (headerStyle.Contains(':'))                    
                        {
                            // Example: "Title:LD_x" splits into "Title" and "LD_x"; the style id
                            // comes from "Title" and the format becomes "LD". Splitting on ':'
                            // here always yields at least two parts, so index 1 exists.
                            string[] multiStyleNames = headerStyle.Split(':');
                            styleId=StyleSource.GetCustomStyleId(multiStyleNames[0].ToString());
                            RunStyle paragraphStyleId5 = new RunStyle() { Val = styleId };
                            paragraphProp1.Append(paragraphStyleId5);

                           

                            // Without '_' after the colon, as in "Title:LD", no format is set and
                            // the value is written verbatim.
                            if (multiStyleNames[1].ToString().Contains('_'))
                            {
                                styleFormat = multiStyleNames[1].ToString().Split('_')[0].ToString();
                            }
                           
                        }
                        else
                            {
                                // A style without ':' keeps the Normal style.
                                styleId = StyleDataSource.Normal.StyleId;
                                RunStyle paragraphStyleId5 = new RunStyle() { Val = styleId };
                                paragraphProp1.Append(paragraphStyleId5);
                                // Example: "SD_date" keeps the Normal style and sets the format
                                // "SD".
                                if (headerStyle.Contains('_'))
                                {
                                   styleFormat= headerStyle.Split('_')[0].ToString();
                                }
                                
                                
                             }
                            
                            
                     
                         Text text1;
                        // Without a format code the value is written as given, with its case kept;
                        // only the empty-style branch below uppercases.
                        if (string.IsNullOrEmpty(styleFormat))
                        {
                            text1 = new Text(value);
                        }
                        else
                        {
                            // Parsing reads a slash-separated value day first as dd/MM/yyyy and
                            // uses the current UI culture's month names, so long dates print in
                            // that language.
                            System.Globalization.DateTimeFormatInfo dateInfo = new System.Globalization.DateTimeFormatInfo();
                            dateInfo.ShortDatePattern = "dd/MM/yyyy";
                            dateInfo.MonthNames = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames;
                            try
                            {
                                DateTime dt = DateTime.Parse(value, dateInfo);

                                // The format code is compared after ToUpper, so "ld" also works.
                                // LD builds the day, " de ", the month name, " de ", then the
                                // year. Month runs from 1 to 12, hence the -1 for the zero-based
                                // MonthNames array.
                                if (styleFormat.ToUpper() == "LD")
                                {
                                    text1 = new Text(dt.ToString("dd") + " de " + dateInfo.MonthNames[dt.Month - 1] + " de " + dt.ToString("yyyy"));
                                }
                                else if (styleFormat.ToUpper() == "SD")
                                {
                                    // SD rewrites any parseable value with a two-digit day and
                                    // month and a four-digit year.
                                    text1 = new Text(dt.ToString("dd/MM/yyyy"));
                                }
                                else
                                {
                                    text1 = new Text(value);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A value that cannot be parsed as a date is written unchanged
                                // instead of failing the update.
                                text1 = new Text(value);
                            }
                        }

                       
                        // Run properties must come before the text inside a run, so the order of
                        // these appends matters.
                        run5.Append(paragraphProp1);

                        run5.Append(text1);

                        sdtContentRun1 = new SdtContentRun(run5);

                    }
                    else
                    {
                        // An empty tag uses the Normal style and uppercases the value.
                        Run run5 = new Run();
                        styleId = StyleDataSource.Normal.StyleId;
                        Text text1 = new Text(value.ToUpper());

                        RunStyle paragraphStyleId5 = new RunStyle() { Val = styleId };
                        paragraphProp1.Append(paragraphStyleId5);
                        run5.Append(paragraphProp1);
                        run5.Append(text1);

                        sdtContentRun1 = new SdtContentRun(run5);
                    }



                    // Only the first matching control is rewritten: its content is cleared and the
                    // new run is put in its place.
                    contentControls.First().SdtContentRun.RemoveAllChildren();
                    // The run is cloned because it is still attached to the temporary
                    // SdtContentRun, and the SDK rejects inserting an element that already has a
                    // parent.
                    contentControls.First().SdtContentRun.InsertAt(sdtContentRun1.FirstChild.CloneNode(true), 0);
                }


            // Count() runs the alias query again. The rewrite changed only content, not aliases,
            // so the result equals the earlier count.
            return contentControls.Count();
        }

        /// <summary>
        /// Builds the fallback paragraph for footers and headers: a paragraph style id plus one run
        /// holding pText in upper case. A headerStyle containing ':' takes the custom style named
        /// by its first segment; anything else, including null or empty, uses Normal. No date
        /// format is applied here, unlike ApplyContentControlStyle.
        /// </summary>
        public static Paragraph getFormatText(string pText,string headerStyle)
        {
            Paragraph paragraph5 = new Paragraph();

            Run run5 = new Run();
            RunProperties runPr = new RunProperties();

            Text text1 = new Text();
            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProp1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            
            string styleId=string.Empty;
            if (!string.IsNullOrEmpty(headerStyle))
            {
                if (headerStyle.Contains(':'))
                {
                    styleId = StyleSource.GetCustomStyleId(headerStyle.Split(':')[0].ToString());
                    text1 = new Text(pText.ToUpper());
                    ParagraphStyleId paragraphStyleId5 = new ParagraphStyleId() { Val = styleId };
                    paragraphProp1.Append(paragraphStyleId5);
                    run5.Append(text1);
                    paragraph5.Append(paragraphProp1);
                }
                else
                {
                    styleId = StyleDataSource.Normal.StyleId;

                    text1 = new Text(pText.ToUpper());
                    ParagraphStyleId paragraphStyleId5 = new ParagraphStyleId() { Val = styleId };
                    paragraphProp1.Append(paragraphStyleId5);
                    run5.Append(text1);
                    paragraph5.Append(paragraphProp1);
                }

            }
            else
            {
                styleId = StyleDataSource.Normal.StyleId;
                text1 = new Text(pText.ToUpper());
                ParagraphStyleId paragraphStyleId5 = new ParagraphStyleId() { Val = styleId };
                paragraphProp1.Append(paragraphStyleId5);
                run5.Append(text1);
                paragraph5.Append(paragraphProp1);
            }

            
            // The paragraph properties were appended before this run, which is the order
            // WordprocessingML requires inside a paragraph.
            paragraph5.Append(run5);


            return paragraph5;
        }

        /// <summary>
        /// Body fallback: builds the same uppercased, styled paragraph as getFormatText, so
        /// AppendToContent handles both alike.
        /// </summary>
        public static Paragraph getHeaderFormatText(string pText, string headerStyle)
        {
            Paragraph paragraph5 = new Paragraph();

            Run run5 = new Run();
            RunProperties runPr = new RunProperties();

            Text text1 = new Text();
            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProp1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();

            string styleId = string.Empty;
            if (!string.IsNullOrEmpty(headerStyle))
            {
                if (headerStyle.Contains(':'))
                {
                    styleId = StyleSource.GetCustomStyleId(headerStyle.Split(':')[0].ToString());
                    text1 = new Text(pText.ToUpper());
                    ParagraphStyleId paragraphStyleId5 = new ParagraphStyleId() { Val = styleId };
                    paragraphProp1.Append(paragraphStyleId5);
                    run5.Append(text1);
                    paragraph5.Append(paragraphProp1);
                }
                else
                {
                    styleId = StyleDataSource.Normal.StyleId;

                    text1 = new Text(pText.ToUpper());
                    ParagraphStyleId paragraphStyleId5 = new ParagraphStyleId() { Val = styleId };
                    paragraphProp1.Append(paragraphStyleId5);
                    run5.Append(text1);
                    paragraph5.Append(paragraphProp1);
                }

            }
            else
            {
                styleId = StyleDataSource.Normal.StyleId;
                text1 = new Text(pText.ToUpper());
                ParagraphStyleId paragraphStyleId5 = new ParagraphStyleId() { Val = styleId };
                paragraphProp1.Append(paragraphStyleId5);
                run5.Append(text1);
                paragraph5.Append(paragraphProp1);
            }


            paragraph5.Append(run5);


            return paragraph5;
        }
    }

}
