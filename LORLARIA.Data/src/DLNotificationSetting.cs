using LORLARIA.Entity;
using System.Linq;
namespace LORLARIA.Data
{
    /// <summary>
    /// Class to handle Data base processess for NotificationSetting Module
    /// </summary>
    public class DLNotificationSetting : Repository<PI_NotificationSetting>, IDLNotificationSetting
    {
        /// <summary>
        /// To get NotificationSetting details by ID
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public PI_NotificationSetting GetNotificationSetting(long Id)
        {
            // Returns null when no setting has the given ID.
            using (var ent = new pidevEntities())
            {
                return ent.PI_NotificationSetting.Where(a => a.ID == Id).FirstOrDefault();
            }
        }
        /// <summary>
        /// To get NotificationSetting details by Product Id
        /// </summary>
        /// <param name="ProductId"></param>
        /// <returns></returns>
        public PI_NotificationSetting GetNotificationSettingByProductId(int ProductId)
        {
            using (var ent = new pidevEntities())
            {
                // If several settings share a product, the first row returned by the database is
                // used, in no set order.
                return ent.PI_NotificationSetting.Where(a => a.ID_PI_TblMasterServiceType == ProductId).FirstOrDefault();
            }
        }
    }
}
