/*
 * Carries a module name and optional module id, together with an HTML string and a
 * GroupReportsType text.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAdminTemplate_Result
    {
        public string ModuleName { get; set; }
        public Nullable<int> ModuleId { get; set; }
        public string HTML { get; set; }
        public string GroupReportsType { get; set; }
    }
}
