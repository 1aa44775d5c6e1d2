namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    /// <summary>
    /// Data Layer Function For Checklist Execution Document Preset
    /// </summary>
    public interface IDLDLExecDocumentPresent : IRepository<EXECDOCUMENTPRESENT>
    {
        /// <summary>
        /// Saves execution documents against one execution-detail id and records the user.
        /// </summary>
        long SaveChecklistDocumentExecutionDetials(List<ChecklistConfigDocumentPresent> lstDoc, long ID_PI_CHECKLISTEXECUTIONDETAILS, int userID);
    }
}
