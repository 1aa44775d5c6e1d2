/*
 * Declares the repository for PI_InspectionCommunication, adding a filtered, paged list of
 * InspectionMail and a read of one mail by an int id.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLInspectionMails : IRepository<PI_InspectionCommunication>
    {
        /// <summary>
        /// Both dates are nullable, and recordCount is passed by ref, so it must be assigned before
        /// the call.
        /// </summary>
        List<LORLARIA.Entity.InspectionMail> GetInspectionMailList(int clientId, int projectId, int productId, long AgendamentorId, DateTime? fromDate, DateTime? toDate, long objectId, string filterText,int pageIndex, int pageSize, ref long recordCount);
        LORLARIA.Entity.InspectionMail GetMailDetailbyID(int mailId);
    }

}
