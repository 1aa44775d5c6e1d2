/*
 * Carries one task report row: task id, a nullable hdn_Row, due date and status as text, assignee
 * text and a nullable hdn_ImageCount.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllTaskList_Report2_Result
    {
        public long TaskId { get; set; }
        public Nullable<long> hdn_Row { get; set; }
        public string DueDate { get; set; }
        public string Status { get; set; }
        public string AssignedTo { get; set; }
        public Nullable<int> hdn_ImageCount { get; set; }
    }
}
