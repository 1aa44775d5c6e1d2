// Stand-in for TheArtOfDev.HtmlRenderer.PdfSharp (HTML Renderer for PDFsharp), a library that no
// package registry serves here: the fonts for the PDF text. Where PDFsharp's own platform font
// resolver finds no font for a family (as on Linux under Mono), the family is drawn with DejaVu
// Sans (Debian's fonts-dejavu-core), so "Verdana" or "Arial" still give text.
using System.IO;
using PdfSharp.Fonts;

namespace TheArtOfDev.HtmlRenderer.PdfSharp
{
    /// <summary>
    /// Maps every family to DejaVu Sans, regular or bold, and simulates italic where no oblique
    /// face is installed. It is PDFsharp's fallback resolver: a font resolver that the
    /// application sets itself is asked first.
    /// </summary>
    internal sealed class FallbackFontResolver : IFontResolver
    {
        private static readonly string[] FontFolders =
        {
            "/usr/share/fonts/truetype/dejavu",
            "/usr/share/fonts/dejavu",
            "/usr/local/share/fonts",
        };

        private static readonly object Sync = new object();

        /// <summary>
        /// Sets this resolver as PDFsharp's fallback, once, unless a fallback is already set.
        /// </summary>
        public static void Register()
        {
            lock (Sync)
            {
                if (GlobalFontSettings.FallbackFontResolver == null)
                {
                    GlobalFontSettings.FallbackFontResolver = new FallbackFontResolver();
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string face = "DejaVuSans" + (isBold ? "-Bold" : string.Empty) + (isItalic ? (isBold ? "Oblique" : "-Oblique") : string.Empty);
            if (FindFile(face) != null)
            {
                return new FontResolverInfo(face);
            }
            if (isItalic && FindFile(isBold ? "DejaVuSans-Bold" : "DejaVuSans") != null)
            {
                return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans", false, true);
            }
            if (FindFile("DejaVuSans") != null)
            {
                return new FontResolverInfo("DejaVuSans", isBold, isItalic);
            }
            return null;
        }

        public byte[] GetFont(string faceName)
        {
            string path = FindFile(faceName);
            return path == null ? null : File.ReadAllBytes(path);
        }

        private static string FindFile(string faceName)
        {
            foreach (string folder in FontFolders)
            {
                string path = Path.Combine(folder, faceName + ".ttf");
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }
    }
}
