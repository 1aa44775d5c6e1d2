/*
 * Links one checklist execution result to one execution detail row and records in Selected whether
 * that pairing is chosen. Each side is held both as an ID and as a reference.
 */
namespace LORLARIA.Data
{
    public class PI_CheckListExecutionResultView
    {
        public long ID { get; set; }
        public long SerialNo { get; set; }
        public long ID_PI_ChecklistExecutionResult { get; set; }
        public long ID_PI_ChecklistExecutionDetails { get; set; }
        public bool Selected { get; set; }
    
        public virtual PI_ChecklistExecutionResult PI_ChecklistExecutionResult { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}
