/*
 * Adds to the CH_tblProjectDocuments repository a paged document list filtered by project, project
 * object, object, entity and text, lookups by id, and a duplicate count.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    using System.Transactions;

    public interface IDLProjectDocuments : IRepository<CH_tblProjectDocuments>
    {
        List<ProjectDocuments> GetProjectDocumentList(long projectId, long projectObjectId, long objectId, long entityId, string filterText, int pageIndex, int pageSize, out long recordCount);

        CH_tblProjectDocuments GetProjectDocumentbyId(long id);

        ProjectDocuments GetProjectDocumentDetailsbyId(long id);

        /// <summary>
        /// objectId, projectId and projectobjectId are nullable here, unlike in the list method,
        /// where they are plain longs.
        /// </summary>
        int GetDuplicateRecordCount(long id, long? objectId, long? projectId, long? projectobjectId, string documentName, string description);
    }
}
