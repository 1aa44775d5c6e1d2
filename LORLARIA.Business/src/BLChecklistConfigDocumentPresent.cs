/*
 * Replaces the set of document-present rows attached to a checklist configuration, reading them
 * back as ChecklistConfigDocumentPresent entities and deleting them one by one through the data
 * layer.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLChecklistConfigDocumentPresent
    {
        private readonly IDLChecklistConfigDocumentPresent _IDLDocumentPresent;
        public BLChecklistConfigDocumentPresent()
        {
            _IDLDocumentPresent = new DLChecklistConfigDocumentPresent();
        }

        /// <summary>
        /// The configuration ID comes from the first element only, so the list must be non-empty.
        /// New rows are saved only when the first element's ID_DOCUMENTPRESENT is above 0, so a
        /// single entry with 0 just clears the configuration.
        /// </summary>
        public void SaveDocumentDetails(List<ChecklistConfigDocumentPresent> lstDetails)
        {
            // delete the documents already saved for this checklist configuration
            if (GetDocumentByID(lstDetails[0].ID_PI_CHECKLISTCONFIGURATION).Count > 0)
            {

                DeleteDocumentDetailsByID(lstDetails[0].ID_PI_CHECKLISTCONFIGURATION);
            }
            if (lstDetails[0].ID_DOCUMENTPRESENT > 0)
            {
                _IDLDocumentPresent.SaveDocumentDetails(lstDetails);
            }
        }

        public List<ChecklistConfigDocumentPresent> GetDocumentByID(long ID)
        {
            return _IDLDocumentPresent.GetDocumentByID(ID).Select(a => new ChecklistConfigDocumentPresent
            {
                ID = a.ID,
                ID_PI_CHECKLISTCONFIGURATION = a.ID_PI_CHECKLISTCONFIGURATION,
                CREATORUSERID = a.CREATORUSERID,
                CREATIONDATE = a.CREATIONDATE,
                ID_DOCUMENTPRESENT = a.ID_DOCUMENTPRESENT
            }).ToList<ChecklistConfigDocumentPresent>();
        }
        /// <summary>
        /// Returns the ID it was given, not a count of removed rows.
        /// </summary>
        public long DeleteDocumentDetailsByID(long ID)
        {
            foreach (CHECKLISTCONFIGDOCUMENTPRESENT objref in _IDLDocumentPresent.GetDocumentByID(ID))
            {
                _IDLDocumentPresent.Remove(objref);
            }
            return ID;
        }
    }
}
