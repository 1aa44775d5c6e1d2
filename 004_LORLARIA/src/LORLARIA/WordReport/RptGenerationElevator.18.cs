namespace LORLARIA.WordReport
{
    using DocumentFormat.OpenXml.Wordprocessing;
    using PI.TranslationLayer;
    using PI.TranslationLayer.DataModel;
    using PI.TranslationLayer.DataModel.UIControls;
    using LORLARIA.WordReport.DataSource;
    using LORLARIA.WordReport.Validators;
    using WELMERIA.Utilities;

    public partial class RptGenerationElevator : AutoTableGeneration
    {
    }
}
