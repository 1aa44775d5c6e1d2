/*
 * Builds Open XML table cells for the report from text, images, nested tables or raw elements,
 * with plain settings classes carrying the formatting. Text constructors read a
 * TableCellProperties object: its width, span, fill and wrap settings become Open XML cell
 * properties, and its ParagraphProperties are handed to the paragraph holding the text. Image
 * constructors pass image parts to Body together with prevheight and prevWeight values by ref or
 * through ImageProperties, so Body can update them and a caller can pass the updated values on to
 * the next image.
 */
#region Namespace and dependencies

using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Align = DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues;
using TabSO = DocumentFormat.OpenXml.Wordprocessing.TabStopValues;
using TabLeaderS = DocumentFormat.OpenXml.Wordprocessing.TabStopLeaderCharValues;
using LevelS = DocumentFormat.OpenXml.Wordprocessing.LevelSuffixValues;
using VMerge = DocumentFormat.OpenXml.Wordprocessing.MergedCellValues;
using ParagraphMarkRunProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphMarkRunProperties;
using LORLARIA.WordReport;

#endregion

namespace WELMERIA.MSWord
{
    public class TableCell : DocumentFormat.OpenXml.Wordprocessing.TableCell
    {
        /// <summary>
        /// The text is set in Arial Narrow, black, size "20", bold or regular as given; the
        /// appended Open XML cell properties hold only a width type of Dxa.
        /// </summary>
        public TableCell(string value, bool bold)
        {

            TableCellProperties oTableCellProperties = new TableCellProperties();
            oTableCellProperties.ParagraphProperties.ParagraphFontProperties = new FontProperties { Bold = bold, Font = "Arial Narrow", FontColor = "#000000", FontSize = "20" };
            oTableCellProperties.Width = "9700";
            oTableCellProperties.GridSpanValue = 2;


            Append(
                    new Paragraph(value, oTableCellProperties.ParagraphProperties),
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Dxa }));

        }


        /// <summary>
        /// Works like the bold-only constructor, but also writes the given justification into the
        /// paragraph properties before the paragraph is built, so the justification applies to the
        /// text.
        /// </summary>
        public TableCell(string value, bool bold, JustificationValues textJustification)
        {

            TableCellProperties oTableCellProperties = new TableCellProperties();
            oTableCellProperties.ParagraphProperties.ParagraphFontProperties = new FontProperties { Bold = bold, Font = "Arial Narrow", FontColor = "#000000", FontSize = "20" };
            oTableCellProperties.Width = "9700";
            oTableCellProperties.GridSpanValue = 2;
            oTableCellProperties.ParagraphProperties.TextJustification.Val = textJustification;


            Append(
                    new Paragraph(value, oTableCellProperties.ParagraphProperties),
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Dxa }));

        }

        /// <summary>
        /// The ref values go straight to Body, so any change Body makes to them is seen by the
        /// caller; the content is centred by the justification set on it.
        /// </summary>
        public TableCell(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription, bool booFirstCol, long cxHeight, long cyWidth,  ref long intprevheight, ref long intprevWeight)
        {
            Append(new Body(imagePart, imagePartID, imagePath, imageDescription, cxHeight, cyWidth, booFirstCol, ref intprevheight, ref intprevWeight) { ParagraphProperties = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties() { Justification = new Justification() { Val = JustificationValues.Center } } });
        }
        /// <summary>
        /// Works like the previous constructor, but fixed sizes of 2713000 and 2513000 are passed
        /// in place of caller-chosen cxHeight and cyWidth.
        /// </summary>
        public TableCell(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription , bool booFirstCol, ref long intprevheight, ref long intprevWeight)
        {
            Append(new Body(imagePart, imagePartID, imagePath, imageDescription, 2713000, 2513000, booFirstCol, ref intprevheight, ref intprevWeight) { ParagraphProperties = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties() { Justification = new Justification() { Val = JustificationValues.Center } } });
        }
        /// <summary>
        /// Uses the shorter Body constructor with fixed sizes of 202680 and 151300, no first-column
        /// flag and no ref values, and sets no justification.
        /// </summary>
        public TableCell(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription)
        {
            Append(new Body(imagePart, imagePartID, imagePath, imageDescription, 202680, 151300));
        }

        /// <summary>
        /// Header, called on the paragraph, receives the text, border flags and style type; the
        /// cell is given a fixed Dxa width of 9700.
        /// </summary>
        public TableCell(string value, bool borderBottom, bool borderTop, bool BottomborderColor, StyleSource.StyleType pStyletype)
        {
            Paragraph paragraph1 = new Paragraph { RsidParagraphAddition = "00944454", RsidParagraphProperties = "00D5699A", RsidRunAdditionDefault = "00D5699A" };
            paragraph1.Header(value, borderBottom, borderTop, BottomborderColor, pStyletype);

            Append(paragraph1);

            Append(new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new TableCellWidth() { Width = "9700", Type = TableWidthUnitValues.Dxa }));

            Append(new GridSpan { Val = 0 });

        }

        /// <summary>
        /// Appends the elements in the order given; called with no arguments, it leaves the cell
        /// empty.
        /// </summary>
        public TableCell(params OpenXmlElement[] childElements)
        {
            Append(childElements);
        }

        /// <summary>
        /// Each setting is appended in the order tcW, gridSpan, shd, noWrap, which follows the
        /// element order Open XML requires inside cell properties. For example, Width "2000", span
        /// 0, FillColor "D9D9D9" and WrapText false give a 2000 Dxa width, a D9D9D9 fill and no
        /// wrapping, with no span.
        /// </summary>
        public TableCell(string value, TableCellProperties properties)
        {
            var oTableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            // Width defaults to empty, so no width element is written unless the caller sets one.
            if (properties.Width != string.Empty)
            {
                TableCellWidth oTableCellWidth = new TableCellWidth() { Width = properties.Width, Type = TableWidthUnitValues.Dxa };
                oTableCellProperties.Append(oTableCellWidth);
            }

            // GridSpanValue defaults to 0, and only values above 0 write a span; for example, 3
            // makes the cell cover three grid columns.
            if (properties.GridSpanValue > 0)
                oTableCellProperties.Append(new GridSpan() { Val = properties.GridSpanValue });

            // The fill uses a clear pattern with automatic pattern colour, so only the given fill
            // colour shows.
            if (properties.FillColor != string.Empty)
            {
                Shading shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = properties.FillColor, ThemeFillTint = "99" };
                oTableCellProperties.Append(shading1);
            }

            // WrapText defaults to true, so NoWrap is added only when a caller turns wrapping off.
            if (!properties.WrapText)
            {
                NoWrap wrapProperty = new NoWrap();
                oTableCellProperties.Append(wrapProperty);
            }

            // The cell properties are appended before the paragraph, which is the order Open XML
            // expects inside a table cell.
            Append(oTableCellProperties);


            Append(new Paragraph(value, properties.ParagraphProperties));

            

        }

        /// <summary>
        /// Works like the previous constructor, and also sets a paragraph style looked up from
        /// styleId when the lookup returns a non-empty id.
        /// </summary>
        public TableCell(string value, TableCellProperties properties, StyleSource.StyleType styleId)
        {
            var oTableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            string styleAttribute = string.Empty;

            if (properties.Width != string.Empty)
            {
                TableCellWidth oTableCellWidth = new TableCellWidth() { Width = properties.Width, Type = TableWidthUnitValues.Dxa };
                oTableCellProperties.Append(oTableCellWidth);
            }

            if (properties.GridSpanValue > 0)
                oTableCellProperties.Append(new GridSpan() { Val = properties.GridSpanValue });

            if (properties.FillColor != string.Empty)
            {
                Shading shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = properties.FillColor, ThemeFillTint = "99" };
                oTableCellProperties.Append(shading1);
            }

            if (!properties.WrapText)
            {
                NoWrap wrapProperty = new NoWrap();
                oTableCellProperties.Append(wrapProperty);
            }

            styleAttribute = StyleSource.GetStyleId(styleId);
            if (!string.IsNullOrEmpty(styleAttribute))
            {
                // This writes into the caller's ParagraphProperties object, so a properties
                // instance reused for later cells keeps this style id.
                properties.ParagraphProperties.ParagraphStyleId = styleAttribute;
            }

            Append(oTableCellProperties);
            Append(new Paragraph(value, properties.ParagraphProperties));

        }



        /// <summary>
        /// Appends one Body per list item, in list order and with the fixed sizes 2713000 and
        /// 2513000; an empty list leaves the cell empty.
        /// </summary>
        public TableCell(List<ImageProperties> imgProperties)
        {
            foreach (ImageProperties individualImageProperties in imgProperties)
            {
                // Properties cannot be passed by ref, so the values are copied into locals and
                // written back after Body returns. Each item keeps its own values, and nothing
                // carries over to the next item.
                long intprevheight=individualImageProperties.Prevheight;
                long intprevWeight=individualImageProperties.PrevWeight;
                Append(new Body(individualImageProperties.ImagePart, individualImageProperties.ImagePartId, individualImageProperties.ImageFile, individualImageProperties.ImageName, 2713000, 2513000, individualImageProperties.BoolFirstCol, ref intprevheight, ref intprevWeight));
                individualImageProperties.Prevheight = intprevheight;
                individualImageProperties.PrevWeight = intprevWeight;
            }
        }

        /// <summary>
        /// Places the given table inside this cell as a nested table.
        /// </summary>
        public TableCell(Table value)
        {
            Append(value);
        }


        public TableCell()
        {

        }
    }


    /// <summary>
    /// Plain settings object read by the text constructors; by default it has no width, no span, no
    /// fill and wrapping turned on.
    /// </summary>
    public class TableCellProperties
    {
        public TableCellProperties()
        {
            ParagraphProperties = new ParagraphProperties();
            FillColor = string.Empty;
            Width = string.Empty;
            TableCellAlignment = Formatting.Alignment.None;
            WrapText = true;
        }
        public string Width { get; set; }
        public int GridSpanValue { get; set; }
        public ParagraphProperties ParagraphProperties { get; set; }
        public StringValue FillColor { get; set; }
        public Formatting.Alignment TableCellAlignment { get; set; }
        public bool WrapText { get; set; }
        public ImageProperties ImageProperties { get; set; }
    }

    /// <summary>
    /// Settings for one image in the list constructor; Prevheight and PrevWeight start at 0 and are
    /// updated in place by that constructor.
    /// </summary>
    public class ImageProperties
    {
        public ImageProperties()
        {
            ImagePartId = string.Empty;
            ImageFile = string.Empty;
            ImageName = string.Empty;
            Prevheight = 0;
            PrevWeight = 0;
        }
        public ImagePart ImagePart { get; set; }
        public string ImagePartId { get; set; }
        public string ImageFile { get; set; }
        public string ImageName { get; set; }
        public bool BoolFirstCol { get; set; }
        public long Prevheight { get; set; }
        public long PrevWeight { get; set; }
    }
}
