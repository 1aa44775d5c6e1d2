using System;

namespace LORLARIA.Entity.DashBoard
{
    /// <summary>
    /// Date filter chosen on the dashboard; the caller passes it as an int.
    /// </summary>
    public enum DateFilter
    {
        Today = 1,
        Yesterday = 2,
        ThisWeek = 3,
        LastWeek = 4,
        ThisMonth = 5,
        LastMonth = 6,
        ThisQuarter = 7,
        LastQuarter = 8,
        ThisYear = 9,
        LastYear = 10,
        LastYTD = 11
    }

    /// <summary>
    /// One inspection row read for the quantitative analysis.
    /// </summary>
    public class QuantitativeAnalysisDetails
    {
        public long ID { get; set; }
        public int TaskCount { get; set; }
        public int NegativeResponses { get; set; }
        public Nullable<DateTime> InspectionDate { get; set; }
    }

    /// <summary>
    /// Totals of one day, week, month or year bucket of the quantitative analysis.
    /// </summary>
    public class QuantitativeAnalysisData
    {
        public string Description { get; set; }
        public int InspectionCount { get; set; }
        public int NegativeResponses { get; set; }
        public int TaskCount { get; set; }
    }

    /// <summary>
    /// Daily averages of the current period beside those of the reference (homologous) period.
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
