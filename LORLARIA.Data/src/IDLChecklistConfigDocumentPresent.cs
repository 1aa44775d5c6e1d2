namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    /// <summary>
    /// Contains all DL functions of Checklist Document Present
    /// </summary>
    public interface IDLChecklistConfigDocumentPresent : IRepository<CHECKLISTCONFIGDOCUMENTPRESENT>
    {
        /// <summary>
        /// Saves a whole list of document-present rows in one call.
        /// </summary>
        void SaveDocumentDetails(List<ChecklistConfigDocumentPresent> lstDetails);
        List<CHECKLISTCONFIGDOCUMENTPRESENT> GetDocumentByID(long ID);
        /// <summary>
        /// Removes document rows by ID and returns a long.
        /// </summary>
        long DeleteDocumentDetailsByID(long ID);
    }
}
