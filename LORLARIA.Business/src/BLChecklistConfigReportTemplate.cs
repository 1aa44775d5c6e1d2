/*
 * Replaces the report templates linked to a checklist configuration: reads the current links,
 * removes them through the data layer, then saves the new list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLChecklistConfigReportTemplate
    {
        private readonly IDLDLChecklistConfigReportTemplate _IDLReportDetails;
        public BLChecklistConfigReportTemplate()
        {
            _IDLReportDetails = new DLChecklistConfigReportTemplate();
        }

        /// <summary>
        /// Takes the configuration ID from lstDetails[0], so an empty list throws. The new rows are
        /// saved only when that first element's RelatorioTemplateId_CH_tblRelatorioTemplate is
        /// above 0, so passing one entry with 0 just clears every link.
        /// </summary>
        public void SaveReportDetails(List<ChecklistConfigReportTemplate> lstDetails)
        {
            // delete the report templates already saved for this checklist configuration
            if (GetReportsDetailsByID(lstDetails[0].ID_PI_CHECKLISTCONFIGURATION).Count > 0)
            {

                DeleteReportsDetailsByID(lstDetails[0].ID_PI_CHECKLISTCONFIGURATION);
            }
            if (lstDetails[0].RelatorioTemplateId_CH_tblRelatorioTemplate > 0)
            {
                _IDLReportDetails.SaveDocumentDetails(lstDetails);
            }
        }

        /// <summary>
        /// Projects the data-layer rows into ChecklistConfigReportTemplate entities, copying five
        /// fields.
        /// </summary>
        public List<ChecklistConfigReportTemplate> GetReportsDetailsByID(long ID)
        {
            return _IDLReportDetails.GetReportsDetailsByID(ID).Select(a => new ChecklistConfigReportTemplate
            {
                ID = a.ID,
                ID_PI_CHECKLISTCONFIGURATION = a.ID_PI_CHECKLISTCONFIGURATION,
                CREATORUSERID = a.CREATORUSERID,
                CREATIONDATE = a.CREATIONDATE,
                RelatorioTemplateId_CH_tblRelatorioTemplate = a.RelatorioTemplateId_CH_tblRelatorioTemplate
            }).ToList<ChecklistConfigReportTemplate>();
        }
        /// <summary>
        /// Removes each linked row one at a time and returns the input ID unchanged.
        /// </summary>
        public long DeleteReportsDetailsByID(long ID)
        {
            foreach (CHECKLISTCONFIGREPORTTEMPLATE objReportTemplateData in _IDLReportDetails.GetReportsDetailsByID(ID))
            {
                _IDLReportDetails.Remove(objReportTemplateData);
            }
            return ID;
        }
    }
}
