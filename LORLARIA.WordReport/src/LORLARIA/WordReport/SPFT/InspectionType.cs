/*
 * Pairs an inspection label with a flag that marks its table row.
 */
namespace LORLARIA.WordReport.SPFT
{
    public class InspectionType
    {
        public string TypeName { get; set; }
        public bool Used { get; set; }
    }
}
