/*
 * Adds to the PI_RequestType repository a lookup by id, a client-scoped paged listing, insert,
 * update, duplicate and dependency checks, and a default reset.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    using System.Transactions;

    public interface IDLPIRequestType : IRepository<PI_RequestType>
    {
        PI_RequestType GetRequestTypebyID(long ID);

        List<PI_RequestType> GetAllRequestTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(PI_RequestType objRequestType);
        long UpdateData(PI_RequestType objRequestType);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);
        int CheckDependencyRecords(int ID);
        /// <summary>
        /// Unlike the other members, it takes no record id, only the client id, and returns a bool.
        /// </summary>
        bool UpdateExistingDefaultStatus(int clientID);
    }
}
