/*
 * Named notification definition for a client, holding the PI_EntityNotification rows linked to it;
 * the constructor starts that collection as an empty HashSet.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_NotificationDefinition
    {
        public PI_NotificationDefinition()
        {
            this.PI_EntityNotification = new HashSet<PI_EntityNotification>();
        }
    
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public string NotificationName { get; set; }
    
        public virtual ICollection<PI_EntityNotification> PI_EntityNotification { get; set; }
    }
}
