/*
 * Records, for one CH_tblAgendamentor entry, the dates a confirmation letter was emailed and
 * printed for the entity, the distributor and the client. Each date is nullable, so any of the six
 * can stay unset.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ScheduleConfirmationLetter
    {
        public long ID { get; set; }
        /// <summary>
        /// The agendamentor id is the only required link; it is an int, so an unset instance holds
        /// 0.
        /// </summary>
        public int AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<System.DateTime> EntityEmailDate { get; set; }
        public Nullable<System.DateTime> EntityPrintedDate { get; set; }
        public Nullable<System.DateTime> DistributorEmailDate { get; set; }
        public Nullable<System.DateTime> DistributorPrintedDate { get; set; }
        public Nullable<System.DateTime> ClientEmailDate { get; set; }
        public Nullable<System.DateTime> ClientPrintedDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
    }
    
}
