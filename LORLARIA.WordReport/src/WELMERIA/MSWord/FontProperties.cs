namespace WELMERIA.MSWord
{
    /// <summary>
    /// Run font settings of a paragraph built by Paragraph. Empty strings mean "not set": the
    /// run then takes the font, size and colour of its style.
    /// </summary>
    public class FontProperties
    {
        public FontProperties()
        {
            Bold = false;
            Font = string.Empty;
            FontColor = string.Empty;
            FontSize = string.Empty;
        }

        public bool Bold { get; set; }

        /// <summary>
        /// Font name, for example "Arial Narrow".
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// Colour as hex, with or without a leading '#', for example "#000000".
        /// </summary>
        public string FontColor { get; set; }

        /// <summary>
        /// Size in half points, for example "20" for 10 pt.
        /// </summary>
        public string FontSize { get; set; }
    }
}
