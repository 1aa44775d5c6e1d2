using System.Collections.Generic;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// The font and colours of the three heading levels of the PDF reports: lstHeaders[0] is
    /// the first level, [1] the second and [2] the third and lower ones.
    /// </summary>
    public class FormatSettings
    {
        public List<HeaderFormat> lstHeaders { get; set; }

        public FormatSettings()
        {
            lstHeaders = new List<HeaderFormat>
            {
                new HeaderFormat { FONTNAME = iTextSharp.text.FontFactory.HELVETICA_BOLD, FONTSIZE = 11, FONTCOLOR = "#FFFFFF", BACKGROUNDCOLOR = "#1F497D" },
                new HeaderFormat { FONTNAME = iTextSharp.text.FontFactory.HELVETICA_BOLD, FONTSIZE = 10, FONTCOLOR = "#000000", BACKGROUNDCOLOR = "#B8CCE4" },
                new HeaderFormat { FONTNAME = iTextSharp.text.FontFactory.HELVETICA, FONTSIZE = 9, FONTCOLOR = "#000000", BACKGROUNDCOLOR = "#DBE5F1" }
            };
        }
    }

    /// <summary>
    /// Font face, size and colours (HTML colour codes) of one heading level.
    /// </summary>
    public class HeaderFormat
    {
        public string FONTNAME { get; set; }
        public double FONTSIZE { get; set; }
        public string FONTCOLOR { get; set; }
        public string BACKGROUNDCOLOR { get; set; }
    }
}
