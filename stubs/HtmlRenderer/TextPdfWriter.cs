// Stand-in for TheArtOfDev.HtmlRenderer.PdfSharp (HTML Renderer for PDFsharp), a library that no
// package registry serves here: draws lines of text into PDF pages with PDFsharp, wrapping them to
// the page width and starting a new page when one is full. Shared with the NReco.PdfGenerator
// stand-in.
using System;
using System.Collections.Generic;
using System.Text;
using TheArtOfDev.HtmlRenderer.Core.Entities;
using PdfDocument = PdfSharp.Pdf.PdfDocument;
using PdfPage = PdfSharp.Pdf.PdfPage;
using XBrushes = PdfSharp.Drawing.XBrushes;
using XFont = PdfSharp.Drawing.XFont;
using XGraphics = PdfSharp.Drawing.XGraphics;
using XGraphicsUnit = PdfSharp.Drawing.XGraphicsUnit;
using XPageDirection = PdfSharp.Drawing.XPageDirection;
using XStringFormats = PdfSharp.Drawing.XStringFormats;
using XSize = PdfSharp.Drawing.XSize;
using XUnit = PdfSharp.Drawing.XUnit;

namespace TheArtOfDev.HtmlRenderer.PdfSharp
{
    internal static class TextPdfWriter
    {
        public const string FontFamily = "Arial";
        public const double FontSize = 10;

        public static XFont CreateFont()
        {
            return new XFont(FontFamily, FontSize);
        }

        /// <summary>
        /// Wraps each line to the width: at spaces where it can, inside a word too long for a line.
        /// </summary>
        public static List<string> Wrap(IEnumerable<string> lines, XFont font, double width)
        {
            List<string> wrapped = new List<string>();
            XGraphics measure = XGraphics.CreateMeasureContext(new XSize(Math.Max(width, 1), 1000), XGraphicsUnit.Point, XPageDirection.Downwards, null);
            try
            {
                foreach (string line in lines)
                {
                    if (line.Length == 0)
                    {
                        wrapped.Add(line);
                        continue;
                    }
                    StringBuilder current = new StringBuilder();
                    foreach (string word in line.Split(' '))
                    {
                        string candidate = current.Length == 0 ? word : current + " " + word;
                        if (measure.MeasureString(candidate, font).Width <= width)
                        {
                            current.Clear().Append(candidate);
                            continue;
                        }
                        if (current.Length > 0)
                        {
                            wrapped.Add(current.ToString());
                            current.Clear();
                        }
                        foreach (char c in word)
                        {
                            if (current.Length > 0 && measure.MeasureString(current.ToString() + c, font).Width > width)
                            {
                                wrapped.Add(current.ToString());
                                current.Clear();
                            }
                            current.Append(c);
                        }
                    }
                    wrapped.Add(current.ToString());
                }
            }
            finally
            {
                measure.Dispose();
            }
            return wrapped;
        }

        /// <summary>
        /// Adds pages of the box's size to the document and draws the lines on them from the top
        /// margin down to the bottom margin; returns the pages added (at least one).
        /// </summary>
        public static List<PdfPage> Write(PdfDocument document, IList<string> lines, PageBox box)
        {
            XFont font = CreateFont();
            double lineHeight = font.GetHeight();
            List<string> wrapped = Wrap(lines, font, box.ContentWidth);
            List<PdfPage> pages = new List<PdfPage>();
            XGraphics gfx = null;
            double y = 0;
            try
            {
                int index = 0;
                do
                {
                    if (gfx == null || y + lineHeight > box.Size.Height - box.MarginBottom)
                    {
                        if (gfx != null)
                        {
                            gfx.Dispose();
                        }
                        PdfPage page = document.AddPage();
                        page.Width = XUnit.FromPoint(box.Size.Width);
                        page.Height = XUnit.FromPoint(box.Size.Height);
                        pages.Add(page);
                        gfx = XGraphics.FromPdfPage(page);
                        y = box.MarginTop;
                    }
                    if (index < wrapped.Count)
                    {
                        if (wrapped[index].Length > 0)
                        {
                            gfx.DrawString(wrapped[index], font, XBrushes.Black, box.MarginLeft, y, XStringFormats.TopLeft);
                        }
                        y += lineHeight;
                    }
                    index++;
                }
                while (index < wrapped.Count);
            }
            finally
            {
                if (gfx != null)
                {
                    gfx.Dispose();
                }
            }
            return pages;
        }

        /// <summary>
        /// Draws already wrapped lines from the given top, one line height apart.
        /// </summary>
        public static void DrawLines(XGraphics gfx, IEnumerable<string> wrapped, XFont font, double left, double top)
        {
            double y = top;
            foreach (string line in wrapped)
            {
                if (line.Length > 0)
                {
                    gfx.DrawString(line, font, XBrushes.Black, left, y, XStringFormats.TopLeft);
                }
                y += font.GetHeight();
            }
        }
    }
}
