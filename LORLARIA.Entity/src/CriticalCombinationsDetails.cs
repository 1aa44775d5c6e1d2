/*
 * Stores one detail row of a critical combination, keyed by CriticalCombinationID, with an NC
 * count, an operation, a result and display text.
 */
namespace LORLARIA.Entity
{
    public partial class CriticalCombinationsDetails
    {
        public long ID { get; set; }
        public long CriticalCombinationID { get; set; }
        public int NCCount { get; set; }
        public string Operation { get; set; }
        public string Result { get; set; }
        public string DisplayText { get; set; }
    }
}
