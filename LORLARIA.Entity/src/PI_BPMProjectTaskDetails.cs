/*
 * Links one task to one project by their long IDs. It also holds that pairing's status,
 * responsible, date range, service type, user group and Agendamentor links, audit fields, colour,
 * description and enable code.
 */
using System;

namespace LORLARIA.Entity
{
    public class PI_BPMProjectTaskDetails
    {
        public long ID { get; set; }
        public long ID_PI_BPMProject { get; set; }
        public long ID_PI_BPMTaskDetails { get; set; }
        /// <summary>
        /// Status and TaskEnable are plain ints here but nullable in BPMTaskDetails, so copying
        /// from that type needs a null check.
        /// </summary>
        public int Status { get; set; }
        public string Responsible { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public string CreatedUser { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> ModifiedUser { get; set; }
        public string color { get; set; }
        public string TaskDescription { get; set; }
        public int TaskEnable { get; set; }
    }
}
