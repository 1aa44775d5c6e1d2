/*
 * Builds the small WordprocessingML pieces a report needs: heading and label paragraphs, a colour
 * code chosen by a count, a short token cut from an image file name, and the byte copy of an image
 * file into an OpenXML part. Every paragraph builder works the same way: it creates a Paragraph,
 * fills its ParagraphProperties (style id, borders, spacing, alignment), and adds one Run holding
 * one Text. The paragraph is returned detached, so the caller decides where it goes in the
 * document body. The members share no state. Style ids come from StyleSource.GetStyleId or
 * StyleDataSource, so the target document must define those styles for the formatting to show.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using WELMERIA.MSWord;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Picks a colour string from a count: each value from 1 to 9 has its own branch, and
        /// counts 3 and 6 give the same string.
        /// </summary>
        static string GetColor(long icnt)
        {
           
            // This default is returned for any count outside 1 to 9, including 0, negatives and 10
            // or more; for example, GetColor(12) returns this value.
            string colorHex = "#5f497a";
            if (icnt == 1)
            {
                colorHex = "#ff0000";
            }
            else if (icnt == 2)
            {
                colorHex = "#ff9900";
            }
            else if (icnt == 3)
            {
                colorHex = "#943634";
            }
            else if (icnt == 4)
            {
                colorHex = "#4f6228";
            }
            else if (icnt == 5)
            {
                colorHex = "#ff6600";
            }
            else if (icnt == 6)
            {
                colorHex = "#943634";
            }
            else if (icnt == 7)
            {
                colorHex = "#00b050";
            }
            else if (icnt == 8)
            {
                colorHex = "#7030a0";
            }
            else if (icnt == 9)
            {
                colorHex = "#365f91";
            }
            if (icnt > 9)
            {
                icnt = 1;

            }
            return colorHex;

        }


        string SplitImageName(string ImageName)
        {
           // Keeps the text after the last underscore, up to the first dot. For example,
           // "chart_item_42.png" gives "42". With no underscore, LastIndexOf gives -1, so the cut
           // starts at 0 and "chart.png" gives "chart".
           return ImageName.Substring(ImageName.LastIndexOf('_') + 1).Split('.')[0];
        }

        #region GenerateImagePart
        /// <summary>
        /// Copies an image file's bytes into the given part and returns the image size in EMUs
        /// through the ref parameters, since drawing extents in OpenXML are measured in that unit.
        /// The part must already exist.
        /// </summary>
        void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref long imageWidthEMU, ref long imageHeightEMU)
        {
            byte[] partBytes;
            using (FileStream fileStream = File.OpenRead(imageFilePath))
            {
                partBytes = new byte[fileStream.Length];
                // The whole file is buffered first so the bytes can be written to the part after
                // the file stream is closed.
                fileStream.Read(partBytes, 0, partBytes.Length);

                // The read above left the position at the end of the stream, and Bitmap decodes
                // from the current position, so the stream is rewound first.
                fileStream.Position = 0;
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(fileStream);
                // Pixels divided by DPI give inches, and one inch is 914400 EMUs. For example, 960
                // px at 96 DPI is 10 inches, or 9,144,000 EMUs. The division is floating point
                // because the resolution is a float.
                imageWidthEMU = (long)((image.Width / image.HorizontalResolution) * 914400);
                imageHeightEMU = (long)((image.Height / image.VerticalResolution) * 914400);
            }

            // Writes the buffered bytes as the part's content, in the same form as the file.
            using (BinaryWriter writer = new BinaryWriter(part.GetStream()))
            {
                writer.Write(partBytes);
                writer.Flush();
            }
        }
        #endregion

        #region getText
        /// <summary>
        /// Builds a Heading3 paragraph whose text starts with the character of code 186, two spaces
        /// and two tabs, followed by the given text.
        /// </summary>
        DocumentFormat.OpenXml.Wordprocessing.Paragraph getZonaText(string pText)
        {
            Paragraph paragraph = new Paragraph();

            ParagraphProperties paragraphProperties = new ParagraphProperties();
            Run run = new Run();
            Text text = new Text(Convert.ToChar(186).ToString() + "  \t\t" + pText);

            // The style id is looked up at call time, so the paragraph takes whatever id
            // StyleSource maps Heading3 to.
            string paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);

            paragraph.Append(paragraphProperties);

            // Append the text to the Paragraph.
            run.Append(text);


            paragraph.Append(run);

            return paragraph;
        }

        /// <summary>
        /// Builds the same Heading3 paragraph as getZonaText but without the prefix. It is static,
        /// so it can be called without an instance.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getText(string pText)
        {
            Paragraph paragraph = new Paragraph();

            ParagraphProperties paragraphProperties = new ParagraphProperties();

            Run run = new Run();
            Text text = new Text(pText);

            string paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);
            run.Append(text);
            paragraph.Append(run);
            return paragraph;
        }

        /// <summary>
        /// Builds a single-run paragraph in the Heading4 style, one level below the getText
        /// paragraphs.
        /// </summary>
        DocumentFormat.OpenXml.Wordprocessing.Paragraph GetHeaderText(string pText)
        {
            Paragraph paragraph = new Paragraph();



            ParagraphProperties paragraphProperties = new ParagraphProperties();
            Run run = new Run();
            Text text = new Text(pText);

            string paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading4);
            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

            // Append the text to the Paragraph.
            run.Append(text);

            paragraph.Append(run);

            return paragraph;
        }



        /// <summary>
        /// Builds a single-run paragraph in the Heading2 style, the highest heading level used in
        /// this class.
        /// </summary>
        DocumentFormat.OpenXml.Wordprocessing.Paragraph GetElementHeaderText(string pText)
        {
            Paragraph paragraph = new Paragraph();


            ParagraphProperties paragraphProperties = new ParagraphProperties();
            Run run = new Run();
            Text text = new Text(pText);

            string paragraphStyleId = string.Empty;
            paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading2);
            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

            // Append the text to the Paragraph.
            run.Append(text);

            paragraph.Append(run);

            return paragraph;
        }

        /// <summary>
        /// Builds a Heading3 paragraph with a rule under it and no space after it.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextSerViceNameHeader(string pText)
        {
            Paragraph paragraph = new Paragraph();


            ParagraphProperties paragraphProperties = new ParagraphProperties();

            ParagraphBorders borders = new ParagraphBorders();

            // Border size is in eighths of a point, so 6 is a 3/4 pt line, drawn 1 pt below the
            // text in the automatic colour.
            BottomBorder bottomText = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = (UInt32Value)6U, Space = (UInt32Value)1U };
            borders.Append(bottomText);
            paragraphProperties.Append(borders);

            // After is in twentieths of a point, and "0" removes the gap after the paragraph, so
            // the next paragraph sits directly under the rule.
            SpacingBetweenLines SpacingBetweenLines = new SpacingBetweenLines() { After = "0" };
            paragraphProperties.Append(SpacingBetweenLines);

            Run run = new Run();

            Text text = new Text(pText);

            string paragraphStyleId = string.Empty;

            paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);

            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

            // Append the text to the Paragraph.
            run.Append(text);

            paragraph.Append(run);




            return paragraph;
        }

        /// <summary>
        /// Builds a Heading3 paragraph with borders chosen by the two flags. Top only gives a
        /// single 12-unit line with 6 pt space. Top and bottom put both lines in one
        /// ParagraphBorders element, each single, 12 units, 6 pt space. Bottom only gives a thick
        /// 6-unit line with 1 pt space. Neither flag gives no borders.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextLevelHeader(string pText, bool bottomBorders, bool TopBorders)
        {
            Paragraph paragraph = new Paragraph();
          

            ParagraphProperties paragraphProperties = new ParagraphProperties();
            Bold bold1 = new Bold();
            

            if (TopBorders)
            {
                ParagraphBorders topborders = new ParagraphBorders();
                TopBorder topText = new TopBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = (UInt32Value)12U, Space = (UInt32Value)6U };

                topborders.Append(topText);
                paragraphProperties.Append(topborders);
            }
            

            if (bottomBorders)
            {
                // When a top border was added, its ParagraphBorders element is reused, so both
                // lines sit in one element; otherwise a new element is created.
                ParagraphBorders bottomborders = paragraphProperties.GetFirstChild<ParagraphBorders>() ?? new ParagraphBorders();
                BottomBorder bottomText = new BottomBorder();

                // The bottom line's look depends on whether a top line exists, so a paragraph with
                // both lines gets matching lines.
                if (!TopBorders)
                {
                    bottomText = new BottomBorder() { Val = BorderValues.Thick, Color = StyleDataSource.BorderColor, Size = (UInt32Value)6U, Space = (UInt32Value)1U };
                    bottomborders.Append(bottomText);
                }
                else
                {
                    bottomText = new BottomBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = (UInt32Value)12U, Space = (UInt32Value)6U };
                    bottomborders.Append(bottomText);
                }
                // A null Parent means the element was created just above; a reused element is
                // already attached, and appending it again would try to attach it a second time.
                if (bottomborders.Parent == null)
                {
                    paragraphProperties.Append(bottomborders);
                }
            }            
           



            // Zero after-spacing keeps the bordered heading close to whatever follows.
            SpacingBetweenLines SpacingBetweenLines = new SpacingBetweenLines() { After = "0" };
            paragraphProperties.Append(SpacingBetweenLines);

            Text text = new Text(pText);

            string paragraphStyleId = string.Empty;

            paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);

            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

          

            Run runfinal = new Run();

            runfinal.Append(text);


            paragraph.Append(runfinal);

            return paragraph;
        }

        /// <summary>
        /// Builds a Heading3 paragraph with zero after-spacing and no borders.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextElementNameHeader(string pText)
        {
            Paragraph paragraph = new Paragraph();

            

            ParagraphProperties paragraphProperties = new ParagraphProperties();

          
            SpacingBetweenLines SpacingBetweenLines = new SpacingBetweenLines() { After = "0" };
            paragraphProperties.Append(SpacingBetweenLines);

            Text text = new Text(pText);
            

            string paragraphStyleId = string.Empty;

            paragraphStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

            

            Run run = new Run();

            run.Append(text);

            paragraph.Append(run);

            return paragraph;
        }

        /// <summary>
        /// Builds a paragraph with no style id, so it takes the document's default paragraph
        /// formatting; it is centred only when p_centerAlign is true.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextParaMeterHeader(string pText, bool p_centerAlign, bool IsTableHeader)
        {
            Paragraph paragraph = new Paragraph();
            ParagraphProperties paragraphProperties = new ParagraphProperties();
            if (p_centerAlign)
            {
                paragraphProperties.Append(new Justification()
                {
                    Val = JustificationValues.Center
                });
            }
            SpacingBetweenLines SpacingBetweenLines = new SpacingBetweenLines();
            SpacingBetweenLines.After = "0";
            paragraphProperties.Append(SpacingBetweenLines);
            Text text = new Text(pText);

            paragraph.Append(paragraphProperties);


            Run run = new Run();
            run.Append(text);

            paragraph.Append(run);
            return paragraph;
        }



        /// <summary>
        /// Same as the other overload, but applies the style id that StyleSource gives for sType.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextParaMeterHeader(string pText,bool p_centerAlign, WELMERIA.MSWord.StyleSource.StyleType sType)
        {
            Paragraph paragraph = new Paragraph();
            string paragraphStyleId = string.Empty;
            ParagraphProperties paragraphProperties = new ParagraphProperties();
            if (p_centerAlign)
            {
                paragraphProperties.Append(new Justification()
                {
                    Val = JustificationValues.Center
                });
            }
            SpacingBetweenLines SpacingBetweenLines = new SpacingBetweenLines();
            SpacingBetweenLines.After = "0";
            paragraphProperties.Append(SpacingBetweenLines);
            Text text = new Text(pText);

            paragraphStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(sType);

            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

           

            Run run = new Run();
            run.Append(text);

            paragraph.Append(run);
            return paragraph;
        }

        /// <summary>
        /// Builds a paragraph in the Normal style with zero after-spacing.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextLevel(string pText)
        {
            Paragraph paragraph = new Paragraph();

           

            ParagraphProperties paragraphProperties = new ParagraphProperties();

            


            SpacingBetweenLines SpacingBetweenLines = new SpacingBetweenLines() { After = "0" };
            paragraphProperties.Append(SpacingBetweenLines);

            Run run = new Run();

            Text text = new Text(pText);

            


            // The style id comes from StyleDataSource's Normal style, not from StyleSource, and is
            // cast to string to fill ParagraphStyleId.Val.
            string paragraphStyleId = (string)StyleDataSource.Normal.StyleId;


            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = paragraphStyleId };

            paragraphProperties.Append(paragraphStyle);
            paragraph.Append(paragraphProperties);

            // Append the text to the Paragraph.
            run.Append(text);

            paragraph.Append(run);

            return paragraph;
        }        
    }
}
        #endregion
