using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <seealso cref="PI.Data.IRepository{PI.Entity.PI_NotificationSetting}" />
    public interface IDLNotificationSetting : IRepository<PI_NotificationSetting>
    {
        /// <summary>
        /// Gets the notification setting.
        /// </summary>
        /// <param name="Id">The identifier.</param>
        PI_NotificationSetting GetNotificationSetting(long Id);

        /// <summary>
        /// Gets the notification setting by product identifier.
        /// </summary>
        /// <param name="ProductId">The product identifier.</param>
        PI_NotificationSetting GetNotificationSettingByProductId(int ProductId);
    }
}
