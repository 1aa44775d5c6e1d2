/*
 * Declares the data-layer contract for PI_EntityRegistration records: lookup by guid string,
 * insert and update returning long, duplicate checks, NIF queries and a paged listing.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;
    public interface IDLEntityRegistration : IRepository<PI_EntityRegistration>
    {
        PI_EntityRegistration GetEntityRegistrationByGuid(string guid);
        /// <summary>
        /// Returns a PI_ServiceCommunication record, not a registration.
        /// </summary>
        PI_ServiceCommunication GetServiceCommunicationDetailsByMailID(long mailID);
        long InsertData(PI_EntityRegistration objEntityRegistration);
        long UpdateData(PI_EntityRegistration objEntityRegistration);
        long CheckDuplicateEntity(string nif);
        long CheckDuplicateEmail(string emailId);
        /// <summary>
        /// Shares its clientId, VerticalId and nif parameters with the record lookup below.
        /// </summary>
        int GetRegistrationNIFCount(int clientId,int VerticalId, string nif);

        PI_EntityRegistration GetRegistrationbyNIF(int clientId, int VerticalId, string nif);
        /// <summary>
        /// fromDate and toDate are non-nullable DateTime values, and recordcount is written back
        /// through ref.
        /// </summary>
        List<EntityRegistration> GetAllEntityRegistrationPaging(int clientId, string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount);
    }
}
