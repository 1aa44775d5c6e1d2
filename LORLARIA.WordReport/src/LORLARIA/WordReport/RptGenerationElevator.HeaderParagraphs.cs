/*
 * Builds the Open XML heading paragraphs used in the elevator report, along with small helpers
 * that pick a colour string by index, cut a short name out of an image file name, and copy an
 * image file into a package part. Each paragraph builder returns a new paragraph holding one run
 * of the given text. Its style id comes from StyleSource for the chosen heading level. Some
 * builders also add borders or zero spacing after. The caller must append the returned paragraph
 * to a body itself.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using WELMERIA.Utilities;
using System.Drawing;
using System.Drawing.Drawing2D;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using WELMERIA.MSWord;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {

        #region methods

        /// <summary>
        /// Maps indexes 1 to 9 to fixed colour strings; any other value, including 0, negatives and
        /// values above 9, returns the first default string. Indexes 3 and 6 yield the same string.
        /// </summary>
        private static string GetColor(long icnt)
        {
            string result = "#5f497a";
            if (icnt == 1)
                result = "#ff0000";
            else if (icnt == 2)
                result = "#ff9900";
            else if (icnt == 3)
                result = "#943634";
            else if (icnt == 4)
                result = "#4f6228";
            else if (icnt == 5)
                result = "#ff6600";
            else if (icnt == 6)
                result = "#943634";
            else if (icnt == 7)
                result = "#00b050";
            else if (icnt == 8)
                result = "#7030a0";
            else if (icnt == 9)
                result = "#365f91";

            // icnt is a by-value parameter, so this assignment does not change the result or the
            // caller's value.
            if (icnt > 9)
                icnt = 1;
            return result;

        }
        /// <summary>
        /// Returns the text after the last underscore, cut at the first dot. For example,
        /// "lift_car_photo.v2.png" becomes "plan"-style output "photo". With no underscore,
        /// LastIndexOf gives -1, so the whole name up to its first dot is used. A null name throws.
        /// </summary>
        private string SplitImageName(string ImageName)
        {

            return (ImageName.Substring(ImageName.LastIndexOf('_') + 1).Split('.'))[0];

        }
        /// <summary>
        /// Copies the image file byte for byte into the given part and returns its printed size
        /// through the ref parameters. The part must already exist and have the right content type,
        /// because nothing here sets the format.
        /// </summary>
        private void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref long imageWidthEMU, ref long imageHeightEMU)
        {
            byte[] data;
            System.Drawing.Image img;
            using (System.IO.FileStream fs = System.IO.File.OpenRead(imageFilePath))
            {
                data = new Byte[fs.Length];
                // After the whole file is read into data, the position is rewound so the Bitmap
                // can decode the same stream for its pixel size and DPI.
                fs.Read(data, 0, data.Length);
                fs.Position = 0;
                img = new System.Drawing.Bitmap(fs);
            }

            // EMU size is pixels divided by DPI times 914,400 EMUs per inch. For example, 960 px
            // at 96 dpi is 10 inches, which gives 9,144,000 EMU.
            imageWidthEMU = (long)((img.Width / img.HorizontalResolution) * 914400);
            imageHeightEMU = (long)((img.Height / img.VerticalResolution) * 914400);
            // The raw file bytes are written, not the decoded bitmap, so the part keeps the
            // original file encoding.
            using (System.IO.BinaryWriter datastream = new System.IO.BinaryWriter(part.GetStream()))
            {
                datastream.Write(data);
                datastream.Flush();
            }
        }
        /// <summary>
        /// Builds a Heading3 paragraph whose text is preceded by the character with code 186, two
        /// spaces and two tabs.
        /// </summary>
        private Paragraph getZonaText(string pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paraPro1 = new ParagraphProperties();

            Run run = new Run();
            Text text2 = new Text(Convert.ToChar(186).ToString() + "  \t\t" + pText);
            string pStyleId = "heading3";
            // The style id actually used comes from StyleSource, which replaces the literal set
            // just above.
            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId withParagraphStyleId21 = new ParagraphStyleId() { Val = pStyleId };

            paraPro1.Append(withParagraphStyleId21);

            para.Append(paraPro1);
            run.Append(text2);
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Builds a plain Heading3 paragraph with no prefix, border or spacing change. Being
        /// static, it can be called without an instance.
        /// </summary>
        public static Paragraph getText(string pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paraPro1 = new ParagraphProperties();

            Run run = new Run();
            Text text2 = new Text(pText);
            string pStyleId = "heading3";
            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId withParagraphStyleId = new ParagraphStyleId() { Val = pStyleId };

            paraPro1.Append(withParagraphStyleId);

            para.Append(paraPro1);
            run.Append(text2);
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Same single-run shape as getText, but uses the Heading4 style id.
        /// </summary>
        private Paragraph GetHeaderText(string pText)
        {
            Paragraph para = new Paragraph();


            ParagraphProperties paraPro = new ParagraphProperties();
            Run run = new Run();
            Text text = new Text(pText);
            string pStyleId = "heading4";
            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading4);
            ParagraphStyleId withParagraphStyleId = new ParagraphStyleId() { Val = pStyleId };
            paraPro.Append(withParagraphStyleId);

            para.Append(paraPro);
            run.Append(text);
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Same single-run shape, but uses the Heading2 style id.
        /// </summary>
        private Paragraph GetElementHeaderText(string pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paraPro1 = new ParagraphProperties();

            Run run = new Run();
            Text text2 = new Text(pText);
            string pStyleId = string.Empty;

            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading2);
            ParagraphStyleId withParagraphStyleId21 = new ParagraphStyleId() { Val = pStyleId };


            paraPro1.Append(withParagraphStyleId21);

            para.Append(paraPro1);
            run.Append(text2);
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Builds a Heading3 paragraph with a single bottom rule and no space after it. Border Size
        /// is in eighths of a point, so 6 draws a 0.75 pt line. Space is in points, so the line
        /// sits 1 pt below the text.
        /// </summary>
        public static Paragraph getTextSerViceNameHeader(string pText)
        {
            Paragraph para = new Paragraph();

            ParagraphProperties paraPro1 = new ParagraphProperties();
            ParagraphBorders withParagraphBorders11 = new ParagraphBorders();
            BottomBorder withBottomBorder11 = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = (uint)6U, Space = (uint)1U };
            withParagraphBorders11.Append(withBottomBorder11);
            paraPro1.Append(withParagraphBorders11);
            SpacingBetweenLines withSpacingBetweenLines21 = new SpacingBetweenLines() { After = "0" };

            paraPro1.Append(withSpacingBetweenLines21);
            Run run = new Run();
            Text text2 = new Text(pText);
            string pStyleId = string.Empty;
            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId withParagraphStyleId21 = new ParagraphStyleId() { Val = pStyleId };


            paraPro1.Append(withParagraphStyleId21);

            para.Append(paraPro1);
            run.Append(text2);
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Builds a Heading3 paragraph with optional top and bottom rules in
        /// StyleDataSource.BorderColor and zero space after. For example, (t, true) gives only a
        /// thick 0.75 pt bottom rule. (t, true, true) gives matching single 1.5 pt rules 6 pt above
        /// and below. (t, false) gives no borders.
        /// </summary>
        public static Paragraph getTextLevelHeader(string pText,bool bottomBorders,bool TopBorders=false)
        {
            Paragraph para = new Paragraph();
            ParagraphProperties paraPro1 = new ParagraphProperties();
            Bold pBold = new Bold();
            if (TopBorders==true)
            {
                ParagraphBorders withTopBorder = new ParagraphBorders();
                TopBorder withTopBorder11 = new TopBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = (uint)12U, Space = (uint)6U };

                withTopBorder.Append(withTopBorder11);

                paraPro1.Append(withTopBorder); 
            }
            if(bottomBorders==true)
            {
                // Reuses the ParagraphBorders element the top-border branch may have added, so
                // that top and bottom borders sit in one element rather than two.
                ParagraphBorders withBorder1 = paraPro1.GetFirstChild<ParagraphBorders>() ?? paraPro1.AppendChild(new ParagraphBorders());
                BottomBorder withBottomBorder11 = new BottomBorder();
                // The bottom rule copies the top rule's style when both are requested. Otherwise
                // it is a thinner thick-style line close to the text.
                if (TopBorders == false)
                {
                    withBottomBorder11 = new BottomBorder() { Val = BorderValues.Thick, Color = StyleDataSource.BorderColor, Size = (uint)6U, Space = (uint)1U };
                }
                else
                {
                    withBottomBorder11 = new BottomBorder() { Val = BorderValues.Single, Color = StyleDataSource.BorderColor, Size = (uint)12U, Space = (uint)6U };
                }
                withBorder1.Append(withBottomBorder11);
            }
            SpacingBetweenLines withSpacingBetweenLines21 = new SpacingBetweenLines() { After = "0" };

            paraPro1.Append(withSpacingBetweenLines21);
            Text text2 = new Text(pText);
            string pStyleId = string.Empty;
            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId withParagraphStyleId21 = new ParagraphStyleId() { Val = pStyleId };


            paraPro1.Append(withParagraphStyleId21);

            para.Append(paraPro1);
            Run run = new Run();
            run.Append(text2);
            para.Append(run);
            return para;
        }
        /// <summary>
        /// Builds a Heading3 paragraph with no borders and zero space after, so whatever follows
        /// sits directly beneath it.
        /// </summary>
        public static Paragraph getTextElementNameHeader(string pText)
        {
            Paragraph para = new Paragraph();
            ParagraphProperties paraPro1 = new ParagraphProperties();

            SpacingBetweenLines withSpacingBetweenLines11 = new SpacingBetweenLines() { After = "0" };
            paraPro1.Append(withSpacingBetweenLines11);
            Text text2 = new Text(pText);
            string pStyleId = string.Empty;
            pStyleId = StyleSource.GetStyleId(StyleSource.StyleType.Heading3);
            ParagraphStyleId withParagraphStyleId21 = new ParagraphStyleId() { Val = pStyleId };

            paraPro1.Append(withParagraphStyleId21);

            para.Append(paraPro1);
            Run run = new Run();
            run.Append(text2);
            para.Append(run);
            return para;
        }

        #endregion
    }
}
