/*
 * Entity record with a long ID and a virtual navigation to CH_tblAgendamentor.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_NotificationGroup
    {
        public long ID { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
    }
}
