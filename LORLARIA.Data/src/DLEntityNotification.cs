/*
 * Counts entity notifications that repeat a given combination, for use as a duplicate check.
 */
using System; 
using LORLARIA.Entity; 
using System.Linq; 
namespace LORLARIA.Data
{
    public class DLEntityNotification : Repository<PI_EntityNotification>, IDLEntityNotification
    {
        /// <summary>
        /// Method Used to check Entity Notification Duplication
        /// </summary>
        public int CheckEntityNotificationDuplication(long entityId, int productId, long notificationDefinitionId, int notificationFor, long ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Matches entity, product, notification definition and NotificationFor, and leaves
                // out the row whose ID equals ID so an edited record is not counted against
                // itself; a count above 0 means a duplicate exists.
                int? count = dbContext.PI_EntityNotification.Where(a => a.ID_PI_Entity == entityId && a.PIServiceTypeId_PI_TblMasterServiceType == productId && a.ID_PI_NotificationDefinition == notificationDefinitionId && a.NotificationFor == notificationFor && a.ID != ID).Count();
                return Convert.ToInt32(count);
            }
        }
    }
}
