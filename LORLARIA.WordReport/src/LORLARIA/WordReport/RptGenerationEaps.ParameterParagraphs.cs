/*
 * Builds standalone Open XML paragraphs for report text: header text, plain level text, right-side
 * text and numbers, and a legacy checkbox form field followed by a label. All builders except the
 * checkbox one follow the same pattern. They create ParagraphProperties with zero after-spacing,
 * optionally add justification and a paragraph style id, then append those properties before a
 * single text run. Formatting comes either from the shared static StyleDataSource, whose
 * TableHeader and Normal entries these methods read but never change, or from a style id supplied
 * by StyleSource. Each method returns the paragraph without attaching it to any document.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using System.Text;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        #region textparas

        /// <summary>
        /// Builds a one-run header paragraph whose look is copied piece by piece from
        /// StyleDataSource.TableHeader as direct formatting, rather than by referencing a style id.
        /// Fonts are copied whenever TableHeader has run fonts. Shading, spacing, font size and
        /// colour are copied only when IsTableHeader is true. Bold does not depend on the style
        /// data.
        /// </summary>
        public static Paragraph getTextParaMeterHeader(string pText,
            bool p_centerAlign, bool IsTableHeader = false, bool Isbold = false)
        {
            Paragraph para = new Paragraph();
            ParagraphMarkRunProperties paraMarkRunProperties;
            var run = new Run();
            ParagraphProperties paragraphProperties = new ParagraphProperties();

            // Justification is only added when centring; otherwise the paragraph keeps whatever
            // alignment its style or the document default gives.
            if (p_centerAlign)
            {
                paragraphProperties.Append(new Justification()
                {
                    Val = JustificationValues.Center
                });
            }

            // Zero space after is the starting value here; for table headers it may be replaced
            // below by the spacing copied from the TableHeader style.
            SpacingBetweenLines spaceBtwLines = new SpacingBetweenLines()
            {
                After = "0"
            };
            paragraphProperties.Append(spaceBtwLines);
            Text paraText = new Text(pText);
            // When TableHeader is null, every style-driven step is skipped, including those for
            // IsTableHeader. The paragraph then gets only alignment, zero after-spacing and
            // optional bold.
            if (StyleDataSource.TableHeader != null)
            {
                if (StyleDataSource.TableHeader.StyleRunProperties != null
                    && StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                {
                    // Only the Ascii and HighAnsi font slots are copied; other script slots such
                    // as East Asian or complex script are left unset.
                    RunFonts run_fonts = new RunFonts()
                    {
                        Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii,
                        HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi
                    };
                    // The same fonts go on the paragraph mark as on the run, so the mark's
                    // formatting matches the text.
                    paraMarkRunProperties = new ParagraphMarkRunProperties();
                    paraMarkRunProperties.Append(run_fonts);
                    paragraphProperties.Append(paraMarkRunProperties);

                    run.RunProperties = new RunProperties();
                    run.RunProperties.RunFonts = new RunFonts();
                    run.RunProperties.RunFonts.Ascii =
                       StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                    run.RunProperties.RunFonts.HighAnsi =
                       StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;
                }
                if (IsTableHeader)
                {
                    if (StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null
                        && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                    {
                        if (run.RunProperties == null)
                        {
                            run.RunProperties = new RunProperties();
                        }
                        if (run.RunProperties.Shading == null)
                        {
                            // The fill comes from the style's paragraph shading but is applied to
                            // the run, so only the text's background is coloured, not the whole
                            // paragraph. Shading that is already present is never overwritten.
                            run.RunProperties.Shading = new Shading()
                            {
                                Val = ShadingPatternValues.Clear,
                                Color = "auto",
                                Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                            };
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
                                run.RunProperties.Shading = new Shading()
                                {
                                    Val = ShadingPatternValues.Clear,
                                    Color = "auto",
                                    Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                };
                            }
                        }

                        if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                        {
                            if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                            {
                                // A new SpacingBetweenLines replaces the zero-after one appended
                                // earlier, because assigning through the property swaps the
                                // element instead of adding a second one. After, Before and Line
                                // are copied as they are, so a value missing in the style is also
                                // missing here.
                                spaceBtwLines = new SpacingBetweenLines()
                                {
                                    After = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After,
                                    Before = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before,
                                    Line = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line
                                };
                                paragraphProperties.SpacingBetweenLines = spaceBtwLines;
                            }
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
                            // Font size and colour replace any existing values, unlike shading,
                            // which is only added when absent.
                            run.RunProperties.FontSize = new FontSize()
                            {
                                Val = StyleDataSource.TableHeader.StyleRunProperties.FontSize.Val
                            };
                        }
                        if (StyleDataSource.TableHeader.StyleRunProperties.Color != null)
                        {
                            if (run.RunProperties == null)
                            {
                                run.RunProperties = new RunProperties();
                            }
                            run.RunProperties.Color = new DocumentFormat.OpenXml.Wordprocessing.Color()
                            {
                                Val = StyleDataSource.TableHeader.StyleRunProperties.Color.Val
                            };
                        }
                    }
                }
            }
            // Bold is set after any properties set above, so RunProperties must already exist
            // or be created here.
            if (Isbold)
            {
                if (run.RunProperties == null)
                {
                    run.RunProperties = new RunProperties();
                }
                var bold = new Bold();
                run.RunProperties.Bold = bold;
            }

            // Properties are appended before the run because Append adds at the end, and the
            // schema expects ParagraphProperties as the paragraph's first child.
            para.Append(paragraphProperties);
            // The text is appended after RunProperties was set, so the run's properties stay ahead
            // of its content.
            run.Append(paraText);
            para.Append(run);

            return para;
        }

        /// <summary>
        /// This overload formats by reference: it tags the paragraph with the style id returned for
        /// sType and adds no run-level formatting. The text's look therefore depends on that style
        /// being defined in the target document.
        /// </summary>
        public static Paragraph getTextParaMeterHeader(string pText,
            bool p_centerAlign, StyleSource.StyleType sType)
        {
            Paragraph para = new Paragraph();
            string styleId = string.Empty;

            ParagraphProperties paragraphProperties = new ParagraphProperties();

            if (p_centerAlign)
            {
                paragraphProperties.Append(new Justification()
                {
                    Val = JustificationValues.Center
                });
            }

            SpacingBetweenLines spaceBtwLines = new SpacingBetweenLines()
            {
                After = "0"
            };
            paragraphProperties.Append(spaceBtwLines);

            Text paraText = new Text(pText);


            styleId = StyleSource.GetStyleId(sType);
            ParagraphStyleId paraStyle = new ParagraphStyleId()
            {
                Val = styleId
            };
            paragraphProperties.Append(paraStyle);

            para.Append(paragraphProperties);

            Run run = new Run();
            run.Append(paraText);
            para.Append(run);

            return para;
        }

        /// <summary>
        /// Builds a plain paragraph that uses the Normal style's id, has zero after-spacing and
        /// carries no run formatting.
        /// </summary>
        public static Paragraph getTextLevel(String pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paragraphProperties = new ParagraphProperties();

            SpacingBetweenLines spaceBtwLines = new SpacingBetweenLines()
            {
                After = "0"
            };
            paragraphProperties.Append(spaceBtwLines);

            Text paraText = new Text(pText);

            // The explicit cast converts the StyleId attribute value to a string.
            // StyleDataSource.Normal must be non-null here, or a NullReferenceException is thrown.
            string styleId = (string)StyleDataSource.Normal.StyleId;

            ParagraphStyleId paraStyle = new ParagraphStyleId()
            {
                Val = styleId
            };
            paragraphProperties.Append(paraStyle);

            para.Append(paragraphProperties);

            Run run = new Run();
            run.Append(paraText);
            para.Append(run);

            return para;
        }

        /// <summary>
        /// Builds a legacy Word checkbox form field followed by a label in one paragraph. The field
        /// is spelled out as a begin field character carrying the form data, a run with the
        /// FORMCHECKBOX instruction, and an end field character; Word renders the box from that
        /// sequence.
        /// </summary>
        public static Paragraph PrintCheckBox(String pText, bool pselected)
        {
            FieldChar fieldChar1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            BookmarkStart bookmarkStart1 = new BookmarkStart()
            {
                Name = "chkSelect",
                Id = "0"
            };

            Run run2 = new Run();

            Paragraph paraCheckbox = new Paragraph()
            {
                RsidParagraphAddition = "00693E20",
                RsidParagraphProperties = "00693E20",
                RsidRunAdditionDefault = "00353D3F"
            };

            FormFieldData formFieldData1 = new FormFieldData();
            FormFieldName formFieldName1 = new FormFieldName() { Val = "Checknews" };
            Enabled enabled1 = new Enabled();
            CalculateOnExit calculateOnExit1 = new CalculateOnExit() { Val = false };
            // A status text of type Text shows the literal string given in Val rather than looking
            // up an AutoText entry.
            StatusText statusText1 = new StatusText() { Type = InfoTextValues.Text, Val = "Select" };

            CheckBox checkBox1 = new CheckBox();
            // Explicit size value for the box; the schema takes a fixed size or auto-size, not
            // both.
            FormFieldSize formFieldSize1 = new FormFieldSize() { Val = "12" };

            checkBox1.Append(formFieldSize1);
            DefaultCheckBoxFormFieldState defaultCheckBoxFormFieldState1;
            // The default state carries pselected, so the box starts checked when true and
            // unchecked otherwise.
            if (pselected == true)
            {
                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = true };
            }
            else
            {
                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = false };
            }
            checkBox1.Append(defaultCheckBoxFormFieldState1);

            // Form field children are appended in the order name, enabled, calculate-on-exit,
            // status text, then the checkbox, matching the sequence the schema expects.
            formFieldData1.Append(formFieldName1);
            formFieldData1.Append(enabled1);
            formFieldData1.Append(calculateOnExit1);
            formFieldData1.Append(statusText1);
            formFieldData1.Append(checkBox1);

            // The form field data sits inside the begin field character, which is how Word ties
            // the data to the field.
            fieldChar1.Append(formFieldData1);
            run2.Append(fieldChar1);

            Run run3 = new Run();
            FieldCode fieldCode1 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // The spaces around the instruction are kept because the field code uses the Preserve
            // setting.
            fieldCode1.Text = " FORMCHECKBOX ";
            // When selected, the instruction run is also made bold. Its RunProperties is appended
            // before the field code so it comes first in the run.
            if (pselected == true)
            {
                RunProperties runPropertiesCB = new RunProperties();
                Bold boldCB = new Bold();
                runPropertiesCB.Append(boldCB);
                run3.Append(runPropertiesCB);
            }
            run3.Append(fieldCode1);

            Run run4 = new Run();
            FieldChar fieldChar2 = new FieldChar() { FieldCharType = FieldCharValues.End };
            run4.Append(fieldChar2);

            BookmarkEnd bookmarkEnd2 = new BookmarkEnd() { Id = "0" };

            // Run for text
            Run run5 = new Run();
            // Preserve keeps leading or trailing spaces in pText that would otherwise be dropped,
            // so a label such as " Yes" stays separated from the box.
            Text text1 = new Text() { Space = SpaceProcessingModeValues.Preserve };
            text1.Text = pText;
            run5.Append(text1);

            // The runs must stay in this order: begin, instruction, end, then the label; otherwise
            // Word cannot recognise the field.
            paraCheckbox.Append(run2);
            paraCheckbox.Append(run3);
            paraCheckbox.Append(run4);
            paraCheckbox.Append(bookmarkEnd2);
            paraCheckbox.Append(run5);
            return paraCheckbox;
        }

        /// <summary>
        /// Builds a paragraph with the Normal style id and zero after-spacing. It adds no
        /// justification element of its own, so its alignment is whatever the Normal style defines.
        /// </summary>
        public static Paragraph getTextParaMeterHeaderRightAlign(string pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paragraphProperties = new ParagraphProperties();

            SpacingBetweenLines spaceBtwLines = new SpacingBetweenLines()
            {
                After = "0"
            };
            paragraphProperties.Append(spaceBtwLines);

            Text paraText = new Text(pText);

            string styleId = (string)StyleDataSource.Normal.StyleId;

            ParagraphStyleId paraStyle = new ParagraphStyleId()
            {
                Val = styleId
            };
            paragraphProperties.Append(paraStyle);

            para.Append(paragraphProperties);

            Run run = new Run();
            run.Append(paraText);
            para.Append(run);

            return para;
        }

        /// <summary>
        /// Produces the same structure as getTextParaMeterHeaderRightAlign: the Normal style id,
        /// zero after-spacing and one unformatted text run.
        /// </summary>
        public static Paragraph getTextNumericsRightAlign(string pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paragraphProperties = new ParagraphProperties();

            SpacingBetweenLines spaceBtwLines = new SpacingBetweenLines()
            {
                After = "0"
            };
            paragraphProperties.Append(spaceBtwLines);

            Text paraText = new Text(pText);

            string styleId = (string)StyleDataSource.Normal.StyleId;

            ParagraphStyleId paraStyle = new ParagraphStyleId()
            {
                Val = styleId
            };
            paragraphProperties.Append(paraStyle);

            para.Append(paragraphProperties);

            Run run = new Run();
            run.Append(paraText);
            para.Append(run);

            return para;
        }
        #endregion
    }
}
