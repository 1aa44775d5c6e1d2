/*
 * Builds one-paragraph header text for observation tables in a Word document with the Open XML
 * SDK. Font, size, colour, shading and spacing come from the shared TableHeader style when one is
 * present. Each method puts the text in a single run and gathers the paragraph formatting in one
 * ParagraphProperties. getTextObsHeader always centres the text, starts with zero space after, and
 * makes the run bold whenever a header style exists. getTextObsHeaderSpecial lets the caller
 * choose left or centred alignment, reads shading and spacing only when the style also has run
 * properties, and adds no bold.
 */
using System;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using System.Data;
using System.Drawing;
using OpenXmlPowerTools;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using Path = System.IO.Path;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using HorizontalAlignmentValues = DocumentFormat.OpenXml.Wordprocessing.HorizontalAlignmentValues;
using Rectangle = System.Drawing.Rectangle;
using DataTable = System.Data.DataTable;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;
using LORLARIA.TranslationLayer;
using WELMERIA.Utilities;
using WELMERIA.MSWord;
using System.IO;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

namespace LORLARIA.WordReport
{
	public partial class RptGenerationElevator : AutoTableGeneration
    {
		/// <summary>
		/// Returns a new paragraph, not attached to any document, whose one run holds pText. With
		/// no TableHeader style the result has only centred justification, After="0" spacing and a
		/// plain run. With a style, the steps below add fonts, shading, spacing, size, colour and
		/// bold, each only when the matching part of the style is non-null.
		/// </summary>
		public static Paragraph getTextObsHeader(String pText)
        {
            Paragraph para = new Paragraph();
            Bold bold;
            Run run = new Run();
            RunFonts paraMarkFont;
            ParagraphMarkRunProperties paraMarkRunProperties;
            ParagraphProperties paraProperty = new ParagraphProperties();
            // This zero-after spacing is appended to the paragraph properties first. When the
            // header style has its own spacing, that spacing replaces this one later.
            SpacingBetweenLines local_SpacingBetweenLines = new SpacingBetweenLines() { After = Convert.ToString(0) };
            Justification justification = new Justification() { Val = JustificationValues.Center };
            Text text = new Text(pText);

            paraProperty.Append(new OpenXmlElement[]{
                    justification
                   });
            paraProperty.Append(local_SpacingBetweenLines);  
            run.Append(text);
            if (StyleDataSource.TableHeader != null)
            {
                if (StyleDataSource.TableHeader.StyleRunProperties != null && StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                {
                    // Only the Ascii and HighAnsi font slots are copied. The same pair goes into
                    // the paragraph mark's run properties and into the run's own, so the mark and
                    // the text share one font. The mark properties are appended after the
                    // justification and spacing already in paraProperty.
                    paraMarkFont = new RunFonts()
                    {
                        Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii,
                        HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi
                    };
                    paraMarkRunProperties = new ParagraphMarkRunProperties();
                    paraMarkRunProperties.Append(new OpenXmlElement[]{
                        paraMarkFont
                    });
                    paraProperty.Append(new OpenXmlElement[] { paraMarkRunProperties });
                    // This is the first write to the run's formatting, so assigning a fresh
                    // RunProperties discards nothing. Later steps add to this object and only
                    // create one when this branch was skipped.
                    run.RunProperties = new RunProperties();
                    run.RunProperties.RunFonts = new RunFonts();
                    run.RunProperties.RunFonts.Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                    run.RunProperties.RunFonts.HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;
                }

                if (StyleDataSource.TableHeader.StyleParagraphProperties != null)
                {
                    if (StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                    {
                        // Shading is read from the style's paragraph properties but written to the
                        // run, so only the text's background takes the fill. The Clear pattern
                        // with an auto colour shows the Fill as a solid background.
                        if (run.RunProperties == null)
                        {
                            run.RunProperties = new RunProperties();
                        }
                        if (run.RunProperties.Shading == null)
                        {
                            run.RunProperties.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };

                        }
                    }
                    if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                    {
                        if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                        {
                            // Before, After and Line are copied as they are, unset ones included.
                            // Example: a style spacing with After="120" and no Before or Line
                            // gives After 120 with no Before or Line attributes. The property
                            // setter below replaces the zero-after element instead of adding a
                            // second spacing element.
                            local_SpacingBetweenLines = new SpacingBetweenLines()
                            {
                                After = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After,
                                Before = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before,
                                Line = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line
                            };
                            paraProperty.SpacingBetweenLines = local_SpacingBetweenLines;
                        }
                    }
                }      
                if(StyleDataSource.TableHeader.StyleRunProperties != null)
                {
                    
                    if (StyleDataSource.TableHeader.StyleRunProperties.FontSize != null)
                    {
                        if (run.RunProperties == null)
                        {
                            run.RunProperties = new RunProperties();
                        }
                        // Open XML measures Val in half-points, so a style value of "22" gives
                        // 11-point header text. The size is set even when no fonts were copied
                        // above, and RunProperties is created for it if needed.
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
                        // Only Val is copied, so any theme colour attributes on the style's colour
                        // are not carried over.
                        run.RunProperties.Color = new Color(){
                            Val = StyleDataSource.TableHeader.StyleRunProperties.Color.Val
                        };
                    }
                }              
                // Bold is added even when the style has no run properties. This makes every header
                // built here bold whenever a header style exists. It is set through the Bold
                // property, so it takes its place ahead of the shading, size and colour above.
                if (run.RunProperties == null)
                {
                    run.RunProperties = new RunProperties();
                }
                bold = new Bold();
                run.RunProperties.Bold = bold;
            }
            // The properties go in before the run, so they become the paragraph's first child,
            // which the Open XML schema requires of pPr.
            para.Append(new OpenXmlElement[] {
                    paraProperty
                });
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Variant where the caller sets alignment: p_Leftalign true gives left justification,
        /// false gives centred. Unlike getTextObsHeader it sets no default spacing, so without
        /// style spacing the paragraph has no spacing element at all, and it adds no Bold to the
        /// run.
        /// </summary>
        public static Paragraph getTextObsHeaderSpecial(String pText, Boolean p_bold = false, Boolean p_Leftalign = false)
        {
            Paragraph para = new Paragraph();
            Run run = new Run();
            RunProperties headerRunProperty = new RunProperties();
            ParagraphProperties paraProperty = new ParagraphProperties();
            RunFonts paraMarkFont;
            ParagraphMarkRunProperties paraMarkRunProperties;
            SpacingBetweenLines local_SpacingBetweenLines;
            String spacing_after = string.Empty;
            Justification justification = new Justification();
            if (p_Leftalign)
            {
                justification = new Justification() { Val = JustificationValues.Left };

            }
            else
            {

                justification = new Justification() { Val = JustificationValues.Center };
               
            }
            paraProperty.Append(new OpenXmlElement[]{
                    justification
                   });
            Text text = new Text(pText);
            run.Append(text);
            // With no TableHeader style the result is just the justified paragraph and a plain run
            // holding pText.
            if (StyleDataSource.TableHeader != null)
            {

                // Every later step sits inside this run-properties check, including the shading
                // and spacing taken from the style's paragraph properties. A header style with
                // paragraph properties but no run properties therefore yields justification only.
                if (StyleDataSource.TableHeader.StyleRunProperties != null)
                {
                    if (StyleDataSource.TableHeader.StyleRunProperties.RunFonts != null)
                    {
                        // Only Ascii and HighAnsi are copied, to both the paragraph mark and the
                        // run, so the mark and the text use the same font.
                        paraMarkFont = new RunFonts()
                        {
                            Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii,
                            HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi
                        };
                        paraMarkRunProperties = new ParagraphMarkRunProperties();
                        paraMarkRunProperties.Append(new OpenXmlElement[]{
                        paraMarkFont
                        });
                        paraProperty.Append(new OpenXmlElement[] { paraMarkRunProperties });
                        // First write to the run's formatting, so a fresh RunProperties loses
                        // nothing. The size and colour steps below reuse it or create one if no
                        // fonts were set.
                        run.RunProperties = new RunProperties();
                        run.RunProperties.RunFonts = new RunFonts();
                        run.RunProperties.RunFonts.Ascii = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.Ascii;
                        run.RunProperties.RunFonts.HighAnsi = StyleDataSource.TableHeader.StyleRunProperties.RunFonts.HighAnsi;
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
                                // As in getTextObsHeader, the style's paragraph shading fill is
                                // applied to the run, so only the text background is filled.
                                run.RunProperties.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };

                            }
                        }
                        if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                        {
                            if (StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines != null)
                            {
                                // Because nothing set spacing earlier, this copied element is the
                                // paragraph's only spacing. For example, a style with After="120"
                                // and no Before or Line gives After 120 and nothing else.
                                local_SpacingBetweenLines = new SpacingBetweenLines()
                                {
                                    After = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.After,
                                    Before = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Before,
                                    Line = StyleDataSource.TableHeader.StyleParagraphProperties.SpacingBetweenLines.Line
                                };
                                paraProperty.SpacingBetweenLines = local_SpacingBetweenLines;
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
                            // Val is in half-points, so "20" gives 10-point text. It is applied
                            // whether or not fonts were copied.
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
                            // Only the colour's Val is copied from the style.
                            run.RunProperties.Color = new Color()
                            {
                                Val = StyleDataSource.TableHeader.StyleRunProperties.Color.Val
                            };
                        }
                    } 
                }
            }

            // Properties are appended ahead of the run so that pPr is the first child of the
            // paragraph.
            para.Append(new OpenXmlElement[] {
                    paraProperty
                });
            para.Append(new OpenXmlElement[] {
                    run
                });
            return para;
        }
    }
}
