/*
 * Replaces the document-present rows recorded for one checklist execution. It loads the current
 * rows, removes them through the inherited Repository Remove, and then adds one new row for each
 * incoming document.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLExecDocumentPresent : Repository<EXECDOCUMENTPRESENT>, IDLDLExecDocumentPresent
    {
        public long SaveChecklistDocumentExecutionDetials(List<LORLARIA.Entity.ChecklistConfigDocumentPresent> lstDoc, long ID_PI_CHECKLISTEXECUTIONDETAILS, int userID)
        {
            List<EXECDOCUMENTPRESENT> lstGet = new List<EXECDOCUMENTPRESENT>();

            lstGet = GetConfigDocumentPresentDetails(ID_PI_CHECKLISTEXECUTIONDETAILS);

            // Old rows are removed only when the new list has items. With two new items and three
            // stored rows, three are removed and two are added, but an empty list keeps all three.
            if (lstDoc.Count > 0)
            {
                foreach (EXECDOCUMENTPRESENT item in lstGet)
                {
                    Remove(item);
                }
            }

            foreach (ChecklistConfigDocumentPresent item in lstDoc)
            {
                EXECDOCUMENTPRESENT objStep = new EXECDOCUMENTPRESENT();
                objStep.ID_PI_CHECKLISTEXECUTIONDETAILS = ID_PI_CHECKLISTEXECUTIONDETAILS;
                objStep.ID_DOCUMENTPRESENT = item.ID_DOCUMENTPRESENT;
                // Each new row gets the local clock time and the calling user, not values from the
                // incoming item.
                objStep.CREATIONDATE = System.DateTime.Now;
                objStep.CREATORUSERID = userID;
                Add(objStep);
            }

            return ID_PI_CHECKLISTEXECUTIONDETAILS;
        }

        public List<EXECDOCUMENTPRESENT> GetConfigDocumentPresentDetails(long ID_PI_CHECKLISTEXECUTIONDETAILS)
        {
            using (var DLT = new pidevEntities())
            {
                return DLT.EXECDOCUMENTPRESENTs.Where(a => a.ID_PI_CHECKLISTEXECUTIONDETAILS == ID_PI_CHECKLISTEXECUTIONDETAILS).ToList();
            }
        }

    }
}
