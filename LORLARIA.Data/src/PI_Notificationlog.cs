/*
 * Entity record with a long ID, a nullable CH_tblAgendamentor id and the CH_tblAgendamentor
 * navigation.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Notificationlog
    {
        public long ID { get; set; }
        public Nullable<int> AgendamentorId_Ch_tblagendamentor { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
    }
}
