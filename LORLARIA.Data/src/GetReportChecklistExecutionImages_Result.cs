namespace LORLARIA.Data
{
    /// <summary>
    /// Holds only text fields: Description, Observations and ImageName.
    /// </summary>
    public class GetReportChecklistExecutionImages_Result
    {
        /// <summary>
        /// Defines the value on Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Defines the value on Observations
        /// </summary>
        public string Observations { get; set; }

        /// <summary>
        /// Defines the property of ImageName
        /// </summary>
        public string ImageName { get; set; }
    }
}
