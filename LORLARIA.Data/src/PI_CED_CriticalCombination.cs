/*
 * Same shape as PI_CCEXEDET_CriticalCombination: a long ID plus virtual navigations to a checklist
 * execution, an execution detail and a corrective action.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CED_CriticalCombination
    {
        public long ID { get; set; }
    
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
        public virtual PI_TblCorrectiveActions PI_TblCorrectiveActions { get; set; }
    }
}
