/*
 * Holds one result row of activity and checklist names, assignee and assigner, a sort order and a
 * start date kept as text.
 */
namespace LORLARIA.Data
{
    public class GetBPMCreateInspectionMail_Result
    {
        public long Id { get; set; }
        public string ActivityName { get; set; }
        public string ChecklistName { get; set; }
        public string AssignedTo { get; set; }
        public string AssignedBy { get; set; }
        public int SortOrder { get; set; }
        public string StartDate { get; set; }
    }
}
