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
        /// code as title and code, the mail body as text, with the schedule and its project, entity,
        /// product and inspection type, in the business vertical of the schedule's client (its first
        /// one when it has several), through udp_InsertNotification. A
        /// technician id of 0 sends nothing; returns the notification id, or 0.
        /// </summary>
        public static long PushNotification(this BLNotifications notifications, int agendamentorId, int technicoId, int loginUserId, string templateCode, string message)
        {
            if (technicoId <= 0) return 0;
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    var schedule = (from AG in context.CH_tblAgendamentor
                                    join PB in context.CH_tblProjectBasics on AG.ProjectId equals PB.ProjectId
                                    where AG.AgendamentorId == agendamentorId
                                    select new { PB.ClientId, PB.ProjectId, PB.EntityId_PI_Entity, PB.PIServiceTypeID, AG.InspectionType }).FirstOrDefault();
                    int? clientId = schedule != null ? schedule.ClientId : null;
                    long? verticalId = context.BUSINESSVERTICALS.Where(BV => BV.ID_CLIENTBASIC == clientId).OrderBy(BV => BV.ID).Select(BV => (long?)BV.ID).FirstOrDefault();

                    Entity.Notification nobj = new Entity.Notification();
                    nobj.AgendamentorID = agendamentorId;
                    nobj.Message = templateCode;
                    nobj.NotficationMessage = message;
                    nobj.UserID = technicoId;
                    nobj.CreatedUserId = loginUserId;
                    nobj.status = "N";
                    nobj.NotificationCode = templateCode;
                    nobj.IsSystemNotification = true;
                    nobj.ID_BusinessVerticals = verticalId.GetValueOrDefault();
                    nobj.CreationDate = DateTime.Now;
                    nobj.IsDelete = false;
                    if (schedule != null)
                    {
                        nobj.ProjectID = schedule.ProjectId;
                        nobj.EntityID = schedule.EntityId_PI_Entity.GetValueOrDefault();
                        nobj.PIServiceTypeId_PI_TblMasterServiceType = schedule.PIServiceTypeID;
                        nobj.InspectionType = schedule.InspectionType;
                    }
                    return new DLADOConnection().SaveNotification(nobj);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "PushNotification");
            }
        }
    }
}
