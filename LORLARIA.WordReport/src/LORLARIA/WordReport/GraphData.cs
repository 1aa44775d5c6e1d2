/*
 * Plain data holder with five settable properties and no logic: a level name, a percentage and an
 * answer count as doubles, and two integer maximum counts.
 */
namespace LORLARIA.WordReport
{
    using LORLARIA.WordReport.DataSource;
    using OpenXmlPowerTools;
    using WELMERIA.Utilities;
    using LORLARIA.TranslationLayer;
    using Microsoft.Office.Interop.Word;
    public class GraphData
    {
        public string LevelName { get; set; }

        public double percentage { get; set; }

        public double AnswersCount { get; set; }

        public int MaxAnswersCount { get; set; }

        public int ChartMaxAnswersCount { get; set; }
    }
}
