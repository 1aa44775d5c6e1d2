/*
 * Holds filter values as plain settable properties: dates, status, type and id values as strings,
 * and two flags for closed and downloaded inspections. Nothing here parses or validates them.
 */
namespace LORLARIA.Business
{
    public class BaseFilters
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string commonFilter { get; set; }
        public bool isShowClosedInspection { get; set; }
        public string inspectionStatus { get; set; }
        public string taskStatus { get; set; }
        public string taskType { get; set; }
        public bool isShowDownloadedInspection { get; set; }
        public string productID { get; set; }
        public string checklistID { get; set; }
        public string objectIds { get; set; }
        public string branchIds { get; set; }
    }
}
