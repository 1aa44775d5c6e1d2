/*
 * Stores a periodic inspection setting for an optional establishment: a start date, a PeriodType
 * string and an optional quantity.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class PeriodicInspection
    {
        public long ID { get; set; }
        public Nullable<long> ID_EstablishmentId { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public string PeriodType { get; set; }
        public Nullable<int> Quantity { get; set; }
    }
}
