// Stand-in for NReco.PdfGenerator (an HTML to PDF converter over wkhtmltopdf), a library that no
// package registry serves here: HTML to PDF bytes, handed on to PDFsharp. No browser engine: the
// text of the HTML is laid out in lines wrapped to the page width, with new pages as needed, the
// header's text at the top of each page and the footer's at the bottom.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using TheArtOfDev.HtmlRenderer.Core;
using TheArtOfDev.HtmlRenderer.Core.Entities;
using TheArtOfDev.HtmlRenderer.PdfSharp;
using PdfDocument = PdfSharp.Pdf.PdfDocument;
using PdfPage = PdfSharp.Pdf.PdfPage;
using XFont = PdfSharp.Drawing.XFont;
using XGraphics = PdfSharp.Drawing.XGraphics;
using XSize = PdfSharp.Drawing.XSize;
using XUnit = PdfSharp.Drawing.XUnit;

namespace NReco.PdfGenerator
{
    /// <summary>
    /// Page orientation of the PDF.
    /// </summary>
    public enum PageOrientation
    {
        Portrait = 0,
        Landscape = 1,
    }

    /// <summary>
    /// Paper size of the PDF.
    /// </summary>
    public enum PageSize
    {
        A4 = 0,
    }

    /// <summary>
    /// Page margins in millimetres; a margin left unset takes 10 mm.
    /// </summary>
    public class PageMargins
    {
        public float? Top { get; set; }
        public float? Bottom { get; set; }
        public float? Left { get; set; }
        public float? Right { get; set; }
    }

    /// <summary>
    /// Converts HTML to a PDF document. Sizes are in millimetres. In the header and footer HTML a
    /// span of class "page" shows the page number and one of class "topage" the page count.
    /// </summary>
    public class HtmlToPdfConverter
    {
        private const double PointsPerMillimetre = 72 / 25.4;
        private const double DefaultMargin = 10;
        private static readonly Regex PageSpan = new Regex(@"<span\b[^>]*\bclass\s*=\s*[""']?(page|topage)[""']?[^>]*>.*?</span\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        static HtmlToPdfConverter()
        {
            FallbackFontResolver.Register();
        }

        public HtmlToPdfConverter()
        {
            Margins = new PageMargins();
            Size = PageSize.A4;
            Orientation = PageOrientation.Portrait;
        }

        public PageMargins Margins { get; set; }

        public PageOrientation Orientation { get; set; }

        public PageSize Size { get; set; }

        /// <summary>
        /// Page width in millimetres; when set it overrides the width of Size.
        /// </summary>
        public float? PageWidth { get; set; }

        public string PageHeaderHtml { get; set; }

        public string PageFooterHtml { get; set; }

        public byte[] GeneratePdf(string htmlContent)
        {
            XSize size = PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4);
            if (Orientation == PageOrientation.Landscape)
            {
                size = new XSize(size.Height, size.Width);
            }
            if (PageWidth.HasValue && PageWidth.Value > 0)
            {
                size = new XSize(PageWidth.Value * PointsPerMillimetre, size.Height);
            }
            PageMargins margins = Margins ?? new PageMargins();
            PageBox box = new PageBox(size,
                MarginInPoints(margins.Top), MarginInPoints(margins.Bottom), MarginInPoints(margins.Left), MarginInPoints(margins.Right));

            XFont font = TextPdfWriter.CreateFont();
            double lineHeight = font.GetHeight();
            List<string> header = TextPdfWriter.Wrap(HtmlText.ToLines(PageSpan.Replace(PageHeaderHtml ?? string.Empty, "{$1}")), font, box.ContentWidth);
            List<string> footer = TextPdfWriter.Wrap(HtmlText.ToLines(PageSpan.Replace(PageFooterHtml ?? string.Empty, "{$1}")), font, box.ContentWidth);
            // The header and footer sit inside the top and bottom margins; where they need more
            // room the body starts lower or ends higher.
            double edge = lineHeight / 2;
            if (header.Count > 0 && box.MarginTop < edge + header.Count * lineHeight + edge)
            {
                box.MarginTop = edge + header.Count * lineHeight + edge;
            }
            if (footer.Count > 0 && box.MarginBottom < edge + footer.Count * lineHeight + edge)
            {
                box.MarginBottom = edge + footer.Count * lineHeight + edge;
            }

            PdfDocument document = new PdfDocument();
            List<PdfPage> pages = TextPdfWriter.Write(document, HtmlText.ToLines(htmlContent), box);
            for (int i = 0; i < pages.Count; i++)
            {
                using (XGraphics gfx = XGraphics.FromPdfPage(pages[i]))
                {
                    TextPdfWriter.DrawLines(gfx, Numbered(header, i + 1, pages.Count), font, box.MarginLeft, edge);
                    TextPdfWriter.DrawLines(gfx, Numbered(footer, i + 1, pages.Count), font, box.MarginLeft, size.Height - edge - footer.Count * lineHeight);
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        private static double MarginInPoints(float? value)
        {
            return (value ?? DefaultMargin) * PointsPerMillimetre;
        }

        private static IEnumerable<string> Numbered(IEnumerable<string> lines, int page, int pageCount)
        {
            foreach (string line in lines)
            {
                yield return line.Replace("{page}", page.ToString()).Replace("{topage}", pageCount.ToString());
            }
        }
    }
}
