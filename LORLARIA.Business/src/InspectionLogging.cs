namespace LORLARIA.Business
{
    /// <summary>
    /// The upload result of one row of an import sheet ("Success" or "Error").
    /// </summary>
    public class InspectionLogging
    {
        public string CaptureLog { get; set; }
    }
}
