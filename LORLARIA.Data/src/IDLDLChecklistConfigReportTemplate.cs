namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    /// <summary>
    /// Data Layer function for Report template on Check List
    /// </summary>
    public interface IDLDLChecklistConfigReportTemplate : IRepository<CHECKLISTCONFIGREPORTTEMPLATE>
    {
        /// <summary>
        /// Saves a list of report-template rows in one call.
        /// </summary>
        void SaveDocumentDetails(List<ChecklistConfigReportTemplate> lstDetails);
        List<CHECKLISTCONFIGREPORTTEMPLATE> GetReportsDetailsByID(long ID);
        /// <summary>
        /// Returns a long after removing report rows by ID.
        /// </summary>
        long DeleteReportsDetailsByID(long ID);
    }
}
