/*
 * Holds the settings for automatically generating a table, such as captions, column widths and
 * alignments, colors, borders and bold flags, as plain strings and booleans with no validation, so
 * unset strings stay null and flags stay false.
 */
namespace LORLARIA.WordReport
{
    public class AutoTableGenerationProperties
    {
        /// <summary>
        /// Each column setting is one string rather than a list, and this class neither splits
        /// these strings nor checks that their column counts match.
        /// </summary>
        public string TableColoumnsCaption { get; set; }
        public string TableColoumnsWidth { get; set; }
        public string TableColoumnsAlign { get; set; }
        public bool TableCaptionBold { get; set; }
        public string TableColoumnsDetailsDataAlign { get; set; }        
        public string TableCaption { get; set; }
        public bool TableDetailsBold { get; set; }
        public string TableDetailsAlign { get; set; }
        public string TableHeaderForeColor { get; set; }
        public string TableHeaderBackColor { get; set; }
        public string TableDetailsBackColor { get; set; }
        public string TableDetailsForeColor { get; set; }
        public string TableWidth { get; set; }
        public string TableBorderWidth { get; set; }
        public bool TableDetailsBoldLastLine { get; set; }
    }
}
