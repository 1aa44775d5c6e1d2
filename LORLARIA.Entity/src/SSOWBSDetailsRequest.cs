/*
 * Holds a project code, a display level and three filter strings for wbs, segment and sub-segment
 * ids.
 */
namespace LORLARIA.Entity
{
    public class SSOWBSDetailsRequest
    {
        public string projectCode { get; set; }
        public string displayLevel { get; set; }
        public string wbsID_Filter { get; set; }
        public string segmentID_Filter { get; set; }
        public string subSegmentID_Filter { get; set; }
    }
}
