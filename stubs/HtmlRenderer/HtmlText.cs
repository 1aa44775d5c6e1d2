// Stand-in for TheArtOfDev.HtmlRenderer (HTML Renderer, Core part), a library that no package
// registry serves here: reads the text of an HTML page, in reading order, without a browser
// engine. Used by the PDF stand-ins (TheArtOfDev.HtmlRenderer.PdfSharp and NReco.PdfGenerator).
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace TheArtOfDev.HtmlRenderer.Core
{
    /// <summary>
    /// A style sheet passed with the HTML. The text layout draws no styles, so it is not read.
    /// </summary>
    public sealed class CssData
    {
    }

    /// <summary>
    /// Turns HTML into lines of plain text: the text of head, style and script is dropped, block
    /// elements end a line (several in a row end one), each line break ends one, table cells are
    /// set apart by three spaces, the remaining tags are stripped and entities are decoded.
    /// </summary>
    internal static class HtmlText
    {
        private static readonly Regex HiddenContent = new Regex(@"<(head|style|script|title)\b[^>]*>.*?</\1\s*>|<!--.*?-->", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex LineBreak = new Regex(@"<br\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex BlockBreak = new Regex(@"<hr\b[^>]*>|</?(p|div|tr|table|h[1-6]|li|ul|ol|blockquote|pre|section|article|header|footer|thead|tbody|tfoot|dl|dt|dd|caption|center)\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex BlockMarkers = new Regex(@"( ?\u0002)+ ?");
        private static readonly Regex CellBreak = new Regex(@"</t[dh]\s*>", RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex(@"<[^>]*>", RegexOptions.Singleline);
        private static readonly Regex CellMarkers = new Regex(@" ?\u0001[ \u0001]*");
        private static readonly Regex Spaces = new Regex(@"[ \t\f\v\u00A0]+");

        public static List<string> ToLines(string html)
        {
            List<string> lines = new List<string>();
            if (string.IsNullOrEmpty(html))
            {
                return lines;
            }
            string text = HiddenContent.Replace(html, string.Empty);
            text = Regex.Replace(text, @"\s+", " ");
            text = LineBreak.Replace(text, "\n");
            text = BlockBreak.Replace(text, "\u0002");
            text = CellBreak.Replace(text, "\u0001");
            text = BlockMarkers.Replace(Tag.Replace(text, string.Empty), "\n");
            text = WebUtility.HtmlDecode(text);
            bool lastBlank = true;
            foreach (string raw in text.Split('\n'))
            {
                string line = CellMarkers.Replace(Spaces.Replace(raw, " "), "\u0001").Trim(' ', '\u0001').Replace("\u0001", "   ");
                if (line.Length == 0)
                {
                    if (!lastBlank)
                    {
                        lines.Add(string.Empty);
                    }
                    lastBlank = true;
                    continue;
                }
                lines.Add(line);
                lastBlank = false;
            }
            while (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            return lines;
        }
    }
}
