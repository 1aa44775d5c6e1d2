namespace LORLARIA.Business
{
    /// <summary>
    /// Daily averages of the chosen period beside those of its reference (homologous) period.
    /// </summary>
    public class HomologAverageData
    {
        public string HomologPeriod { get; set; }
        public string CurrentPeriod { get; set; }
        public decimal AvgHomoInspectionCount { get; set; }
        public decimal AvgHomoNegativeResponses { get; set; }
        public decimal AvgHomoTaskCount { get; set; }
        public decimal AvgInspectionCount { get; set; }
        public decimal AvgNegativeResponses { get; set; }
        public decimal AvgTaskCount { get; set; }
    }
}
