/*
 * Certificate data keyed by a long ID, with virtual navigations to an employee and a checklist
 * execution.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CertificateData
    {
        public long ID { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
    }
}
