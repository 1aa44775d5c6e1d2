/*
 * Pairs a status ID with its Description text.
 */
namespace LORLARIA.Data
{
    public partial class udp_GetAllTaskStatusForTaskWorkFlowDetails_Result
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
