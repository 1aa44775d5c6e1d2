/*
 * Holds the styling helpers and data shapes for a property audit PDF built with iTextSharp.
 * PropertyAuditStyle maps an integer style number either to a Font or to background and alignment
 * settings on a PdfPCell. It also returns fixed fonts for the title, headers, details, tables and
 * footer. ReportData and ReportDataAnswers are plain property containers for report rows and the
 * answers attached to them.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LORLARIA.TranslationLayer;
using WELMERIA;
using WELMERIA.Utilities;
using System.Collections.Generic;
using System.Data;

namespace LORLARIA.WordReport
{
    public class PropertyAuditStyle
    {
        /// <summary>
        /// Returns white bold 16-point Helvetica; the title's background color comes separately
        /// from TitleColor.
        /// </summary>
        public Font TitleFont()
        {
            return FontFactory.GetFont("Helvetica-Bold", 16, new BaseColor(255, 255, 255));
        }

        public BaseColor TitleColor()
        {
            return new BaseColor(56, 86, 35);
        }

        /// <summary>
        /// Style numbers step down the heading weight: 1 and 2 give bold 11-point blue, 3 and 4
        /// regular 11-point blue, 5 regular 9-point blue, and 6 or NORMAL plain 9-point Helvetica.
        /// </summary>
        public Font GetFont(int styleValue)
        {
            Font fontValue;

            switch (styleValue)
            {
                case 1:
                    fontValue = FontFactory.GetFont("Helvetica-Bold", 11, new BaseColor(25, 76, 124));
                    break;
                case 2:
                    fontValue = FontFactory.GetFont("Helvetica-Bold", 11, new BaseColor(25, 76, 124));
                    break;
                case 3:
                    fontValue = FontFactory.GetFont("Helvetica", 11, new BaseColor(25, 76, 124));
                    break;
                case 4:
                    fontValue = FontFactory.GetFont("Helvetica", 11, new BaseColor(25, 76, 124));
                    break;
                case 5:
                    fontValue = FontFactory.GetFont("Helvetica", 9, new BaseColor(25, 76, 124));
                    break;
                case 6:
                    fontValue = FontFactory.GetFont("Helvetica", 9);
                    break;
                // NORMAL (7) and SMALL_ITALIC (8) continue the numbering after 6; giving either a
                // value from 1 to 6 would duplicate a case label and fail to compile.
                case NORMAL:
                    fontValue = FontFactory.GetFont("Helvetica", 9);
                    break;
                case SMALL_ITALIC:
                    fontValue = FontFactory.GetFont("Helvetica", 8, Font.ITALIC);
                    break;
                // Any other number, for example 0 or 9, falls back to the same plain 9-point font
                // as 6 and NORMAL.
                default:
                    fontValue = FontFactory.GetFont("Helvetica", 9);
                    break;
            }

            return fontValue;
        }

        /// <summary>
        /// Changes the given cell in place and returns that same instance, so the result can be
        /// used inline; styles 1 to 5 give progressively lighter blue backgrounds.
        /// </summary>
        public PdfPCell GetStyle(PdfPCell cell, int styleValue)
        {
            switch (styleValue)
            {
                case 1:
                    cell.BackgroundColor = new BaseColor(157, 200, 251);
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 2:
                    cell.BackgroundColor = new BaseColor(170, 207, 250);
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 3:
                    cell.BackgroundColor = new BaseColor(183, 213, 249);
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 4:
                    cell.BackgroundColor = new BaseColor(199, 222, 248);
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 5:
                    cell.BackgroundColor = new BaseColor(216, 231, 248);
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                // Style 6 reuses the background of style 5, so the two can only be told apart by
                // their fonts in GetFont.
                case 6:
                    cell.BackgroundColor = new BaseColor(216, 231, 248);
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                // NORMAL and unknown numbers leave the background as it is and only center the
                // text vertically.
                case NORMAL:
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                default:
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
            }
            // Every branch reaches this line, so all styled cells are 18 points tall; in
            // iTextSharp a fixed height does not grow to fit longer content.
            cell.FixedHeight = 18f;

            return cell;
        }

        /// <summary>
        /// Parses an HTML color string through System.Drawing, e.g. "#FFFFFF" becomes
        /// BaseColor(255, 255, 255).
        /// </summary>
        public BaseColor GetColor(string htmlColor)
        {
            System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(htmlColor);
            return new BaseColor(color);
        }

        public Font HeaderFont()
        {
            return FontFactory.GetFont("Helvetica-Bold", 11, new BaseColor(0, 0, 0));
        }

        public Font DetailsFont()
        {
            return FontFactory.GetFont("Helvetica", 10, new BaseColor(0, 0, 0));
        }

        public Font TableFont()
        {
            return FontFactory.GetFont("Helvetica", 10, new BaseColor(0, 0, 0));
        }

        public Font FooterFont()
        {
            return FontFactory.GetFont("Helvetica", 7, new BaseColor(0, 0, 0));
        }

        /// <summary>
        /// These constants are used as case labels in GetFont and GetStyle, so they must stay
        /// compile-time constants.
        /// </summary>
        public const int NORMAL = 7;
        public const int SMALL_ITALIC = 8;
    }

    /// <summary>
    /// One row of report content; ParentID and SortOrder allow rows to be arranged as an ordered
    /// tree.
    /// </summary>
    public class ReportData
    {
        public long ID { get; set; }
        /// <summary>
        /// Null marks a row that has no parent.
        /// </summary>
        public long? ParentID { get; set; }
        public string Description { get; set; }
        public string LevelType { get; set; }
        public int SortOrder { get; set; }
        public bool HideInReport { get; set; }
        public int HeadingLevel { get; set; }
        /// <summary>
        /// The answer list may hold several entries, alongside the isMultipleAnswers flag.
        /// </summary>
        public List<ReportDataAnswers> Answers { get; set; }
        public bool isMultipleAnswers { get; set; }
        public string AlternateDescription { get; set; }
        public bool IsCritical { get; set; }
        public bool IsPrinted { get; set; }
    }

    /// <summary>
    /// A single answer to a report row, with optional formula output, color, scale, table data and
    /// images.
    /// </summary>
    public class ReportDataAnswers
    {
        public string Description { get; set; }
        public string Observation { get; set; }
        public string FormulaDescription { get; set; }
        /// <summary>
        /// Nullable so that a missing result stays distinct from zero.
        /// </summary>
        public decimal? FormulaResultValue { get; set; }
        public string BookMark { get; set; }
        public bool IsExecuted { get; set; }
        public bool IsFreeText { get; set; }
        public bool? isDynamicAnswer { get; set; }
        public string ColorCode { get; set; }
        public decimal? Scale { get; set; }
        public DataTable DynamicDescription { get; set; }
        public Dictionary<string, string> Images { get; set; }
        public long InspectionAssetID { get; set; }
    }
}
