/*
 * Builds Word paragraphs for the report generators. Paragraph extends the Open XML paragraph, so
 * an instance fits anywhere a WP.Paragraph does. Its value constructor turns a text plus
 * WELMERIA.MSWord.ParagraphProperties into a paragraph-properties element, an optional checkbox
 * form field and one text run, with GetJustification and GetRunProperties serving it and the
 * checkbox. Header instead fills an empty paragraph as a heading. Both append children in the
 * order the WordprocessingML schema requires (pPr first in a paragraph, rPr first in a run, and
 * style before spacing before justification), which Word needs in order to open the file.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using WP = DocumentFormat.OpenXml.Wordprocessing;

namespace WELMERIA.MSWord
{
    /// <summary>
    /// Open XML paragraph that can also be built from a text and the settings of a
    /// WELMERIA.MSWord.ParagraphProperties (style, alignment, spacing, font and an optional
    /// checkbox form field in front of the text).
    /// </summary>
    public class Paragraph : WP.Paragraph
    {
        public Paragraph()
        {
        }

        /// <summary>
        /// Passes the children straight to the base paragraph.
        /// </summary>
        public Paragraph(params OpenXmlElement[] childElements) : base(childElements)
        {
        }

        /// <summary>
        /// The base constructor parses the given outer XML into this paragraph.
        /// </summary>
        public Paragraph(string outerXml) : base(outerXml)
        {
        }

        public Paragraph(string value, ParagraphProperties properties)
        {
            // A null settings object is replaced by a new default one, so the steps below never
            // check it for null.
            if (properties == null)
                properties = new ParagraphProperties();

            // Written with the WP alias because the unqualified names Paragraph and
            // ParagraphProperties resolve to the WELMERIA.MSWord classes of this namespace.
            WP.ParagraphProperties oParagraphProperties = new WP.ParagraphProperties();
            if (!string.IsNullOrEmpty(properties.ParagraphStyleId))
                oParagraphProperties.Append(new ParagraphStyleId() { Val = properties.ParagraphStyleId });
            // Skipped when the spacing element has no attributes. It is cloned because an Open XML
            // element can have only one parent, which leaves the settings' own node free for reuse
            // in another paragraph.
            if (properties.ParagraphLineSpacing != null && properties.ParagraphLineSpacing.HasAttributes)
                oParagraphProperties.Append((SpacingBetweenLines)properties.ParagraphLineSpacing.CloneNode(true));
            // The alignment enum wins over the justification element: TextAlignment Center with a
            // TextJustification of Right gives centred text.
            Justification justification = GetJustification(properties);
            if (justification != null)
                oParagraphProperties.Append(justification);
            Append(oParagraphProperties);

            // The checkbox runs are appended before the text run, so the box appears in front of
            // the text.
            if (properties.CheckBoxControl)
                AppendCheckBox(properties.CheckBoxState, properties.ParagraphFontProperties);

            Run oRun = new Run();
            RunProperties oRunProperties = GetRunProperties(properties.ParagraphFontProperties);
            // An empty run-properties element is left out; when it is present, it is the run's
            // first child.
            if (oRunProperties.HasChildren)
                oRun.Append(oRunProperties);
            // Preserve keeps leading and trailing spaces, and a null value becomes an empty text
            // element.
            oRun.Append(new Text(value ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve });
            Append(oRun);
        }

        /// <summary>
        /// Appends the element as a direct child of this paragraph, not wrapped in a run.
        /// </summary>
        public void AppendWithoutRun(OpenXmlElement element)
        {
            // The element must be a valid direct child of a paragraph, such as a bookmark or a
            // hyperlink, because it is not wrapped in a run.
            Append(element);
        }

        /// <summary>
        /// Makes this paragraph a heading line: the text in one run (bold when pBold), the
        /// paragraph style of pStyleType, kept on the same page as the next paragraph
        /// (pKeepNext) and not split across pages (pKeepLines).
        /// </summary>
        public void Header(string pText, bool pBold, bool pKeepNext, bool pKeepLines, StyleSource.StyleType pStyleType)
        {
            WP.ParagraphProperties oParagraphProperties = new WP.ParagraphProperties();
            // A null or empty style id adds no style element, so the paragraph takes the
            // document's default paragraph style.
            string styleId = StyleSource.GetStyleId(pStyleType);
            if (!string.IsNullOrEmpty(styleId))
                oParagraphProperties.Append(new ParagraphStyleId() { Val = styleId });
            // keepNext comes before keepLines, which is the schema order.
            if (pKeepNext)
                oParagraphProperties.Append(new KeepNext());
            if (pKeepLines)
                oParagraphProperties.Append(new KeepLines());
            Append(oParagraphProperties);

            Run oRun = new Run();
            // Only bold is set here; the font, size and colour come from the style.
            if (pBold)
                oRun.Append(new RunProperties(new Bold()));
            oRun.Append(new Text(pText ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve });
            Append(oRun);
        }

        private static Justification GetJustification(ParagraphProperties properties)
        {
            // Any alignment value other than these four falls through to TextJustification.
            switch (properties.TextAlignment)
            {
                case Formatting.Alignment.Left:
                    return new Justification() { Val = JustificationValues.Left };
                case Formatting.Alignment.Right:
                    return new Justification() { Val = JustificationValues.Right };
                case Formatting.Alignment.Center:
                    return new Justification() { Val = JustificationValues.Center };
                case Formatting.Alignment.Both:
                    return new Justification() { Val = JustificationValues.Both };
            }
            // Only the value is copied into a new element, so the caller's node is never moved or
            // shared.
            if (properties.TextJustification != null && properties.TextJustification.Val != null)
                return new Justification() { Val = properties.TextJustification.Val.Value };
            // Null means no justification element, which leaves the alignment to the style.
            return null;
        }

        private static RunProperties GetRunProperties(FontProperties font)
        {
            // Always returns a new instance, never null but possibly empty; each caller decides
            // whether an empty one is appended.
            RunProperties oRunProperties = new RunProperties();
            if (font == null)
                return oRunProperties;
            if (!string.IsNullOrEmpty(font.Font))
                oRunProperties.Append(new RunFonts() { Ascii = font.Font, HighAnsi = font.Font, ComplexScript = font.Font });
            if (font.Bold)
                oRunProperties.Append(new Bold());
            // "#1F497D" becomes "1F497D", because the colour attribute takes the hex digits
            // without '#'.
            if (!string.IsNullOrEmpty(font.FontColor))
                oRunProperties.Append(new Color() { Val = font.FontColor.TrimStart('#') });
            // The size is in half points, so "20" gives 10 pt.
            if (!string.IsNullOrEmpty(font.FontSize))
                oRunProperties.Append(new FontSize() { Val = font.FontSize });
            return oRunProperties;
        }

        /// <summary>
        /// Appends a FORMCHECKBOX field (begin, code, end runs) followed by a space.
        /// </summary>
        private void AppendCheckBox(bool state, FontProperties font)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Append(new AutomaticallySizeFormField());
            // This sets only the starting state: the box starts checked when state is true.
            checkBox.Append(new DefaultCheckBoxFormFieldState() { Val = state });

            FormFieldData formFieldData = new FormFieldData();
            // Every checkbox gets the same form-field name, "Check".
            formFieldData.Append(new FormFieldName() { Val = "Check" });
            formFieldData.Append(new Enabled());
            formFieldData.Append(new CalculateOnExit() { Val = false });
            formFieldData.Append(checkBox);

            // The form-field data sits inside the begin character, and the field code and end
            // character follow in their own runs. Each run gets a fresh run-properties instance
            // because one element cannot have two parents.
            FieldChar begin = new FieldChar() { FieldCharType = FieldCharValues.Begin };
            begin.Append(formFieldData);

            Append(new Run(GetRunProperties(font), begin));
            Append(new Run(GetRunProperties(font), new FieldCode(" FORMCHECKBOX ") { Space = SpaceProcessingModeValues.Preserve }));
            Append(new Run(GetRunProperties(font), new FieldChar() { FieldCharType = FieldCharValues.End }));
            // The trailing space separates the box from the text that follows.
            Append(new Run(GetRunProperties(font), new Text(" ") { Space = SpaceProcessingModeValues.Preserve }));
        }
    }
}
