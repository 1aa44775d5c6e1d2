namespace LORLARIA.WordReport
{
    using DocumentFormat.OpenXml.Wordprocessing;
    using PI.TranslationLayer;
    using LORLARIA.WordReport.DataSource;
    using WELMERIA.Utilities;

    public partial class RptGenerationElevator : AutoTableGeneration
    {
    }
}
