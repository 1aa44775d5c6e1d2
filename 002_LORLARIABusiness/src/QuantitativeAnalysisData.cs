namespace LORLARIA.Business
{
    /// <summary>
    /// Totals of one date bucket of the quantitative analysis; Description names the bucket (a
    /// day, a date range, a month or a year).
    /// </summary>
    public class QuantitativeAnalysisData
    {
        public string Description { get; set; }
        public int InspectionCount { get; set; }
        public int NegativeResponses { get; set; }
        public int TaskCount { get; set; }
    }
}
