/*
 * Holds one task row for display: task and project text, colour, responsible, establishment and a
 * date range. It also carries nullable links to user group, service type and AgendamentorId, and
 * nullable int codes for status, parent and enable state.
 */
using System;

namespace LORLARIA.Entity
{
    public class BPMTaskDetails
    {
        public long Task_ID { get; set; }
        public string Projet_Name { get; set; }
        public string color { get; set; }

        public string Task_Name { get; set; }
        public string CheckList_Description { get; set; }
        public string Responsible { get; set; }
        public long ID_PI_Establishment { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<int> Status { get; set; }
        /// <summary>
        /// ParentID is a nullable int, unlike the long Task_ID, so converting between them needs a
        /// cast.
        /// </summary>
        public Nullable<int> ParentID { get; set; }
        public Nullable<int> TaskEnable { get; set; }
    }
}
