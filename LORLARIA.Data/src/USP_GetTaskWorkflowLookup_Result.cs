/*
 * One result row of the task workflow lookup: id, name and description.
 */
namespace LORLARIA.Data
{
    public partial class USP_GetTaskWorkflowLookup_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
