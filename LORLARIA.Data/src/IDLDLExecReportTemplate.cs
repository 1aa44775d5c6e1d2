/*
 * Declares the data-layer contract for EXECREPORTTEMPLATE records, saving report template lists
 * against one execution detail id and deleting by configuration id.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    /// <summary>
    /// Execution Execution Report Template
    /// </summary>
    public interface IDLDLExecReportTemplate : IRepository<EXECREPORTTEMPLATE>
    {
        /// <summary>
        /// Takes the whole list with one execution detail id and a user id, and returns a long.
        /// </summary>
        long SaveChecklistReportExecutionDetials(List<ChecklistConfigReportTemplate> lstDoc, long ID_PI_CHECKLISTEXECUTIONDETAILS, int userID);
        bool DeleteReportAndDocumentDetails(long configID);
    }
}
