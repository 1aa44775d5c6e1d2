/*
 * Links one sub-template to one service type, and both ids are nullable, so either side of a link
 * may be empty.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblRelatorioSubTemplateService
    {
        public CH_tblRelatorioSubTemplateService()
        {
        }
    
        public int RelatorioSubTemplateServiceId { get; set; }
        public Nullable<int> RelatorioSubTemplateId { get; set; }
        public Nullable<int> SubTemplateServiceId { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual CH_tblRelatorioSubTemplate CH_tblRelatorioSubTemplate { get; set; }
    }
}
