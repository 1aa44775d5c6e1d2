/*
 * Holds one observation for an execution answer line. ObserId and RowNumber are non-nullable here,
 * unlike the same-named fields on PI_CheckListExecutionImages, so unset values read 0.
 */
namespace LORLARIA.Data
{
    public class PI_ChecklistExecutionObservations
    {
        public long ID { get; set; }
        public long ID_PI_ChecklistExecutionDetails { get; set; }
        public int ObserId_PI_TblMastObservation { get; set; }
        public string ObservationText { get; set; }
        public long RowNumber { get; set; }
    
        public virtual PI_TblMastObservation PI_TblMastObservation { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}
