/*
 * Carries a module name and ID together with HTML text and a report-type string.
 */
namespace LORLARIA.Entity
{
    public class AdminTemplate
    {
        public string ModuleName { get; set; }
        public int ModuleId { get; set; }
        public string HtmlText { get; set; }
        public string GroupReportsType { get; set; }
    }
}
