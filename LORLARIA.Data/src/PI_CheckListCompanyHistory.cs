/*
 * History record keyed by a long ID, with a virtual navigation to one checklist execution detail.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CheckListCompanyHistory
    {
        public long ID { get; set; }
    
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}
