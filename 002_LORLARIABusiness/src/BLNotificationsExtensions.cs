using CH.Business;
using LORLARIA.Data;
using System;
using System.Linq;

namespace LORLARIA.Business
{
    /// <summary>
    /// The schedule notifications that BLNotifications sends to a technician.
    /// </summary>
    public static class BLNotificationsExtensions
    {
        /// <summary>
        /// Adds a new ("N") system notification for the technician about the schedule: the template
        /// code as title and code, the mail body as text, the schedule id as reference, in the
        /// business vertical of the schedule's client (its first one when it has several). A
        /// technician id of 0 sends nothing; returns the notification id, or 0.
        /// </summary>
        public static long PushNotification(this BLNotifications notifications, int agendamentorId, int technicoId, int loginUserId, string templateCode, string message)
        {
            if (technicoId <= 0) return 0;
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    int? clientId = (from AG in context.CH_tblAgendamentor
                                     join PB in context.CH_tblProjectBasics on AG.ProjectId equals PB.ProjectId
                                     where AG.AgendamentorId == agendamentorId
                                     select PB.ClientId).FirstOrDefault();
                    long? verticalId = context.BUSINESSVERTICALS.Where(BV => BV.ID_CLIENTBASIC == clientId).OrderBy(BV => BV.ID).Select(BV => (long?)BV.ID).FirstOrDefault();

                    PI_Notifications nobj = new PI_Notifications();
                    nobj.ReferenceValue = agendamentorId.ToString();
                    nobj.Message = templateCode;
                    nobj.NotficationMessage = message;
                    nobj.EmployeeId = technicoId;
                    nobj.CreatorUserId = loginUserId;
                    nobj.Status = "N";
                    nobj.NotificationCode = templateCode;
                    nobj.IsSystemNotification = true;
                    nobj.ID_BusinessVerticals = verticalId;
                    nobj.CreationDate = DateTime.Now;
                    nobj.IsDelete = false;
                    context.PI_Notifications.Add(nobj);
                    context.SaveChanges();
                    return nobj.ID;
                }
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "PushNotification");
            }
        }
    }
}
