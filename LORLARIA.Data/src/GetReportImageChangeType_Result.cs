/*
 * Holds one report row pairing a before image with an after image.
 */
namespace LORLARIA.Data
{
    public class GetReportImageChangeType_Result
    {
        public string BeforeImage { get; set; }
        public string AfterImage { get; set; }
    }
}
