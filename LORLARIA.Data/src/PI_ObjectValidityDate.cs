/*
 * Entity record storing a ValidityDate for a PI_Establishment under a CH_tblMastserviceType, with
 * a schedule id, a next schedule id and a CH_tblAgendamentor navigation.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectValidityDate
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<int> ID_CH_tblMastserviceType { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        /// <summary>
        /// NextScheduleId is an int and ScheduleID is a long; they are separate values, and nothing
        /// here relates them.
        /// </summary>
        public Nullable<int> NextScheduleId { get; set; }
        public Nullable<long> ScheduleID { get; set; }
        public Nullable<System.DateTime> ValidityDate { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}
