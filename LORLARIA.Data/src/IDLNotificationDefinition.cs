using LORLARIA.Entity;
using System;

namespace LORLARIA.Data
{
    /// <summary>
    /// Notification definition IDL.
    /// </summary>
    /// <seealso cref="PI.Data.IRepository{PI.Entity.PI_NotificationDefinition}" />
    public interface IDLNotificationDefinition : IRepository<PI_NotificationDefinition>
    {
        /// <summary>
        /// Checks the notification for dependency.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="notificationCode">The notification code.</param>
        Tuple<int, string> CheckNotificationDefinitionDependencyRecordCount(long id, string notificationCode);

        /// <summary>
        /// Checks the notification for duplication.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="notificationName">Name of the notification.</param>
        /// <param name="notificationId">The notification identifier.</param>
        /// <param name="notificationCode">The notification code.</param>
        Tuple<int, string> CheckDuplicationForNotificationDefinition(int clientId, string notificationName, int notificationId, string notificationCode);
    }
}
