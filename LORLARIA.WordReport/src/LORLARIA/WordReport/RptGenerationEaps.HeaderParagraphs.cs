/*
 * Builds the styled Open XML paragraphs used as report headings, and copies image files into
 * package parts. Each paragraph builder makes a paragraph whose properties carry a style id looked
 * up from StyleSource, and then adds one run holding the given text. Some builders also add
 * borders or zero spacing after the paragraph. GetColor and SplitImageName turn a count or a file
 * name into a string. GenerateImagePart measures an image and writes its bytes into a part. The
 * methods keep no shared state, so they can be called in any order.
 */
#region NameSpaces

using System;
using System.Linq;
using LORLARIA.TranslationLayer;
using System.Data;
using OpenXmlPowerTools;
using System.IO;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using DocumentFormat.OpenXml;
using WELMERIA.MSWord;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

#endregion

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        /// <summary>
        /// To Get Color Based on Number Resources
        /// </summary>
        /// <param name="icnt"></param>
        /// <returns></returns>
        private static string GetColor(Int64 icnt)
        {
            // Default colour returned for any count outside 1 to 9, including zero and negative
            // values.
            string Colorhex = "#5f497a";
            if (icnt == 1)
            {
                Colorhex = "#ff0000";
            }
            else if (icnt == 2)
            {
                Colorhex = "#ff9900";
            }
            else if (icnt == 3)
            {
                Colorhex = "#943634";
            }
            else if (icnt == 4)
            {
                Colorhex = "#4f6228";
            }
            else if (icnt == 5)
            {
                Colorhex = "#ff6600";
            }
            else if (icnt == 6)
            {
                Colorhex = "#943634";
            }
            else if (icnt == 7)
            {
                Colorhex = "#00b050";
            }
            else if (icnt == 8)
            {
                Colorhex = "#7030a0";
            }
            else if (icnt == 9)
            {
                Colorhex = "#365f91";
            }

            // Each count from 1 to 9 replaces the default with its own hex string, and any other
            // count keeps the default. For example, 7 returns "#00b050" and 12 returns "#5f497a".
            return Colorhex;
        }
        /// <summary>
        /// Split the image Name Based on Extension
        /// </summary>
        /// <param name="ImageName"></param>
        /// <returns></returns>
        private string SplitImageName(string ImageName)
        {
            // Keeps only the text after the last underscore. If there is no underscore,
            // LastIndexOf returns -1, so the index becomes 0 and the whole name is kept.
            ImageName = ImageName.Substring(ImageName.LastIndexOf('_') + 1);
            string[] arrStr = new string[2];
            arrStr = ImageName.Split('.');
            // Returns the part before the first dot. For example, "chart_area_12.png" becomes
            // "12.png" and then "12", and a name with no dot comes back unchanged.
            return arrStr[0];
        }
        /// <summary>
        /// Generate the Image
        /// </summary>
        /// <param name="part"></param>
        /// <param name="imageFilePath"></param>
        /// <param name="imageWidthEMU"></param>
        /// <param name="imageHeightEMU"></param>
        private void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref long imageWidthEMU, ref long imageHeightEMU)
        {
            byte[] buffer;
            using (FileStream fileStream = System.IO.File.OpenRead(imageFilePath))
            {
                // The whole file is read into memory first, because the same bytes are written to
                // the part after the size has been measured.
                buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, buffer.Length);
                // The position is rewound after the read so that Bitmap decodes the image from its
                // first byte, not from the end of the stream.
                fileStream.Position = 0;
                using (System.Drawing.Bitmap bitMap = new System.Drawing.Bitmap(fileStream))
                {
                    // Width in EMUs is pixels divided by dots per inch, times 914400 EMUs per
                    // inch. For example, 960 px at 96 dpi gives 10 inches, which is 9,144,000
                    // EMUs. The division happens in floating point because the resolution is a
                    // float, and the result is truncated by the cast.
                    imageWidthEMU = (long)((bitMap.Width / bitMap.HorizontalResolution) * 914400);
                    imageHeightEMU = (long)((bitMap.Height / bitMap.VerticalResolution) * 914400);
                }
            }

            // The part stream receives the original file bytes unchanged. The ref parameters give
            // the caller the image extent, which a drawing that refers to the part needs.
            using (BinaryWriter writer = new BinaryWriter(part.GetStream()))
            {
                writer.Write(buffer);
                writer.Flush();
            }
        }
        /// <summary>
        /// Formatting the Text for Zonal Header
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        private Paragraph getZonaText(string pText)
        {
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            Run r = new Run();
            // The text starts with the character whose code is 186, then two spaces and two tabs,
            // then the given text. The paragraph uses the Heading3 style.
            Text t = new Text(System.Convert.ToChar(186).ToString() + "  \t\t" + pText);
            string valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            r.Append(t);
            p.Append(r);
            return p;
        }
        /// <summary>
        /// Formatting the Text of Document
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        public static Paragraph getText(string pText)
        {
            // Builds a paragraph with the Heading3 style and one run holding the given text, with
            // no borders or spacing changes.
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            Run r = new Run();
            Text t = new Text(pText);
            string valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            r.Append(t);
            p.Append(r);
            return p;
        }
        /// <summary>
        /// To Format the Text for Header (Site Type, Site Id, Site Name etc..)
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        private Paragraph GetHeaderText(string pText)
        {
            // Same shape as getText, but uses the Heading4 style.
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            Run r = new Run();
            Text t = new Text(pText);
            string valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading4);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            r.Append(t);
            p.Append(r);
            return p;
        }
        /// <summary>
        /// To Format service/element name
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        private Paragraph GetElementHeaderText(string pText)
        {
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            Run r = new Run();
            Text t = new Text(pText);
            // Uses the Heading2 style, one level above the other header builders in this class.
            string valStyleid = string.Empty;
            valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading2);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            r.Append(t);
            p.Append(r);
            return p;
        }
        /// <summary>
        /// To Format the ServiceNameHeader
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        public static Paragraph getTextSerViceNameHeader(string pText)
        {
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            ParagraphBorders pBorders = new ParagraphBorders();

            // Open XML gives border size in eighths of a point, so 6 is a 0.75 pt rule, drawn 1 pt
            // below the text in the automatic colour.
            BottomBorder b = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = (UInt32)6, Space = (UInt32)1 };
            pBorders.Append(b);
            pPr.Append(pBorders);

            // Zero spacing after the paragraph keeps the next block directly under the bottom
            // rule.
            SpacingBetweenLines pspace2 = new SpacingBetweenLines() { After = "0" };
            pPr.Append(pspace2);

            Run r = new Run();
            Text t = new Text(pText);
            string valStyleid = string.Empty;
            valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            r.Append(t);
            p.Append(r);
            return p;
        }
        /// <summary>
        /// To Format the Level Header
        /// </summary>
        /// <param name="pText"></param>
        /// <param name="bottomBorders"></param>
        /// <param name="TopBorders"></param>
        /// <returns></returns>
        public static Paragraph getTextLevelHeader(string pText, bool bottomBorders, bool TopBorders)
        {
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            // Both requested edges go into one ParagraphBorders element.
            if (TopBorders)
            {
                ParagraphBorders pBorders = new ParagraphBorders();
                // A top edge of 1.5 pt (size 12), 6 pt from the text, in the colour from
                // StyleDataSource.
                TopBorder t = new TopBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = (UInt32)12, Space = (UInt32)6 };
                pBorders.Append(t);
                pPr.Append(pBorders);
            }
            if (bottomBorders)
            {
                // When a top border was already added, the bottom edge joins that same borders
                // element. Otherwise a new borders element is appended here.
                ParagraphBorders pBorders = pPr.GetFirstChild<ParagraphBorders>() ?? pPr.AppendChild(new ParagraphBorders());
                BottomBorder b = new BottomBorder();
                // The bottom edge depends on whether there is a top edge. Bottom only gives a
                // thick 0.75 pt rule, 1 pt from the text. Top and bottom together give matching
                // single 1.5 pt rules, each 6 pt from the text.
                if (!TopBorders)
                {
                    b = new BottomBorder() { Val = BorderValues.Thick, Color = StyleDataSource.BorderColor, Size = (UInt32)6, Space = (UInt32)1 };
                }
                else
                {
                    b = new BottomBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = (UInt32)12, Space = (UInt32)6 };
                }
                pBorders.Append(b);
            }
            // Spacing and the style id are appended after any borders whichever flags are set, so
            // with both flags false the properties hold only these two elements.
            SpacingBetweenLines pspace2 = new SpacingBetweenLines() { After = "0" };
            pPr.Append(pspace2);

            Text t1 = new Text(pText);
            string valStyleid = string.Empty;
            valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            Run r1 = new Run();
            r1.Append(t1);
            p.Append(r1);
            return p;

        }
        /// <summary>
        /// To Format the Element Name
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        public static Paragraph getTextElementNameHeader(string pText)
        {
            Paragraph p = new Paragraph();
            ParagraphProperties pPr = new ParagraphProperties();
            // No borders here, only zero spacing after, so this heading sits tight against
            // whatever follows it.
            SpacingBetweenLines pspace2 = new SpacingBetweenLines() { After = "0" };
            pPr.Append(pspace2);

            Text t = new Text(pText);
            string valStyleid = string.Empty;
            // Uses the same Heading3 style as the service and level headers, so only borders and
            // spacing set these headings apart.
            valStyleid = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId pstyleid = new ParagraphStyleId() { Val = valStyleid };
            pPr.Append(pstyleid);
            p.Append(pPr);
            Run r1 = new Run();
            r1.Append(t);
            p.Append(r1);
            return p;
        }
    }
}
