/*
 * Holds one paged row: a long hdn_OrgHierarchyID, then hdn_OrgName and three name strings with
 * SOHT_, SOH_ and SOHP_ prefixes.
 */
namespace LORLARIA.Data
{
    public partial class udp_OrgHierarchy_sel_paging_Result
    {
        public long hdn_OrgHierarchyID { get; set; }
        public string hdn_OrgName { get; set; }
        public string SOHT_OrgHierarchyName { get; set; }
        public string SOH_OrgName { get; set; }
        public string SOHP_OrgName { get; set; }
    }
}
