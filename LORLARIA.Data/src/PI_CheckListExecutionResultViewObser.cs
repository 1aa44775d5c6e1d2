/*
 * Attaches a free description to one checklist execution result, held both by its ID and by a
 * reference.
 */
namespace LORLARIA.Data
{
    public class PI_CheckListExecutionResultViewObser
    {
        public long ID { get; set; }
        public long ID_PI_ChecklistExecutionResult { get; set; }
        public string Description { get; set; }
    
        public virtual PI_ChecklistExecutionResult PI_ChecklistExecutionResult { get; set; }
    }
}
