/*
 * Attaches a notification definition to an entity, optionally for one service type, with a
 * NotificationFor number and creation audit fields. ID_PI_Entity is required while the other keys
 * are nullable, and each key has a matching reference property.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EntityNotification
    {
        public long ID { get; set; }
        public long ID_PI_Entity { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<long> ID_PI_NotificationDefinition { get; set; }
        public Nullable<int> NotificationFor { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_NotificationDefinition PI_NotificationDefinition { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
