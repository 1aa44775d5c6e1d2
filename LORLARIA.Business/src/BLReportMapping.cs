/*
 * Reads and writes the mappings between report template placeholders (control names) and data
 * fields. SaveReportMapping updates the field name of the first existing mapping found for each
 * item's TemplateItemId. SaveReportMappingWhenImportFile reconciles a template's mappings with the
 * placeholders found in an imported file: each name is updated or inserted, and the collected IDs
 * are then handed to a delete call for that template. The readers wrap any exception with
 * PIException without a separate WebFaultException pass-through. The save methods have no
 * exception handling.
 */
using System;
using CH.Business;
using LORLARIA.Entity;
using System.Collections.Generic;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    public class BLReportMapping
    {
        private readonly IDLReportMapping _IDLReportMapping;
        public BLReportMapping()
        {
            _IDLReportMapping = new DLReportMapping();
        }

        public List<ReportMapping> GetReportMappingBasedOnReportTemplateID(int reportTemplateId)
        {
            try
            {
                // Every exception, including a WebFaultException, is wrapped by PIException here.
                return _IDLReportMapping.GetReportMappingBasedOnReportTemplateID(reportTemplateId);
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetReportMappingBasedOnReportTemplateID");
            }
        }

        public List<TemplateMappingGrids> GetStaticControlsOfReportMapping()
        {
            try
            {
                return _IDLReportMapping.GetStaticControlsOfReportMapping();
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetStaticControlsOfReportMapping");
            }
        }

        public int GetMainTemplateVersionId(int reportTemplateId)
        {
            // No exception handling; data-layer failures reach the caller as they are.
            return _IDLReportMapping.GetMainTemplateVersionId(reportTemplateId);
        }

        public bool SaveReportMapping(List<ReportMapping> reportMapping)
        {
            foreach (var item in reportMapping)
            {
                // Mappings are looked up by TemplateItemId and only the first match is changed;
                // items with no stored mapping are skipped.
                var reportMap = _IDLReportMapping.GetReportMappingBasedOnTemplateItemID(item.TemplateItemId);

                if (reportMap != null && reportMap.Count > 0)
                {
                    reportMap[0].TemplateItemId = reportMap[0].TemplateItemId;
                    // FieldName is the only value taken from the incoming item.
                    reportMap[0].FieldName = item.FieldName;
                    reportMap[0].ControlName = reportMap[0].ControlName;
                    _IDLReportMapping.SaveReportMappingItem(reportMap[0]);
                }
            }
            // The method returns true whenever the loop completes, including for an empty input
            // list.
            return true;
        }

        public bool SaveReportMappingWhenImportFile(List<string> lstPlaceHolder, int reportTemplateId)
        {
            var lstMappingId = new List<int>();
            foreach (var s in lstPlaceHolder)
            {
                // Looks up the mapping by template ID and placeholder name; if none is found, a
                // blank mapping object is used.
                var obj = _IDLReportMapping.GetReportTemplateMapping(reportTemplateId, s);
                if (obj == null)
                {
                    obj = new CH_tblTemplateMapingItem();
                }
                // An existing mapping (TemplateItemId above 0) is sent to UpdateData unchanged,
                // and the ID returned is kept.
                if (obj.TemplateItemId > 0)
                {
                    obj.TemplateItemId = obj.TemplateItemId;
                    var resMapping = _IDLReportMapping.UpdateData(obj);
                    lstMappingId.Add(resMapping);
                }
                else
                {
                    // New placeholders get ControlType "PLACEHOLDER" and FieldName "0" until they
                    // are mapped through SaveReportMapping.
                    obj.RelatorioTemplateId = reportTemplateId;
                    obj.TemplateItemId = 0;
                    obj.ControlName = s;
                    obj.ControlType = "PLACEHOLDER";
                    obj.FieldName = "0";
                    var resMapping = _IDLReportMapping.InsertData(obj);
                    lstMappingId.Add(resMapping);
                }
            }
            // Receives every mapping ID touched in this import along with the template ID. An
            // empty placeholder list passes an empty ID list.
            _IDLReportMapping.DeleteReportTemplateMappingIds(lstMappingId, reportTemplateId);
            // The method reports false once the loop and the delete call complete.
            return false;
        }

        public void DeleteTemplateMappingItems(int ID)
        {
            try
            {
                _IDLReportMapping.DeleteReportMapping(ID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee)
            {
                throw ee;
            }
            catch (Exception)
            {
                // Any exception other than a WebFaultException is replaced by the
                // Msg_DependencyRecords fault, and the original exception is not passed on.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteReportTemplate");
            }
        }
    }
}
