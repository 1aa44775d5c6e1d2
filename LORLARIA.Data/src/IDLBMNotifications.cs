/*
 * Repository contract for BM notifications: fetch by id, subject descriptions and subject types,
 * and a paged list of Complaints filtered by client, search text and a show-in value.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.SqlServer.Server;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using System.Data.Entity;

namespace LORLARIA.Data
{
    public interface IDLBMNotifications : IRepository<PI_BMNotifications>
    {
        PI_BMNotifications GetNotificationsById(long Id);
        string GetSubjectDescriptionById(int SubjectId);
        List<LORLARIA.Entity.PI_Subjects> GetSubjectType();
        /// <summary>
        /// recordcount is a ref parameter, so the count comes back alongside the page.
        /// </summary>
        List<Complaints> GetAllBMNotifications(int clientId, string Search, int jtStartIndex, int jtPageSize, ref long recordcount, string searchShowIn);
    }
}
