/*
 * Manages the document-present rows tied to one checklist configuration. Saving copies each
 * entity-layer item into a new data row and adds it through the inherited Repository Add. Reads
 * and bulk deletes each open their own pidevEntities context and filter on
 * ID_PI_CHECKLISTCONFIGURATION.
 */
using LORLARIA.Data;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLChecklistConfigDocumentPresent : Repository<CHECKLISTCONFIGDOCUMENTPRESENT>,IDLChecklistConfigDocumentPresent
    {
        public void SaveDocumentDetails(List<LORLARIA.Entity.ChecklistConfigDocumentPresent> lstDetails)
        {
            // An empty list adds nothing, and only the four copied fields are set on each new row.
            foreach (var item in lstDetails)
            {
                CHECKLISTCONFIGDOCUMENTPRESENT objStep = new CHECKLISTCONFIGDOCUMENTPRESENT();

                objStep.ID_DOCUMENTPRESENT = item.ID_DOCUMENTPRESENT;
                objStep.ID_PI_CHECKLISTCONFIGURATION = item.ID_PI_CHECKLISTCONFIGURATION;
                objStep.CREATORUSERID = item.CREATORUSERID;
                objStep.CREATIONDATE = item.CREATIONDATE;

                Add(objStep);
            }
        }

        public List<CHECKLISTCONFIGDOCUMENTPRESENT> GetDocumentByID(long ID)
        {
            using (var DLT = new pidevEntities())
            {
                return DLT.CHECKLISTCONFIGDOCUMENTPRESENTs.Where(a => a.ID_PI_CHECKLISTCONFIGURATION == ID).ToList();
            }
        }

        public long DeleteDocumentDetailsByID(long ID)
        {
            using (var DLT = new pidevEntities())
            {
                // ToList loads every match before any Remove, so the loop does not change the
                // query it is walking.
                foreach (CHECKLISTCONFIGDOCUMENTPRESENT item in DLT.CHECKLISTCONFIGDOCUMENTPRESENTs.Where(a => a.ID_PI_CHECKLISTCONFIGURATION == ID).ToList())
                {
                    // The entity this context loaded is the one removed.
                    DLT.CHECKLISTCONFIGDOCUMENTPRESENTs.Remove(item);
                }
                DLT.SaveChanges();
                // Returns the ID it was given, not a count of deleted rows, even when nothing
                // matched.
                return ID;
            }
        }
    }
}
