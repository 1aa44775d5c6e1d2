/*
 * Defines one report sub-template with its name, notes, optional report type and natureza, service
 * type id and audit stamps. The constructor starts its five collections empty: merge details,
 * sub-reports built from it, linked services, stored versions and mapping items. The class holds
 * no document path of its own; paths are kept on the version rows in
 * CH_tblRelatorioSubTemplateVersion.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblRelatorioSubTemplate
    {
        public CH_tblRelatorioSubTemplate()
        {
            this.CH_TblMastTemplateMergeDetails = new HashSet<CH_TblMastTemplateMergeDetails>();
            this.CH_tblProjectSubReport = new HashSet<CH_tblProjectSubReport>();
            this.CH_tblRelatorioSubTemplateService = new HashSet<CH_tblRelatorioSubTemplateService>();
            this.CH_tblRelatorioSubTemplateVersion = new HashSet<CH_tblRelatorioSubTemplateVersion>();
            this.CH_tblSubTemplateMapingItem = new HashSet<CH_tblSubTemplateMapingItem>();
        }
    
        public int RelatorioSubTemplateId { get; set; }
        public string RelatorioSubTemplate { get; set; }
        public string Observation { get; set; }
        public Nullable<int> RelatorioTypeId { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// ServiceTypeId is a plain int while RelatorioTypeId and NaturezaId are nullable, so only
        /// the service type always holds a value, and it is 0 on a new instance.
        /// </summary>
        public int ServiceTypeId { get; set; }
        public Nullable<int> NaturezaId { get; set; }
    
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastRelatorioType CH_tblMastRelatorioType { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual ICollection<CH_TblMastTemplateMergeDetails> CH_TblMastTemplateMergeDetails { get; set; }
        public virtual ICollection<CH_tblProjectSubReport> CH_tblProjectSubReport { get; set; }
        public virtual ICollection<CH_tblRelatorioSubTemplateService> CH_tblRelatorioSubTemplateService { get; set; }
        public virtual ICollection<CH_tblRelatorioSubTemplateVersion> CH_tblRelatorioSubTemplateVersion { get; set; }
        public virtual ICollection<CH_tblSubTemplateMapingItem> CH_tblSubTemplateMapingItem { get; set; }
    }
}
