/*
 * Gives id, description and sort order for each of four levels, wbs, segment, sub-segment and
 * element, all as strings.
 */
namespace LORLARIA.Entity
{
    public class SSOWBSDetailsResponse
    {
        public string wbs_ID { get; set; }
        public string wbsDescription { get; set; }
        /// <summary>
        /// Sort orders are strings, so ordering by them compares text: "10" comes before "9" unless
        /// parsed first.
        /// </summary>
        public string wbsSortOrder { get; set; }
        public string segment_ID { get; set; }
        public string segmentDescription { get; set; }
        public string segmentSortOrder { get; set; }
        public string subSegment_ID { get; set; }
        public string subSegmentDescription { get; set; }
        public string subSegmentSortOrder { get; set; }
        public string element_ID { get; set; }
        public string elementDescription { get; set; }
        public string elementSortOrder { get; set; }
    }
}
