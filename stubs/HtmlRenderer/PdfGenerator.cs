// Stand-in for TheArtOfDev.HtmlRenderer.PdfSharp (HTML Renderer for PDFsharp), a library that no
// package registry serves here: HTML to PDF, handed on to PDFsharp. No browser engine: the text of
// the HTML is laid out in lines wrapped to the page width, with new pages as needed.
using TheArtOfDev.HtmlRenderer.Core;
using TheArtOfDev.HtmlRenderer.Core.Entities;
using PdfDocument = PdfSharp.Pdf.PdfDocument;
using PageSizeConverter = PdfSharp.PageSizeConverter;
using PageOrientation = PdfSharp.PageOrientation;
using XSize = PdfSharp.Drawing.XSize;

namespace TheArtOfDev.HtmlRenderer.PdfSharp
{
    /// <summary>
    /// Makes a PDF document from HTML.
    /// </summary>
    public static class PdfGenerator
    {
        static PdfGenerator()
        {
            FallbackFontResolver.Register();
        }

        /// <summary>
        /// Lays the HTML's text into pages of the configured size and margins. Empty HTML gives a
        /// document with no pages, to which the callers add pages of other documents.
        /// </summary>
        public static PdfDocument GeneratePdf(string html, PdfGenerateConfig config, CssData cssData = null)
        {
            XSize size = PageSizeConverter.ToSize(config.PageSize);
            if ((config.PageOrientation == PageOrientation.Landscape) != (size.Width > size.Height))
            {
                size = new XSize(size.Height, size.Width);
            }
            PageBox box = new PageBox(size, config.MarginTop, config.MarginBottom, config.MarginLeft, config.MarginRight);
            PdfDocument document = new PdfDocument();
            if (!string.IsNullOrEmpty(html))
            {
                TextPdfWriter.Write(document, HtmlText.ToLines(html), box);
            }
            return document;
        }
    }
}
