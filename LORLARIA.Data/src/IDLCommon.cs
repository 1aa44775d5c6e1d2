/*
 * Declares the data-layer contract over PI_Lists, with list queries by client, language, vertical
 * and parent, a schedule lookup and email-address lookups by long id.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLCommon : IRepository<PI_Lists>
    {
        List<Lists> GetLists(int clientId, int languageId, int verticalId, int parentId);
        List<Lists> GetDashBoardGroupLists(int clientId, int languageId, int verticalId, int productId, int parentId);
        /// <summary>
        /// Returns a NotificationBasicDetails object from a schedule id, not a bare product id.
        /// </summary>
        NotificationBasicDetails GetProductId(long ScheduleId);
        string GetTOContactEmailId(long id);
        string GetCCContactEmailId(long id);
        string GetAssigendEmailId(long id, bool isStorecontacts);
        string GetInspectorEmailId(long id);
        long TogetParentId(int clientId, int verticalId, long id, string listcode);
    }
}
