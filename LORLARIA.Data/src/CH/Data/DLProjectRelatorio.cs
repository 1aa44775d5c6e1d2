using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

namespace CH.Data
{
    /// <summary>
    /// The report (relatorio) templates' mapping items: which view field fills which control.
    /// </summary>
    public static class DLProjectRelatorio
    {
        /// <summary>
        /// The mapping items of one report template; an unknown template id gives an empty list.
        /// </summary>
        public static List<CH_tblTemplateMapingItem> GetTemplateMappingItemforRelatorio(int templateId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.CH_tblTemplateMapingItem.Where(a => a.RelatorioTemplateId == templateId).ToList();
            }
        }
    }
}
