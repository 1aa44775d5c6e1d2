/*
 * Defines the paragraph Alignment values, and ParagraphProperties starts each paragraph at None.
 */
namespace WELMERIA.MSWord
{
    public class Formatting
    {

        public Formatting()
        {

        }

        /// <summary>
        /// Paragraph Alignment
        /// </summary>
        public enum Alignment { None,Left,Right,Center ,Top, Bottom ,Both};
    }
}
