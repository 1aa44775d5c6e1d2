/*
 * Adds to the CH_tblProjectBasics repository project lookups by id or in bulk, a duplicate check,
 * a count per entity, product code and description lookups, a status lookup, a dependency check
 * and notification settings.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLProjectBasics : IRepository<CH_tblProjectBasics>
    {
        /// <summary>
        /// clientId is nullable, so it may be null.
        /// </summary>
        CH_tblProjectBasics GetProjectbyId(long id, int? clientId);

        /// <summary>
        /// The ids here are ints, although the single lookup takes a long.
        /// </summary>
        List<CH_tblProjectBasics> GetBulkProjectbyIds(List<int> ids);

        int CheckDuplicationForProjects(long projectId, string projectName, int clientId);

        int GetProjectCountByEntityID(int EntityID);

        string getProductDescription(int? productID);

        string getProductCode(int? productID);

        PI_StatusInformation getStatusDescription(int? statusID, long businessVerticalId);

        int CheckProjectDependency(int projectId);

        PI_NotificationSetting GetNotificationDetails(int productID);
    }
}
