using System;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// Notifications shown to a user in the application after a mail was sent to them.
    /// </summary>
    public class BLPushNotification
    {
        /// <summary>
        /// Saves a notification for userId: the mail's subject (pushTexts[0]) as its message and its
        /// text (pushTexts[1]) as its notification text, with the notification code and status, the
        /// schedule, entity, project, product and inspection type, through udp_InsertNotification.
        /// The procedure stores neither the task id nor the details.
        /// </summary>
        public static long SavePushNotification(string[] pushTexts, long businessVerticalId, int scheduleId, long entityId, int projectId, int userId,
            long? productId, string notificationCode, string status, long taskId, string details, string inspectionType)
        {
            LORLARIA.Entity.Notification notification = new LORLARIA.Entity.Notification
            {
                UserID = userId,
                Message = pushTexts != null && pushTexts.Length > 0 ? pushTexts[0] : null,
                NotficationMessage = pushTexts != null && pushTexts.Length > 1 ? pushTexts[1] : null,
                NotificationCode = notificationCode,
                status = status,
                IsSystemNotification = true,
                ID_BusinessVerticals = businessVerticalId,
                AgendamentorID = scheduleId,
                EntityID = entityId,
                ProjectID = projectId,
                PIServiceTypeId_PI_TblMasterServiceType = (int?)productId,
                InspectionType = inspectionType,
                CreationDate = DateTime.Now,
                IsDelete = false
            };
            return new DLADOConnection().SaveNotification(notification);
        }
    }
}
