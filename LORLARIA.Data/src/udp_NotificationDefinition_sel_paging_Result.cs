/*
 * Holds one row: a long id and two name strings, hdn_NotificationName and SND_NotificationName.
 */
namespace LORLARIA.Data
{
    public partial class udp_NotificationDefinition_sel_paging_Result
    {
        public long hdn_NotificationDefinitionID { get; set; }
        public string hdn_NotificationName { get; set; }
        public string SND_NotificationName { get; set; }
    }
}
