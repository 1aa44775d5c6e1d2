/*
 * Builds standalone WordprocessingML paragraphs for report content: header text styled from the
 * table-header style, text tied to a named style id, plain Normal-style text, and a legacy
 * check-box form field with a label. Each static method creates a new Paragraph, fills its
 * ParagraphProperties, and then appends the runs, so the properties element always comes before
 * any run. The methods read shared style data from StyleDataSource.TableHeader,
 * StyleDataSource.Normal and StyleSource.GetStyleId but never write to it. The caller inserts the
 * returned paragraph into a document.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using WordParagraphStyleID = Microsoft.Office.Interop.Word.WdParagraphAlignment;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using WELMERIA.MSWord;
using A = DocumentFormat.OpenXml.Drawing;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;


namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Fonts are copied from StyleDataSource.TableHeader whenever that style exists. Shading,
        /// spacing, font size and colour are copied only when IsTableHeader is also true.
        /// RunProperties is created only when something needs it, so with no style and no bold the
        /// run carries no rPr at all. The result is a paragraph holding pPr and one run that
        /// contains pText.
        /// </summary>
        public static Paragraph getTextParaMeterHeader(string pText, bool p_centerAlign, bool IsTableHeader, bool Isbold = false)
        {
            Paragraph paragraph = new Paragraph();
            ParagraphMarkRunProperties paragraphMarkRunProperties1;
            Run run = new Run();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            if (p_centerAlign)
            {
                paragraphProperties1.Append(new OpenXmlElement[] { new Justification() { Val = new EnumValue<JustificationValues>(JustificationValues.Center) } });

            }
            // After-spacing starts at zero, so paragraphs stack with no gap. The table-header
            // branch below may replace this element with the style's spacing.
            SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines() { After = "0" };

            paragraphProperties1.Append(new OpenXmlElement[] { spacingBetweenLines1 });
            Text text1 = new Text(pText);
            // When TableHeader is null, only the centring, the zero after-spacing and the optional
            // bold apply.
            if (StyleDataSource.TableHeader != null)
            {
                if (StyleDataSource.TableHeader.StyleRunProperties != null && StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                {

                    // Only the Ascii and HighAnsi font slots are copied; the other slots stay
                    // unset on both the mark and the run.
                    RunFonts runFonts1 = new RunFonts() { Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii, HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi };

                    // The font also goes on the paragraph mark's run properties, so the mark uses
                    // the same font as the text.
                    paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
                    paragraphMarkRunProperties1.Append(new OpenXmlElement[] { runFonts1 });
                    paragraphProperties1.Append(new OpenXmlElement[] { paragraphMarkRunProperties1 });

                    // A fresh RunProperties is created here, so the later blocks find it non-null
                    // and add their values to it rather than replacing it.
                    run.RunProperties = new RunProperties();
                    run.RunProperties.RunFonts = new RunFonts();
                    run.RunProperties.RunFonts.Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                    run.RunProperties.RunFonts.HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;
                }
                if (IsTableHeader && StyleDataSource.TableHeader != null)
                {
                    if (StyleDataSource.TableHeader.StyleParagraphProperties != null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                    {
                        if (run.RunProperties == null)
                        {
                            run.RunProperties = new RunProperties();
                        }
                        // An existing Shading is kept, so the first block that sets it wins and
                        // any later block leaves it alone.
                        if (run.RunProperties.Shading == null)
                        {
                            // The shading sits on the run, so the fill lies behind the characters
                            // only. The Clear pattern with auto colour means just the Fill colour
                            // shows.
                            run.RunProperties.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                        }
                    }

                    if (StyleDataSource.TableHeader.StyleParagraphProperties != null)
                    {
                        if (StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                        {
                            if (run.RunProperties == null)
                            {
                                run.RunProperties = new RunProperties();
                            }
                            if (run.RunProperties.Shading == null)
                            {
                                run.RunProperties.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                            }
                        }
                        if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null && StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                        {
                            // Before, After and Line are copied as they stand; any that are null
                            // in the style are simply left out of the new element.
                            spacingBetweenLines1 = new SpacingBetweenLines()
                            {
                                After = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After,
                                Before = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before,
                                Line = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line
                            };

                            // Assigning through the property replaces the zero-after element
                            // appended earlier instead of adding a second spacing element.
                            paragraphProperties1.SpacingBetweenLines = spacingBetweenLines1;
                        }
                    }
                    if (StyleDataSource.TableHeader.StyleRunProperties != null)
                    {

                        if (StyleDataSource.TableHeader.StyleRunProperties.FontSize != null)
                        {
                            if (run.RunProperties == null)
                            {
                                run.RunProperties = new RunProperties();
                            }
                            // FontSize Val is in half-points in WordprocessingML and is copied
                            // unchanged; for example, "24" renders as 12 pt.
                            run.RunProperties.FontSize = new FontSize() { Val = StyleDataSource.TableHeader.StyleRunProperties.FontSize.Val };
                        }

                        if (StyleDataSource.TableHeader.StyleRunProperties.Color != null)
                        {
                            if (run.RunProperties == null)
                            {
                                run.RunProperties = new RunProperties();
                            }
                            run.RunProperties.Color = new Color() { Val = StyleDataSource.TableHeader.StyleRunProperties.Color.Val };
                        }
                    }



                }
            }

            // Bold is set through the Bold property, so it takes its place among any style values
            // set above. This works whether or not they were set.
            if (Isbold)
            {
                if (run.RunProperties == null)
                {
                    run.RunProperties = new RunProperties();

                }
                Bold bold = new Bold();
                run.RunProperties.Bold = bold;


            }



            // The paragraph properties must be the paragraph's first child, so they are appended
            // before the run.
            paragraph.Append(new OpenXmlElement[] { paragraphProperties1 });
            run.Append(new OpenXmlElement[] { text1 });
            paragraph.Append(new OpenXmlElement[] { run });
            return paragraph;

        }

        /// <summary>
        /// All formatting is left to a named paragraph style. The run has no properties of its own,
        /// so the text takes everything from that style apart from the optional centring and the
        /// zero after-spacing.
        /// </summary>
        public static Paragraph getTextParaMeterHeader(string pText, bool p_centerAlign, StyleSource.StyleType sType)
        {
            Paragraph paragraph = new Paragraph();
           
            string style = string.Empty;
          
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
           
            if (p_centerAlign)
            {
                paragraphProperties1.Append(new OpenXmlElement[] { new Justification() { Val = new EnumValue<JustificationValues>(JustificationValues.Center) } });

            }
            

            SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines() { After = "0" };

            paragraphProperties1.Append(new OpenXmlElement[] { spacingBetweenLines1 });
            
            Text text1 = new Text(pText);


            // The id from GetStyleId is written as it is, without checking whether the document
            // defines that style.
            style = StyleSource.GetStyleId(sType);
            ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = style };
            paragraphProperties1.Append(new OpenXmlElement[] { paragraphStyleId1 });
            paragraph.Append(new OpenXmlElement[] { paragraphProperties1 });
            Run run = new Run();
            run.Append(new OpenXmlElement[] { text1 });
            paragraph.Append(new OpenXmlElement[] { run });
            return paragraph;

        }






        /// <summary>
        /// Produces plain Normal-style text with zero after-spacing and no alignment or run
        /// formatting of its own.
        /// </summary>
        public static Paragraph getTextLevel(string pText)
        {
            Paragraph paragraph = new Paragraph();
            
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            
            SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines() { After = "0" };

            paragraphProperties1.Append(new OpenXmlElement[] { spacingBetweenLines1 });
           
            Text text1 = new Text(pText);
            // StyleDataSource.Normal must be non-null, or reading StyleId throws. The cast turns
            // the attribute value into a plain string for the style reference.
            string style = (string)StyleDataSource.Normal.StyleId;
            ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = style };
            paragraphProperties1.Append(new OpenXmlElement[] { paragraphStyleId1 });
            paragraph.Append(new OpenXmlElement[] { paragraphProperties1 });
            
            Run run = new Run();
            run.Append(new OpenXmlElement[] { text1 });
            paragraph.Append(new OpenXmlElement[] { run });
            return paragraph;

        }


        /// <summary>
        /// Produces a legacy Word check-box field followed by a label. A begin field char carries
        /// the form data, a run holds the FORMCHECKBOX instruction, an end field char closes the
        /// field, and a last run holds the label. pselected sets the box's default state, which is
        /// how it first appears checked or unchecked.
        /// </summary>
        public static Paragraph PrintCheckBox(string pText, bool pselected)
        {
            FieldChar fieldChar1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };
            BookmarkStart bookmarkStart1 = new BookmarkStart() { Name = "chkSelect", Id = "0" };

            Run run1 = new Run();

            Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "00693E20", RsidParagraphProperties = "00693E20", RsidRunAdditionDefault = "00353D3F" };
            FormFieldData formFieldData1 = new FormFieldData();
            // The form field name is fixed, so every paragraph from this method carries the same
            // field name.
            FormFieldName formFieldName1 = new FormFieldName() { Val = "Checknews" };
            Enabled enabled1 = new Enabled();
            CalculateOnExit calculateOnExit1 = new CalculateOnExit() { Val = false };
            StatusText statusText1 = new StatusText() { Type = InfoTextValues.Text, Val = "Select" };
            CheckBox checkBox1 = new CheckBox();
            // The size is given in half-points, so "12" gives a 6-point box.
            FormFieldSize formFieldSize1 = new FormFieldSize() { Val = "12" };
            checkBox1.Append(new OpenXmlElement[] { formFieldSize1 });
            DefaultCheckBoxFormFieldState defaultCheckBoxFormFieldState1;
            if (pselected)
            {
                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = true };

            }
            else
            {
                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = false };
            }
            // Children are appended in schema order: size, then default state. The schema takes
            // a fixed size or auto-size, not both.
            checkBox1.Append(new OpenXmlElement[] { defaultCheckBoxFormFieldState1 });

            formFieldData1.Append(new OpenXmlElement[] { formFieldName1 });
            formFieldData1.Append(new OpenXmlElement[] { enabled1 });
            formFieldData1.Append(new OpenXmlElement[] { calculateOnExit1 });
            formFieldData1.Append(new OpenXmlElement[] { statusText1 });
            formFieldData1.Append(new OpenXmlElement[] { checkBox1 });

            // Word reads the check-box settings from form data placed inside the begin field char,
            // which is why it is appended here rather than to the run.
            fieldChar1.Append(new OpenXmlElement[] { formFieldData1 });
            run1.Append(new OpenXmlElement[] { fieldChar1 });

            Run run2 = new Run();
            // Preserve keeps the spaces around the instruction text assigned on the next line.
            FieldCode fieldCode1 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode1.Text = " FORMCHECKBOX ";
            if (pselected)
            {

                // When the box is selected, bold goes on the instruction run only; the label run
                // below never gets bold.
                RunProperties runProperties2 = new RunProperties();
                Bold bold2 = new Bold();

                runProperties2.Append(new OpenXmlElement[] { bold2 });
                run2.Append(new OpenXmlElement[] { runProperties2 });

            }
            run2.Append(new OpenXmlElement[] { fieldCode1 });

            Run run3 = new Run();

            // This end char closes the field opened by the begin char. Begin, instruction and end
            // runs must stay in that order, or Word cannot assemble the field.
            FieldChar fieldChar2 = new FieldChar() { FieldCharType = FieldCharValues.End };
            run3.Append(new OpenXmlElement[] { fieldChar2 });

            BookmarkEnd bookmarkEnd1 = new BookmarkEnd() { Id = "0" };

            Run run4 = new Run();

            // Preserve keeps leading and trailing spaces in pText; for example, a label of " Yes"
            // keeps its gap after the box.
            Text text2 = new Text() { Space = SpaceProcessingModeValues.Preserve };
            text2.Text = pText;

            run4.Append(new OpenXmlElement[] { text2 });
            paragraph1.Append(new OpenXmlElement[] { run1 });
            paragraph1.Append(new OpenXmlElement[] { run2 });
            paragraph1.Append(new OpenXmlElement[] { run3 });
            // The bookmark end sits between the field's end run and the label, with Id "0".
            paragraph1.Append(new OpenXmlElement[] { bookmarkEnd1 });
            paragraph1.Append(new OpenXmlElement[] { run4 });
            return paragraph1;


        }



        /// <summary>
        /// The paragraph gets the Normal style id and zero after-spacing, and no justification
        /// element is added. Alignment is therefore whatever the Normal style defines.
        /// </summary>
        public static Paragraph getTextParaMeterHeaderRightAlign(string pText)
        {
            Paragraph paragraph = new Paragraph();
            ParagraphProperties paragraphProperties2 = new ParagraphProperties();
                        SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines() { After = "0" };
            paragraphProperties2.Append(new OpenXmlElement[] { spacingBetweenLines1 });

            
            Text text1 = new Text(pText);
            ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = (string)StyleDataSource.Normal.StyleId };
            paragraphProperties2.Append(new OpenXmlElement[] { paragraphStyleId1 });
            paragraph.Append(new OpenXmlElement[] { paragraphProperties2 });
            Run run = new Run();
            run.Append(new OpenXmlElement[] { text1 });
            paragraph.Append(new OpenXmlElement[] { run });
            return paragraph;

        }

        /// <summary>
        /// Builds the same structure as the method above. pText goes into the run unchanged, so any
        /// number formatting must be done by the caller.
        /// </summary>
        public static Paragraph getTextNumericsRightAlign(string pText)
        {
            Paragraph paragraph = new Paragraph();
            ParagraphProperties paragraphProperties2 = new ParagraphProperties();
            SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines() { After = "0" };
            paragraphProperties2.Append(new OpenXmlElement[] { spacingBetweenLines1 });

            Text text1 = new Text(pText);
            ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = (string)StyleDataSource.Normal.StyleId };
            paragraphProperties2.Append(new OpenXmlElement[] { paragraphStyleId1 });
            paragraph.Append(new OpenXmlElement[] { paragraphProperties2 });
            Run run = new Run();
            run.Append(new OpenXmlElement[] { text1 });
            paragraph.Append(new OpenXmlElement[] { run });
            return paragraph;

        }
    }
}
