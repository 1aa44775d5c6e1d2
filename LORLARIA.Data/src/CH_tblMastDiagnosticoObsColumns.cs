/*
 * Links a diagnostic definition to an observation column through two non-nullable ids, with a
 * nullable RowOrderId for the column's position.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblMastDiagnosticoObsColumns
    {
        public int ID { get; set; }
        public int DiagnosticoID { get; set; }
        public int IDObservationColumns { get; set; }
        public Nullable<int> RowOrderId { get; set; }
    
        public virtual CH_tblMastDiagnostico CH_tblMastDiagnostico { get; set; }
        public virtual PI_TblMastObservation PI_TblMastObservation { get; set; }
    }
}
