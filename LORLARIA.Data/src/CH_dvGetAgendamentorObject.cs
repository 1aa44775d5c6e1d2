/*
 * Row that pairs a project object with an optional schedule date and an optional project id.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvGetAgendamentorObject
    {
        public int ProjectObjectId { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public Nullable<int> ProjectId { get; set; }
    }
}
