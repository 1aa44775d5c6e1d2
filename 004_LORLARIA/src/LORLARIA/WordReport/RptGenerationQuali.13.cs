namespace LORLARIA.WordReport
{
    using OpenXmlPowerTools;
    using LORLARIA.BusinessObjects;
    using LORLARIA.TranslationLayer;
    using WELMERIA.Utilities;
    using WELMERIA.Utilities.Logs;
    using LORLARIA.WordReport.DataSource;
    using DocumentFormat.OpenXml.Wordprocessing;
    using iTextSharp.text;
    using PdfSharp;
    using System.IO.Compression;
    public partial class RptGenerationQuali : AutoTableGeneration
    {
    }
}
