/*
 * Declares a duplicate check for PI_EntityNotification records.
 */
namespace LORLARIA.Data
{
    public interface IDLEntityNotification : IRepository<PI_EntityNotification>
    {
        /// <summary>
        /// Combines entity, product, notification definition and notificationFor, and excludes the
        /// given ID.
        /// </summary>
        int CheckEntityNotificationDuplication(long entityId, int productId, long notificationDefinitionId, int notificationFor, long ID);
    }
}
