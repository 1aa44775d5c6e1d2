/*
 * Describes a measure tied to a diagnostico by DiagnosticoId, with a description, active flag and
 * row number. The constructor starts its three service-execution sets empty.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastMedidas
    {
        public CH_tblMastMedidas()
        {
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
            this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();
            // The three CH_tblServiceExecution sets share a type but are separate collections, and
            // nothing here keeps them in step.
            this.CH_tblServiceExecution2 = new HashSet<CH_tblServiceExecution>();
        }
    
        public int MedidasID { get; set; }
        public int DiagnosticoId { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> RowNo { get; set; }
    
        /// <summary>
        /// DiagnosticoId is a plain int and is not updated from this reference.
        /// </summary>
        public virtual CH_tblMastDiagnostico CH_tblMastDiagnostico { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution2 { get; set; }
    }
}
