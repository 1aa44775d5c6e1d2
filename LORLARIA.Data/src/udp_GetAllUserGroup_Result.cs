/*
 * Pairs an ID with a Description, the same shape as
 * udp_GetAllUserGroupForTaskWorkFlowDetails_Result.
 */
namespace LORLARIA.Data
{
    public partial class udp_GetAllUserGroup_Result
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
