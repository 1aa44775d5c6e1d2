/*
 * Copies the document-present settings of a checklist configuration into a checklist execution. It
 * reads the configured rows through BLChecklistConfigDocumentPresent and passes them, with the
 * execution ID and user ID, to the data layer, returning that layer's long result.
 */
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLExecDocumentPresent
    {
        private readonly IDLDLExecDocumentPresent _IDLDLExecDocumentPresent;
        public BLExecDocumentPresent()
        {
            _IDLDLExecDocumentPresent = new DLExecDocumentPresent();
        }

        public long SaveDocumentExecutionDetials(long ID_PI_ChecklistConfiguration, long ID_PI_CHECKLISTEXECUTIONDETAILS, int userID)
        {
            BLChecklistConfigDocumentPresent objBLDocPre = new BLChecklistConfigDocumentPresent();
            List<ChecklistConfigDocumentPresent> objChkConfigDocPre = new List<ChecklistConfigDocumentPresent>();
            objChkConfigDocPre = objBLDocPre.GetDocumentByID(ID_PI_ChecklistConfiguration);

            return _IDLDLExecDocumentPresent.SaveChecklistDocumentExecutionDetials(objChkConfigDocPre, ID_PI_CHECKLISTEXECUTIONDETAILS, userID);
        }
    }
}
