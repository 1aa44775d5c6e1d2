/*
 * Ties a tag to a project, a checklist configuration, an execution and an execution detail, each
 * as a virtual navigation; the long ID is its only scalar.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CED_TagValues
    {
        public long ID { get; set; }
    
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
        public virtual PI_Tag PI_Tag { get; set; }
    }
}
