/*
 * Signature record keyed by Id (not ID), with virtual navigations to a checklist execution and an
 * execution detail.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CED_Signatures
    {
        public long Id { get; set; }
    
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}
