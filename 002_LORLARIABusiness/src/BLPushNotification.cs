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
        /// text (pushTexts[1]) as its notification text, with the notification code and status;
        /// the reference is the task id. The schedule, entity, project, product, details and
        /// inspection type are not stored by this table.
        /// </summary>
        public static long SavePushNotification(string[] pushTexts, long businessVerticalId, int scheduleId, long entityId, int projectId, int userId,
            long? productId, string notificationCode, string status, long taskId, string details, string inspectionType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                PI_Notifications notification = new PI_Notifications
                {
                    EmployeeId = userId,
                    Message = pushTexts != null && pushTexts.Length > 0 ? pushTexts[0] : null,
                    NotficationMessage = pushTexts != null && pushTexts.Length > 1 ? pushTexts[1] : null,
                    NotificationCode = notificationCode,
                    Status = status,
                    ReferenceValue = taskId.ToString(),
                    IsSystemNotification = true,
                    ID_BusinessVerticals = businessVerticalId,
                    CreationDate = DateTime.Now,
                    IsDelete = false
                };
                db.PI_Notifications.Add(notification);
                db.SaveChanges();
                return notification.ID;
            }
        }
    }
}
