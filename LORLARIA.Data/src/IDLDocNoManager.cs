/*
 * Declares the data-layer contract for DocNoManager records: lookup, paged query, insert, update,
 * a string list per client, and both a delete and a logical delete.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLDocNoManager : IRepository<DocNoManager>
    {
        DocNoManager GetDocNoManager(long ID);
        List<DocNoManager> GetDocNoManagerPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(DocNoManager objDocument);
        long UpdateData(DocNoManager objDocument);
        List<string> GetAllDocNoManager(int clientId);
        long DeleteDocNoManager(long id);
        /// <summary>
        /// Shares clientId, documentType, year and ID with the existence check below.
        /// </summary>
        List<Lookup> GetDocumentTypeProducts(int clientId, int loginUserId, string documentType, int year, long ID);
        int CheckDocumentTypeExistBasedOnClientID(int clientId, string documentType, int year, long ID);
        /// <summary>
        /// Returns void, while DeleteDocNoManager returns a long.
        /// </summary>
        void LogicalDeleteForDocNoManager(long id);
    }
}
