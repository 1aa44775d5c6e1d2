/*
 * Links a service configuration, by ServiceConfiqID, to an observation column, with an optional
 * row order.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class ChecklistObservation
    {
        public int ID { get; set; }
        public long ServiceConfiqID { get; set; }
        public int IDObservationColumns { get; set; }
        public Nullable<int> RowOrderId { get; set; }
    }
}
