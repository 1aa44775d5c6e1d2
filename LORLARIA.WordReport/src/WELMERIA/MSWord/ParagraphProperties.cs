using System;

namespace WELMERIA.MSWord
{
    /// <summary>
    /// Plain settings holder; a fresh instance has no checkbox, no alignment, no style id and empty
    /// Open XML spacing and justification elements.
    /// </summary>
    public class ParagraphProperties
    {
        public ParagraphProperties()
        {
            // Starts as an empty element rather than null, so callers can set attributes on it
            // without a null check.
            ParagraphLineSpacing = new DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines();
            ParagraphFontProperties = new FontProperties();
            // CheckBoxState only has meaning while CheckBoxControl is true.
            CheckBoxControl = false;
            CheckBoxState = false;
            TextAlignment = Formatting.Alignment.None;
            // Empty string rather than null marks that no paragraph style is applied.
            ParagraphStyleId = String.Empty;
            TextJustification = new DocumentFormat.OpenXml.Wordprocessing.Justification();
        }
        /// <summary>
        /// If paragraph contains checkbox
        /// </summary>
        public Boolean CheckBoxControl { get; set; }
        /// <summary>
        /// Check Box State
        /// </summary>
        public Boolean CheckBoxState { get; set; }
        /// <summary>
        /// Line Spacing
        /// </summary>
        public DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines ParagraphLineSpacing { get; set; }

        /// <summary>
        /// Font
        /// </summary>
        public FontProperties ParagraphFontProperties { get; set; }
        /// <summary>
        /// Alignment
        /// </summary>
        public Formatting.Alignment TextAlignment { get; set; }

        /// <summary>
        /// Applicable Paragraph Style
        /// </summary>
        public String ParagraphStyleId { get; set; }

        /// <summary>
        /// Right,left or center justification
        /// </summary>
        public DocumentFormat.OpenXml.Wordprocessing.Justification TextJustification { get; set; }

    }
}
