/*
 * Stores one version of a sub-template: its document path, a text VersionId and who last changed
 * it and when. Because VersionId is a string, ordinal ordering puts "10" before "9", so any
 * numeric ordering must parse it first.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblRelatorioSubTemplateVersion
    {
        public CH_tblRelatorioSubTemplateVersion()
        {
        }
    
        public int RelatorioSubTemplateVersionId { get; set; }
        public int RelatorioSubTemplateId { get; set; }
        public string DocumentSubTemplatePath { get; set; }
        public string VersionId { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblRelatorioSubTemplate CH_tblRelatorioSubTemplate { get; set; }
    }
}
