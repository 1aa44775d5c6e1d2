/*
 * Adds to the CH_tblTemplateMapingItem repository reads of mappings by report template or template
 * item, a main template version lookup, static control grids, save, insert and update that return
 * ints, and deletes by template or by a list of ids.
 */
using CH.Business;
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLReportMapping : IRepository<CH_tblTemplateMapingItem>
    {
        List<ReportMapping> GetReportMappingBasedOnReportTemplateID(int reportTemplateId);

        int GetMainTemplateVersionId(int reportTemplateId);

        List<TemplateMappingGrids> GetStaticControlsOfReportMapping();

        int SaveReportMappingItem(CH_tblTemplateMapingItem reportMapping);

        int InsertData(CH_tblTemplateMapingItem reportMapping);

        int UpdateData(CH_tblTemplateMapingItem reportMapping);

        List<CH_tblTemplateMapingItem> GetReportMappingBasedOnTemplateItemID(int templateItemID);

        void DeleteReportMapping(int reportTemplateId);

        /// <summary>
        /// Finds one mapping by template id and control name rather than by the mapping's own id.
        /// </summary>
        CH_tblTemplateMapingItem GetReportTemplateMapping(int templateId, string controlName);

        /// <summary>
        /// Returns a single bool for the whole list of ids.
        /// </summary>
        bool DeleteReportTemplateMappingIds(List<int> ids, int templateId);
    }
}
