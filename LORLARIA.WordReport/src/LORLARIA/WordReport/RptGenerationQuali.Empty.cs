namespace LORLARIA.WordReport
{
    using OpenXmlPowerTools;
    using LORLARIA.TranslationLayer;
    using WELMERIA.Utilities;
    using LORLARIA.WordReport.DataSource;
    using DocumentFormat.OpenXml.Wordprocessing;
    using iTextSharp.text;
    using PdfSharp;
    using System.IO.Compression;
    public partial class RptGenerationQuali : AutoTableGeneration
    {
    }
}
