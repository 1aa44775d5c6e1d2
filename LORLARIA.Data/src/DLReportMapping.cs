/*
 * Reads and writes the CH_tblTemplateMapingItem rows that link a report template's controls to
 * field names. Two lookups sit beside them: the non-id columns of PI_dvTemplateMappingGrids and a
 * template's highest version id. Each query opens its own pidevEntities context and disposes it
 * before returning, so the entities it returns are no longer tracked by that context. Single-row
 * inserts and updates go through the inherited Add and Update. Bulk deletes by template load the
 * rows, call RemoveRange and save, all in one context.
 */
using System.Data.Entity;
using System.Linq;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web;
using System.Data;
using System.Transactions;

namespace LORLARIA.Data
{
    public class DLReportMapping : Repository<CH_tblTemplateMapingItem>, IDLReportMapping
    {
        #region Get Template Mapping Report

        /// <summary>
        /// Projects each mapping of the template into a ReportMapping that carries only its item
        /// id, template id, control name and field name; an unknown template id gives an empty
        /// list.
        /// </summary>
        public List<ReportMapping> GetReportMappingBasedOnReportTemplateID(int reportTemplateId)
        {
            List<ReportMapping> objReportMappingList = new List<ReportMapping>();
            using (var context = new pidevEntities())
            {
                objReportMappingList = context.CH_tblTemplateMapingItem.Where(a => a.RelatorioTemplateId == reportTemplateId).Select(a => new ReportMapping()
                {
                    TemplateItemId = a.TemplateItemId,
                    RelatorioTemplateId = a.RelatorioTemplateId,
                    ControlName = a.ControlName,
                    FieldName = a.FieldName,

                }).ToList();
            }
            return objReportMappingList;
        }
        public List<TemplateMappingGrids> GetStaticControlsOfReportMapping()
        {
            List<TemplateMappingGrids> ReportMappingStaticList = new List<TemplateMappingGrids>();
            using (var context = new pidevEntities())
            {
                // Keeps only grid columns whose name does not end in "Id", so ClientId would be
                // left out while ClientName stays, and returns just each column's name and type.
                ReportMappingStaticList = context.PI_dvTemplateMappingGrids.Where(a => a.ColumnName.EndsWith("Id") == false).Select(a => new TemplateMappingGrids()
                {
                    ColumnName = a.ColumnName,
                    ColumnType = a.ColumnType
                }).ToList();
            }
            return ReportMappingStaticList;
        }
        /// <summary>
        /// Returns the largest RelatorioTemplateVersionId among the template's versions, for
        /// example 12 when the template has versions 9, 11 and 12.
        /// </summary>
        public int GetMainTemplateVersionId(int reportTemplateId)
        {
            int reportVersionId = 0;
            using (var context = new pidevEntities())
            {
                // The ids are read as nullable ints, so a template with no versions returns 0.
                reportVersionId = context.CH_tblRelatorioTemplateVersion.Where(a => a.RelatorioTemplateId == reportTemplateId).Select(a => (int?)a.RelatorioTemplateVersionId).Max() ?? 0;
            }
            return reportVersionId;
        }

        #endregion

        #region CRUD Operation

        #region For Checklist Mapping

        public List<CH_tblTemplateMapingItem> GetReportMappingBasedOnTemplateItemID(int templateItemID)
        {
            List<CH_tblTemplateMapingItem> mappingItemsList = new List<CH_tblTemplateMapingItem>();
            using (var context = new pidevEntities())
            {
                mappingItemsList = context.CH_tblTemplateMapingItem.Where(a => a.TemplateItemId == templateItemID).ToList();
            }
            return mappingItemsList;
        }
        /// <summary>
        /// Removes every mapping of the template with one RemoveRange and a single SaveChanges on
        /// the context that loaded them; a template with no mappings removes nothing.
        /// </summary>
        public void DeleteReportMapping(int reportTemplateId)
        {
            List<CH_tblTemplateMapingItem> objList = new List<CH_tblTemplateMapingItem>();
            using (var context = new pidevEntities())
            {
                objList = context.CH_tblTemplateMapingItem.Where(l => l.RelatorioTemplateId == reportTemplateId).ToList();
                if (objList != null)
                {
                    context.CH_tblTemplateMapingItem.RemoveRange(objList);
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Goes through the inherited Update, exactly as UpdateData does, and returns the
        /// TemplateItemId the entity holds afterwards.
        /// </summary>
        public int SaveReportMappingItem(CH_tblTemplateMapingItem reportMapping)
        {
            Update(reportMapping);
            return reportMapping.TemplateItemId;
        }
        /// <summary>
        /// The returned id is read from the entity after the inherited Add has run.
        /// </summary>
        public int InsertData(CH_tblTemplateMapingItem reportMapping)
        {
            Add(reportMapping);
            return reportMapping.TemplateItemId;
        }
        public int UpdateData(CH_tblTemplateMapingItem reportMapping)
        {
            Update(reportMapping);
            return reportMapping.TemplateItemId;
        }
        /// <summary>
        /// Returns the first mapping of the template with exactly this control name, or null when
        /// there is none.
        /// </summary>
        public CH_tblTemplateMapingItem GetReportTemplateMapping(int templateId, string controlName)
        {
            using (var context = new pidevEntities())
            {
                return context.CH_tblTemplateMapingItem.Where(a => a.RelatorioTemplateId == templateId && a.ControlName == controlName).FirstOrDefault();
            }

        }
        /// <summary>
        /// Keeps the listed mapping ids and deletes every other mapping of the template. With ids 3
        /// and 5 and stored items 3, 4 and 5, only item 4 is removed, and an empty list removes all
        /// of the template's mappings; the result is true whenever no exception is thrown.
        /// </summary>
        public bool DeleteReportTemplateMappingIds(List<int> ids, int templateId)
        {
            using (var Context = new pidevEntities())
            {
                List<CH_tblTemplateMapingItem> objReportTemplateMapping = Context.CH_tblTemplateMapingItem.Where(x => !ids.Contains(x.TemplateItemId) && x.RelatorioTemplateId == templateId).ToList();
                Context.CH_tblTemplateMapingItem.RemoveRange(objReportTemplateMapping);
                Context.SaveChanges();
                return true;
            }
        }

        #endregion

        #endregion
    }
}
