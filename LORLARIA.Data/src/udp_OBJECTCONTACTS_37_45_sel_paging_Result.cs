/*
 * Same six members as the 36_45 contact row: a long hdn_ContactId, a non-nullable SOC_IsDefault
 * flag and four text fields.
 */
namespace LORLARIA.Data
{
    public partial class udp_OBJECTCONTACTS_37_45_sel_paging_Result
    {
        public long hdn_ContactId { get; set; }
        public bool SOC_IsDefault { get; set; }
        public string SOC_ContactName { get; set; }
        public string SOC_Role { get; set; }
        public string SOC_Phone { get; set; }
        public string SOC_Email { get; set; }
    }
}
