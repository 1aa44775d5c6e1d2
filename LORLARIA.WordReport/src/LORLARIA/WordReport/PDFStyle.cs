/*
 * Supplies iTextSharp fonts, colours and table-cell styling for PDF output, chosen by an integer
 * style value or by fixed accessor methods. Header styles 1 to 6 take their font and background
 * colours from the header entries of a FormatSettings instance, converted through
 * WelmeriaPDFGenerate.getColor. The remaining styles and the fixed accessors use hard-coded
 * Helvetica sizes and colours. GetFont and GetStyle are meant to be called with the same style
 * value, so that a cell's text and background match.
 */
using iTextSharp.text;
using System.Linq;

namespace LORLARIA.WordReport
{
    public class PDFStyle
    {
        #region Member variables
        /// <summary>
        /// Created once per PDFStyle. Styles 1 to 6 read entries 0, 1 and 2 of lstHeaders, so the
        /// list must hold at least three entries before those styles are requested; indexing past
        /// its end throws.
        /// </summary>
        private FormatSettings objFormat = new FormatSettings();
        
        #endregion
        #region Static Constants
        /// <summary>
        /// NORMAL and SMALL_ITALIC continue the numbering after header styles 1 to 6, so they can
        /// be passed as styleValue to GetFont and GetStyle.
        /// </summary>
        public const int NORMAL = 7;
        public const int SMALL_ITALIC = 8;
        #endregion
        #region font settings
        
        public iTextSharp.text.Font TitleFont()
        {
            // Bold white 16-point text, so it is only legible on a dark background such as the one
            // TitleColor returns.
            return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA_BOLD, 16, new iTextSharp.text.BaseColor(255, 255, 255));
        }
        public iTextSharp.text.BaseColor TitleColor()
        {
            return new iTextSharp.text.BaseColor(56, 86, 35);
        }

        /// <summary>
        /// Returns the font for the given style value, coloured from the configured headers where applicable
        /// </summary>
        /// <param name="styleValue"></param> 
        /// <returns></returns> 
        public iTextSharp.text.Font GetFont(int styleValue)
        {
            // Style 1 is bold 11-point in header 0's colour, and style 2 is bold 11-point in
            // header 1's colour. Styles 3 and 4 are regular 11-point in header 2's colour, and
            // style 5 is regular 9-point in the same colour. Styles 6, NORMAL and any unknown
            // value are plain 9-point with no colour given. For example, GetFont(4) returns the
            // same font as GetFont(3).
            switch (styleValue)
            {
                case 1:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA_BOLD, 11, new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[0].FONTCOLOR)));
                   
                case 2:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA_BOLD, 11, new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[1].FONTCOLOR)));
                case 3:             
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 11, new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].FONTCOLOR)));
                case 4:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 11, new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].FONTCOLOR)));
                case 5:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 9, new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].FONTCOLOR)));
                case 6:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 9);
                case NORMAL:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 9);
                case SMALL_ITALIC:
                    // This passes the italic style flag instead of a colour, so the text keeps the
                    // font factory's default colour.
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 8, iTextSharp.text.Font.ITALIC);
                default:
                    return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 9);                
            }
        }

        /// <summary>
        /// Returns the cell with background colour, middle vertical alignment and fixed height for the given style value
        /// </summary>
        /// <param name="cell"></param> 
        /// <param name="styleValue"></param> 
        /// <returns></returns> 
        public iTextSharp.text.pdf.PdfPCell GetStyle(iTextSharp.text.pdf.PdfPCell cell, int styleValue)
        {
            // Style 1 takes header 0's background, style 2 takes header 1's, and styles 3 to 6 all
            // take header 2's. NORMAL, SMALL_ITALIC and unknown values fall through to setting
            // only the alignment, so any background the caller set stays in place.
            switch (styleValue)
            {
                case 1:
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[0].BACKGROUNDCOLOR));
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 2:
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[1].BACKGROUNDCOLOR));
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 3:
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].BACKGROUNDCOLOR));
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 4:
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].BACKGROUNDCOLOR));
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 5:
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].BACKGROUNDCOLOR));
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case 6:
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(WelmeriaPDFGenerate.getColor(objFormat.lstHeaders[2].BACKGROUNDCOLOR));
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                case NORMAL:
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
                default:
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    break;
            }
            // Applied after the switch, so every style value, including unknown ones, gets an
            // 18-point row height, replacing any height the caller set.
            cell.FixedHeight = 18;
            // The cell passed in is changed in place and returned, so the call can be used inline
            // when adding it to a table.
            return cell;
        }
        /// <summary>
        /// Converts an HTML colour string to a PDF colour.
        /// </summary>
        public iTextSharp.text.BaseColor GetColor(string htmlColor)
        {
            // ColorTranslator accepts "#RRGGBB" strings and named colours; for example, "#FFFFFF"
            // yields white.
            return new iTextSharp.text.BaseColor(System.Drawing.ColorTranslator.FromHtml(htmlColor));
            
        }  
        /// <summary>
        /// Returns header font for details or table info
        /// </summary>
        /// <returns></returns> 
        public iTextSharp.text.Font HeaderFont()
        {
            // Same size and weight as style 1 in GetFont, but always black instead of taking a
            // configured header colour.
            return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA_BOLD, 11, new iTextSharp.text.BaseColor(0,0,0)); ;
        }
        /// <summary>
        /// Returns font for details
        /// </summary>
        /// <returns></returns> 
        public iTextSharp.text.Font DetailsFont()
        {
            return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 10, new iTextSharp.text.BaseColor(0, 0, 0));
        }
        /// <summary>
        /// Returns font for Table Records
        /// </summary>
        /// <returns></returns> 
        public iTextSharp.text.Font TableFont()
        {
            // Uses the same settings as DetailsFont, so table rows and detail text render
            // identically.
            return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 10, new iTextSharp.text.BaseColor(0, 0, 0));
        }
        /// <summary>
        /// Returns font for Footer Contents
        /// </summary>
        /// <returns></returns> 
        public iTextSharp.text.Font FooterFont()
        {
            // At 7 points this is the smallest font here, one point below SMALL_ITALIC.
            return iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 7, new iTextSharp.text.BaseColor(0, 0, 0));
        }
        #endregion    
    }
}
