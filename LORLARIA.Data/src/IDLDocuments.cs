/*
 * Declares the data-layer contract for PI_Documents records, whose insert returns a Guid and whose
 * delete takes a Guid.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// DL Interface for Documents
    /// </summary>
    public interface IDLDocuments : IRepository<PI_Documents>
    {
        /// <summary>
        /// Filters by product, client and an isPublicAccess flag, and writes recordCount back
        /// through ref.
        /// </summary>
        List<Documents> GetAllDocumentsList(int ProductId, int clientId, bool isPublicAccess, string filterCondition, int startIndex, int pageSize, string sorting, ref long recordCount);
        Guid InsertData(PI_Documents objData);
        void UpdateData(PI_Documents objData);
        void DeleteData(Guid id);
        /// <summary>
        /// Takes the id as a string, not a Guid.
        /// </summary>
        PI_Documents EditDocuments(string ID);
        int CheckDuplicateRecord(int clientId, string name);
    }
}
