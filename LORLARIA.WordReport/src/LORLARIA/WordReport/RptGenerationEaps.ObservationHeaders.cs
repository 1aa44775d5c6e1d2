/*
 * Builds the heading paragraphs placed above observation tables in a Word report, using the Open
 * XML SDK. Both methods wrap the given text in a single run, then copy fonts, font size, color,
 * shading fill and line spacing from the shared TableHeader style in
 * WELMERIA.MSWord.StyleDataSource. They check each level of that style for null, so a missing part
 * is skipped rather than failing. getTextObsHeader always centers, starts with zero space after,
 * and bolds the run whenever the style exists. getTextObsHeaderSpecial lets the caller pick left
 * or centered alignment and adds neither bold nor default spacing; both read the style at call
 * time, so output is only styled if it was set beforehand.
 */
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        /// <summary>
        /// Returns a new centered paragraph holding pText as one run; with no TableHeader style,
        /// the run carries no run properties and only the paragraph's justification and zero-after
        /// spacing apply.
        /// </summary>
        public static Paragraph getTextObsHeader(string pText)
        {

            Paragraph paragraph1 = new Paragraph();
            ParagraphMarkRunProperties paragraphMarkRunProperties1;
            Run run1 = new Run();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            paragraphProperties1.Append(new OpenXmlElement[]
	        {
		       new Justification() { Val = JustificationValues.Center }
	        });
            // The default of zero space after keeps the heading close to the table below it. The
            // style's spacing, if present, later replaces this element.
            SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines() { After = "0" };

            paragraphProperties1.Append(new OpenXmlElement[] { spacingBetweenLines1 });



            // The text goes in before any run properties are set; assigning RunProperties later
            // through the typed property still places it ahead of the text inside the run, as the
            // schema requires.
            Text text17 = new Text(pText);
            run1.Append(new OpenXmlElement[] { text17 });

            // All styling hangs off this check: when TableHeader is null the heading stays plain,
            // and bold is only added inside this block.
            if (WELMERIA.MSWord.StyleDataSource.TableHeader != null)
            {
                if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties != null)
                {
                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                    {
                        // The font names go to two places: the paragraph mark's run properties, so
                        // the mark itself uses the header font, and the text run's own properties.
                        // Only Ascii and HighAnsi are copied; other font slots such as East Asian
                        // or complex script stay unset.
                        RunFonts runFonts8 = new RunFonts()
                        {
                            Ascii = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii
                            ,
                            HighAnsi = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi
                        };
                        paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();

                        paragraphMarkRunProperties1.Append(new OpenXmlElement[] { runFonts8 });
                        paragraphProperties1.Append(new OpenXmlElement[] { paragraphMarkRunProperties1 });

                        // This branch runs first, so creating fresh RunProperties here discards
                        // nothing; later branches add to it, or create it if this one was skipped.
                        run1.RunProperties = new RunProperties();
                        run1.RunProperties.RunFonts = new RunFonts();
                        run1.RunProperties.RunFonts.Ascii = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                        run1.RunProperties.RunFonts.HighAnsi = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;

                    }

                    // Paragraph-level style values are read only inside the StyleRunProperties
                    // check above, so a style that has paragraph properties but no run properties
                    // gets no shading or spacing from here.
                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties != null)
                    {





                        // The style's paragraph shading is applied to the run, not the paragraph,
                        // so the fill colors the background behind the text rather than the full
                        // line width. A clear pattern with auto color means only Fill shows.
                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                        {
                            if (run1.RunProperties == null)
                            {
                                run1.RunProperties = new RunProperties();
                            }
                            // The run was built in this method, so Shading is null at this point
                            // and the style's fill is always written.
                            if (run1.RunProperties.Shading == null)
                            {
                                run1.RunProperties.Shading = new Shading()
                                {
                                    Val = ShadingPatternValues.Clear,
                                    Color = "auto",
                                    Fill = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                };
                            }

                        }

                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                        {
                            if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                            {
                                spacingBetweenLines1 = new SpacingBetweenLines()
                                {
                                    After = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After
                                        
                                    ,
                                    Before = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before
                                       
                                    ,
                                    Line = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line
                                        
                                };
                                paragraphProperties1.SpacingBetweenLines = spacingBetweenLines1;
                            }
                        }
                    }
                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties != null)
                    {

                        // Font size and color are set by assignment, overwriting any earlier
                        // value; the size is copied as the style's half-point string without
                        // conversion.
                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.FontSize != null)
                        {

                            if (run1.RunProperties == null)
                            {
                                run1.RunProperties = new RunProperties();
                            }
                            run1.RunProperties.FontSize = new FontSize() { Val = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.FontSize.Val };

                        }

                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.Color != null)
                        {

                            if (run1.RunProperties == null)
                            {
                                run1.RunProperties = new RunProperties();
                            }
                            run1.RunProperties.Color = new Color() { Val = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.Color.Val };

                        }

                    }
                }
                // Bold is set whenever the TableHeader style exists, even if none of its parts
                // supplied run properties, which is why RunProperties may need creating here.
                if (run1.RunProperties == null)
                {
                    run1.RunProperties = new RunProperties();
                }
                Bold bold4 = new Bold();
                run1.RunProperties.Bold = bold4;
            }

            // Properties go in before the run so that the paragraph properties stay the first
            // child of the paragraph, as the Word schema requires.
            paragraph1.Append(new OpenXmlElement[] { paragraphProperties1 });
            paragraph1.Append(new OpenXmlElement[] { run1 });

            return paragraph1;

        }
        /// <summary>
        /// Variant of getTextObsHeader in which p_Leftalign chooses left (true) or centered (false)
        /// alignment. It writes no default spacing, so without a styled spacing the paragraph keeps
        /// the document's normal spacing, and it sets no bold on the run.
        /// </summary>
        public static Paragraph getTextObsHeaderSpecial(string pText, bool p_bold, bool p_Leftalign)
        {

            Paragraph paragraph1 = new Paragraph();
            Run run1 = new Run();
            RunProperties runProperties1 = new RunProperties();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification();
            string DefaultFont = string.Empty;


            // True gives left alignment; false gives centered alignment, the same as
            // getTextObsHeader.
            if (p_Leftalign)
            {
                justification1 = new Justification()
                {
                    Val = JustificationValues.Left
                };



            }
            else
            {
                justification1 = new Justification()
                {
                    Val = JustificationValues.Center
                };
            }

            paragraphProperties1.Append(new OpenXmlElement[]
	        {
		       justification1
	        });




            Text text17 = new Text(pText);
            run1.Append(new OpenXmlElement[] { text17 });

            // When the style is missing, the run keeps no properties and the paragraph has only
            // its justification.
            if (WELMERIA.MSWord.StyleDataSource.TableHeader != null)
            {
                if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties != null)
                {
                    // This is the same copy as in getTextObsHeader: fonts go to both the paragraph
                    // mark and the run, with fresh RunProperties since this is the first branch to
                    // touch the run.
                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                    {
                        RunFonts runFonts8 = new RunFonts()
                        {
                            Ascii = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii
                            ,
                            HighAnsi = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi
                        };
                        ParagraphMarkRunProperties paragraphMarkRunProperties1;
                        paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();

                        paragraphMarkRunProperties1.Append(new OpenXmlElement[] { runFonts8 });
                        paragraphProperties1.Append(new OpenXmlElement[] { paragraphMarkRunProperties1 });

                        run1.RunProperties = new RunProperties();
                        run1.RunProperties.RunFonts = new RunFonts();
                        run1.RunProperties.RunFonts.Ascii = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                        run1.RunProperties.RunFonts.HighAnsi = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;

                    }

                    // As in the other method, paragraph-level shading and spacing are only reached
                    // when the style also has run properties.
                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties != null)
                    {





                        // The paragraph fill from the style is again put on the run, so only the
                        // text background is colored.
                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                        {
                            if (run1.RunProperties == null)
                            {
                                run1.RunProperties = new RunProperties();
                            }
                            if (run1.RunProperties.Shading == null)
                            {
                                run1.RunProperties.Shading = new Shading()
                                {
                                    Val = ShadingPatternValues.Clear,
                                    Color = "auto",
                                    Fill = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                };
                            }

                        }
                        SpacingBetweenLines spacingBetweenLines1;
                        // Spacing is only added when the style defines it; there is no earlier
                        // spacing element to replace, so otherwise the paragraph carries no
                        // spacing of its own.
                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                        {
                            if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                            {
                                spacingBetweenLines1 = new SpacingBetweenLines()
                                {
                                    After = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After

                                    ,
                                    Before = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before

                                    ,
                                    Line = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line

                                };
                                paragraphProperties1.SpacingBetweenLines = spacingBetweenLines1;
                            }
                        }
                    }
                    // Size and color come from the style's run properties and are assigned onto
                    // the run, creating its properties first if no earlier branch did.
                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties != null)
                    {

                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.FontSize != null)
                        {

                            if (run1.RunProperties == null)
                            {
                                run1.RunProperties = new RunProperties();
                            }
                            run1.RunProperties.FontSize = new FontSize() { Val = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.FontSize.Val };

                        }

                        if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.Color != null)
                        {

                            if (run1.RunProperties == null)
                            {
                                run1.RunProperties = new RunProperties();
                            }
                            run1.RunProperties.Color = new Color() { Val = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleRunProperties.Color.Val };

                        }

                    }
                }
            }


            // Paragraph properties are appended before the run so they remain the paragraph's
            // first child.
            paragraph1.Append(new OpenXmlElement[] { paragraphProperties1 });
            paragraph1.Append(new OpenXmlElement[] { run1 });

            return paragraph1;

        }






    }
}
