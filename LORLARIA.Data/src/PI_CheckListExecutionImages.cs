/*
 * Holds one image or document attached to a checklist execution detail row, with its observation
 * text, position strings and flags. The row names its owner twice, by
 * ID_PI_ChecklistExecutionDetails and by the PI_ChecklistExecutionDetails reference, and nothing
 * in the class keeps the two in step.
 */
namespace LORLARIA.Data
{
    using System;
    
    public class PI_CheckListExecutionImages
    {
        public long ID { get; set; }
        public long ID_PI_ChecklistExecutionDetails { get; set; }
        public string ImageName { get; set; }
        public string ObservationText { get; set; }
        public string Longitude { get; set; }
        public string Lattitude { get; set; }
        public Nullable<int> ObserId_PI_TblMastObservation { get; set; }
        public Nullable<long> RowNumber { get; set; }
        public string Type { get; set; }
        public string DocumentName { get; set; }
        public string UploadDocumentTo { get; set; }
        public Nullable<bool> IsCopied { get; set; }
        public Nullable<bool> IsResponseImage { get; set; }
    
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}
