/*
 * Adds to the Transfer repository single-transfer lookups that return either the Transfer entity
 * or the Transfers model, a paged listing per establishment, insert, update and delete, current
 * location lookups, and duplicate and location dependency checks.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
namespace LORLARIA.Data
{
    public interface IDLTransfer : IRepository<Transfer>
    {
        Transfer GetTransfer(long ID);

        Transfer GetTransactionbyID(long ID);

        Transfers GetTransactionDetailsbyID(long ID);

        List<Transfers> GetAllTransactionsbyEstablishmentID(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long EstablishmentID, ref long RecordCount);

        long InsertData(Transfer objTransaction);

        long UpdateData(Transfer objTransaction);

        Transfer GetCurrentLocation(long EstablishmentID);

        int CheckDuplicateRecords(Transfers objData);

        Transfers GetCurrentLocationData(long EstablishmentID);

        /// <summary>
        /// Overloads the single-establishment method: passing a List&lt;long&gt; selects this one,
        /// which returns a list.
        /// </summary>
        List<Transfers> GetCurrentLocationData(List<long> EstablishmentID);
        /// <summary>
        /// Takes the establishment id beside the transfer id.
        /// </summary>
        long DeleteTransaction(long ID, long EstablishmentID);

        int CheckLocationDepedency(long LocationID);

        void DeleteAllTransactionByEstablishmentID(long EstablishmentID);
    }
}
