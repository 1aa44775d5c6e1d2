/*
 * Manages the report-template rows tied to one checklist configuration. Saving copies each
 * entity-layer item into a new data row and adds it through the inherited Repository Add. Reads
 * and bulk deletes each open their own pidevEntities context and filter on
 * ID_PI_CHECKLISTCONFIGURATION.
 */
using LORLARIA.Data;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLChecklistConfigReportTemplate : Repository<CHECKLISTCONFIGREPORTTEMPLATE>, IDLDLChecklistConfigReportTemplate
    {
        public void SaveDocumentDetails(List<LORLARIA.Entity.ChecklistConfigReportTemplate> lstDetails)
        {
            // The count check skips the loop for an empty list, but a null list throws here.
            if (lstDetails.Count > 0)
            {
                foreach (var item in lstDetails)
                {
                    CHECKLISTCONFIGREPORTTEMPLATE objStep = new CHECKLISTCONFIGREPORTTEMPLATE();

                    objStep.ID_PI_CHECKLISTCONFIGURATION = item.ID_PI_CHECKLISTCONFIGURATION;
                    objStep.CREATORUSERID = item.CREATORUSERID;
                    // Copies the template ID carried by each item next to its configuration ID, so
                    // one configuration can have several template rows.
                    objStep.RelatorioTemplateId_CH_tblRelatorioTemplate = item.RelatorioTemplateId_CH_tblRelatorioTemplate;
                    objStep.CREATIONDATE = item.CREATIONDATE;

                    Add(objStep);
                }
            }
        }

        public List<CHECKLISTCONFIGREPORTTEMPLATE> GetReportsDetailsByID(long ID)
        {
            using (var DLT = new pidevEntities())
            {
                return DLT.CHECKLISTCONFIGREPORTTEMPLATEs.Where(a => a.ID_PI_CHECKLISTCONFIGURATION == ID).ToList();
            }
        }

        public long DeleteReportsDetailsByID(long ID)
        {
            using (var DLT = new pidevEntities())
            {
                // Matches are loaded into a list first, so the removals do not run against the
                // open query.
                foreach (CHECKLISTCONFIGREPORTTEMPLATE item in DLT.CHECKLISTCONFIGREPORTTEMPLATEs.Where(a => a.ID_PI_CHECKLISTCONFIGURATION == ID).ToList())
                {
                    // The entity this context loaded is the one removed.
                    DLT.CHECKLISTCONFIGREPORTTEMPLATEs.Remove(item);
                }
                // A single SaveChanges deletes all matches together, and the passed ID is returned
                // whether or not any row existed.
                DLT.SaveChanges();
                return ID;
            }
        }
    }
}
