/*
 * Builds detached Open XML Wordprocessing paragraphs for report headings and text, plus helpers
 * that pick a colour by counter, trim an image file name and write an image into a package part.
 * Each paragraph builder follows the same path: create a Paragraph, fill its ParagraphProperties
 * with borders, spacing, alignment or a style id, then append a single Run holding one Text and
 * return the paragraph for the caller to insert. Style ids come from StyleSource.GetStyleId or
 * StyleDataSource, so the heading level of each paragraph depends on that lookup. No fields are
 * shared; GenerateImagePart hands the image size back through its ref arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using DocumentFormat.OpenXml.Packaging;
using Drawing = DocumentFormat.OpenXml.Drawing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;

using WELMERIA.MSWord;
using System.Drawing;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// Maps counts 1 to 9 to fixed hex colour strings, with 3 and 6 giving the same value; 0,
        /// negative counts and counts above 9 all fall through to the initial default.
        /// </summary>
        private static String GetColor(long icnt)
        {
            String strColor = "#5f497a";
            if (icnt == 1)
                strColor = "#ff0000";
            else if (icnt == 2)
                strColor = "#ff9900";
            else if (icnt == 3)
                strColor = "#943634";
            else if (icnt == 4)
                strColor = "#4f6228";
            else if (icnt == 5)
                strColor = "#ff6600";
            else if (icnt == 6)
                strColor = "#943634";
            else if (icnt == 7)
                strColor = "#00b050";
            else if (icnt == 8)
                strColor = "#7030a0";
            else if (icnt == 9)
                strColor = "#365f91";

            if (icnt > 9)
                icnt = 1;
            return strColor;
        }

        /// <summary>
        /// Keeps the text after the last underscore and before the first dot that follows it, e.g.
        /// "logo_header.png" gives "header" and "a_b.c.png" gives "b"; with no underscore
        /// LastIndexOf returns -1, so Substring(0) starts from the whole name.
        /// </summary>
        private String SplitImageName(String ImageName)
        {
            int strIndex = ImageName.LastIndexOf('_');
            ImageName = ImageName.Substring(strIndex + 1).Split('.')[0];
            return ImageName;
        }

        /// <summary>
        /// Copies the image file into the given part and returns its physical size in EMU through
        /// the two ref arguments, which the caller can use for the drawing extent.
        /// </summary>
        private void GenerateImagePart(
            OpenXmlPart part, string imageFilePath,
            ref long imageWidthEMU, ref long imageHeightEMU)
        {
            byte[] bytes;
            Bitmap bmp;
            // The whole file is buffered so the same bytes serve both to measure the bitmap and to
            // write the part.
            using (FileStream fileStream = File.OpenRead(imageFilePath))
            {
                bytes = new Byte[fileStream.Length];
                fileStream.Read(bytes, 0, bytes.Length);
                bmp = new Bitmap(new MemoryStream(bytes));
            }

            // Size of the image in EMU
            imageWidthEMU = (long)((bmp.Width / bmp.HorizontalResolution) * 914400f);
            // 914400 EMU make one inch, so pixels divided by DPI times 914400 gives EMU; a 960 px
            // wide image at 96 DPI is 10 inches, or 9,144,000 EMU.
            imageHeightEMU = (long)((bmp.Height / bmp.VerticalResolution) * 914400f);

            // The raw file bytes are written unchanged, so the part keeps the original image
            // format.
            using (BinaryWriter writer = new BinaryWriter(part.GetStream()))
            {
                writer.Write(bytes);
                writer.Flush();
            }
        }

        /// <summary>
        /// Heading3 paragraph whose text starts with the character of code 0x00BA, two spaces and
        /// two tabs before the given text, so entries line up on tab stops.
        /// </summary>
        Paragraph getZonaText(String pText)
        {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            Run run1 = new Run();
            Text text1 = new Text(Convert.ToChar(0x00BA) + "  \t\t" + pText);

            String strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;

        }

        /// <summary>
        /// Same Heading3 paragraph as getZonaText without the prefix; static, so it can be called
        /// without an instance.
        /// </summary>
        public static Paragraph getText(String pText)
        {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            Run run1 = new Run();
            Text text1 = new Text(pText);

            String strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Plain paragraph styled with the Heading4 style id, one level below the getText
        /// paragraphs.
        /// </summary>
        private Paragraph GetHeaderText(String pText)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            Run run1 = new Run();
            Text text1 = new Text(pText);

            String strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading4);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Plain paragraph styled with the Heading2 style id, the highest level among these
        /// builders.
        /// </summary>
        private Paragraph GetElementHeaderText(String pText)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            Run run1 = new Run();
            Text text1 = new Text(pText);

            String strStyleId = string.Empty;
            strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading2);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Heading3 paragraph with a rule under it and no spacing after, so the text and its line
        /// sit tight above the next block.
        /// </summary>
        public static Paragraph getTextSerViceNameHeader(String pText)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            ParagraphBorders p = new ParagraphBorders();
            BottomBorder b = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = 6U, Space = 1U };
            p.Append(b);
            paragraphProperties1.Append(p);

            SpacingBetweenLines spacing = new SpacingBetweenLines() { After = "0" };
            paragraphProperties1.Append(spacing);

            Run run1 = new Run();
            Text text1 = new Text(pText);

            string strStyleId = string.Empty;
            strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            run1.Append(text1);
            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Heading3 paragraph with optional top and bottom rules in StyleDataSource.BorderColor;
        /// with both flags false it only sets zero spacing after and the style.
        /// </summary>
        public static Paragraph getTextLevelHeader(String pText, bool bottomBorders, bool TopBorders)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();


            Bold bold = new Bold();

            if (TopBorders)
            {
                ParagraphBorders p = new ParagraphBorders();
                TopBorder b = new TopBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = 12U, Space = 6U };
                p.Append(b);
                paragraphProperties1.Append(p);
            }
            if (bottomBorders)
            {
                // Reuses the ParagraphBorders made for the top rule, if any, so both rules live in
                // one borders element instead of two.
                ParagraphBorders p = paragraphProperties1.GetFirstChild<ParagraphBorders>() ?? paragraphProperties1.AppendChild(new ParagraphBorders());
                BottomBorder b = new BottomBorder();
                // A bottom rule on its own is thick, 6 eighths of a point, 1 pt away; with a top
                // rule it matches that rule at 12 eighths (1.5 pt), 6 pt away, framing the text
                // evenly.
                if (!TopBorders)
                    b = new BottomBorder() { Val = BorderValues.Thick, Color = StyleDataSource.BorderColor, Size = 6U, Space = 1U };
                else
                    b = new BottomBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = 12U, Space = 6U };
                p.Append(b);
            }

            // Spacing After is in twentieths of a point; "0" removes the gap after the paragraph.
            SpacingBetweenLines spacing = new SpacingBetweenLines() { After = "0" };
            paragraphProperties1.Append(spacing);

            Text text1 = new Text(pText);

            string strStyleId = string.Empty;
            strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };
            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            Run run1 = new Run();
            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Heading3 paragraph with no spacing after and no borders.
        /// </summary>
        public static Paragraph getTextElementNameHeader(String pText)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();


            SpacingBetweenLines spacing = new SpacingBetweenLines() { After = "0" };
            paragraphProperties1.Append(spacing);

            Text text1 = new Text(pText);

            string strStyleId = string.Empty;
            strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            Run run1 = new Run();
            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Unstyled paragraph, so it takes the document's default paragraph formatting; centred
        /// only when p_centerAlign is true, and no spacing after.
        /// </summary>
        public static Paragraph getTextParaMeterHeader(String pText, bool p_centerAlign = false, bool IsTableHeader = false)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();


            if (p_centerAlign)
            {
                paragraphProperties1.Append(new Justification() { Val = JustificationValues.Center });
            }

            SpacingBetweenLines spacing = new SpacingBetweenLines() { After = "0" };
            paragraphProperties1.Append(spacing);

            Text text1 = new Text(pText);

            paragraph1.Append(paragraphProperties1);

            Run run1 = new Run();
            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Same as the overload above but styled with the id that GetStyleId returns for sType,
        /// letting callers pick any style type.
        /// </summary>
        public static Paragraph getTextParaMeterHeader(String pText, bool p_centerAlign, StyleSource.StyleType sType)
        {
            Paragraph paragraph1 = new Paragraph();
            String strStyleId = string.Empty;
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();


            if (p_centerAlign)
            {
                paragraphProperties1.Append(new Justification() { Val = JustificationValues.Center });
            }

            SpacingBetweenLines spacing = new SpacingBetweenLines() { After = "0" };
            paragraphProperties1.Append(spacing);

            Text text1 = new Text(pText);

            strStyleId = WELMERIA.MSWord.StyleSource.GetStyleId(sType);
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            Run run1 = new Run();
            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }

        /// <summary>
        /// Paragraph styled with the Normal style id from StyleDataSource rather than a heading,
        /// with no spacing after.
        /// </summary>
        public static Paragraph getTextLevel(String pText)
        {
            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties();

            SpacingBetweenLines spacing = new SpacingBetweenLines() { After = "0" };
            paragraphProperties1.Append(spacing);

            Text text1 = new Text(pText);

            // The cast turns the StyleId value into the plain string that ParagraphStyleId.Val
            // takes.
            String strStyleId = (string)WELMERIA.MSWord.StyleDataSource.Normal.StyleId;

            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = strStyleId };

            paragraphProperties1.Append(paragraphStyleId2);

            paragraph1.Append(paragraphProperties1);

            Run run1 = new Run();
            run1.Append(text1);

            paragraph1.Append(run1);
            return paragraph1;
        }
    }
}
