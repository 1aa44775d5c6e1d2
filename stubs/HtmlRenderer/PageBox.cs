// Stand-in for TheArtOfDev.HtmlRenderer (HTML Renderer, Core entities), a library that no
// package registry serves here: the page box, in points, that the text of the HTML is laid into.
using PdfSharp.Drawing;

namespace TheArtOfDev.HtmlRenderer.Core.Entities
{
    /// <summary>
    /// A page's size and its margins, all in points.
    /// </summary>
    internal sealed class PageBox
    {
        public PageBox(XSize size, double marginTop, double marginBottom, double marginLeft, double marginRight)
        {
            Size = size;
            MarginTop = marginTop;
            MarginBottom = marginBottom;
            MarginLeft = marginLeft;
            MarginRight = marginRight;
        }

        public XSize Size { get; private set; }
        public double MarginTop { get; set; }
        public double MarginBottom { get; set; }
        public double MarginLeft { get; private set; }
        public double MarginRight { get; private set; }

        public double ContentWidth
        {
            get { return Size.Width - MarginLeft - MarginRight; }
        }
    }
}
