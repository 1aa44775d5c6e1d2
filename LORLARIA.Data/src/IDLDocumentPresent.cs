/*
 * Declares the data-layer contract for DOCUMENTPRESENT records: lookup, full and paged listings,
 * insert, update, and int-returning duplicate and dependency checks.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    public interface IDLDocumentPresent : IRepository<DOCUMENTPRESENT>
    {
        DOCUMENTPRESENT GetDocumentbyID(long ID);
        List<DOCUMENTPRESENT> GetAllDocuments();
        List<DOCUMENTPRESENT> GetAllDocumentsPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(DOCUMENTPRESENT objDocument);
        long UpdateData(DOCUMENTPRESENT objDocument);
        /// <summary>
        /// The duplicate check is scoped by client id besides the record id and description.
        /// </summary>
        int CheckDuplicateRecords(int ClientID,long ID, string Description);
        int CheckDependencyRecords(int ID);
    }
}
