/*
 * Periodic inspection entity for an establishment, holding a PeriodType string, a Quantity and a
 * StartDate, plus the CH_tblAgendamentor rows linked to it.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PeriodicInspection
    {
        public PI_PeriodicInspection()
        {
            // Starts the CH_tblAgendamentor collection empty so linked rows can be added without a
            // null check.
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        /// <summary>
        /// PeriodType and Quantity are stored as given; this class computes no dates from them.
        /// </summary>
        public string PeriodType { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
    
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}
