/*
 * Declares the data-layer contract for PI_ServiceCommunication records: lookup by id, a filtered
 * paged email list and a message lookup.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;
    public interface IDLCorrespondence : IRepository<PI_ServiceCommunication>
    {
        PI_ServiceCommunication GetCorrespondenceById(long ID);
        /// <summary>
        /// fromDate and toDate are nullable, and readStatus is a MailReadStatus value.
        /// </summary>
        List<ServiceCommunication> GetEntityEmailList(long producerId, string search, DateTime? fromDate, DateTime? toDate, MailReadStatus readStatus, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        string GetMailMessagebyId(long MailId);
    }
}
