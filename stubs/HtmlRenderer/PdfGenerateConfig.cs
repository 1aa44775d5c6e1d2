// Stand-in for TheArtOfDev.HtmlRenderer.PdfSharp (HTML Renderer for PDFsharp), a library that no
// package registry serves here: the page settings for PdfGenerator.GeneratePdf.
using PageSize = PdfSharp.PageSize;
using PageOrientation = PdfSharp.PageOrientation;

namespace TheArtOfDev.HtmlRenderer.PdfSharp
{
    /// <summary>
    /// Page size, orientation and margins (in points) of the PDF that PdfGenerator makes.
    /// </summary>
    public class PdfGenerateConfig
    {
        // The callers make their page-number fonts right after the config, so the fonts are
        // made resolvable here.
        static PdfGenerateConfig()
        {
            FallbackFontResolver.Register();
        }

        public PdfGenerateConfig()
        {
            PageSize = PageSize.A4;
            PageOrientation = PageOrientation.Portrait;
        }

        public PageSize PageSize { get; set; }

        public PageOrientation PageOrientation { get; set; }

        public int MarginTop { get; set; }

        public int MarginBottom { get; set; }

        public int MarginLeft { get; set; }

        public int MarginRight { get; set; }
    }
}
