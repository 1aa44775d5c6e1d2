/*
 * Pairs a user group ID with its Description text.
 */
namespace LORLARIA.Data
{
    public partial class udp_GetAllUserGroupForTaskWorkFlowDetails_Result
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
