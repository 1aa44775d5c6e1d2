/*
 * Observation row for a checklist configuration, with nullable column, order and ServiceConfiqID
 * values and navigations to the configuration and a master observation.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CheckListObservation
    {
        public long ID { get; set; }
        public Nullable<long> IDObservationColumns { get; set; }
        /// <summary>
        /// Nullable, so a row with no order value holds null rather than 0.
        /// </summary>
        public Nullable<int> RowOrderId { get; set; }
        public Nullable<long> ServiceConfiqID { get; set; }
    
        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
        public virtual PI_TblMastObservation PI_TblMastObservation { get; set; }
    }
}
