/*
 * Describes a parameter that belongs to an element through ElementId, with a description, criteria
 * help, weighting, active flag, row number, import id and company-history flag. It has
 * diagnostico, parameter-zone and three service-execution collections, each set to an empty
 * HashSet by the constructor.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastParameters
    {
        public CH_tblMastParameters()
        {
            this.CH_tblMastDiagnostico = new HashSet<CH_tblMastDiagnostico>();
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
            this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();
            this.CH_tblParameterZones = new HashSet<CH_tblParameterZones>();
            // The three CH_tblServiceExecution sets are distinct objects of the same type, and
            // this code never moves items between them.
            this.CH_tblServiceExecution2 = new HashSet<CH_tblServiceExecution>();
        }
    
        public int ParameterID { get; set; }
        public int ElementId { get; set; }
        public string Description { get; set; }
        public string CriteriaHelp { get; set; }
        public Nullable<decimal> Weigtage { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> RowNo { get; set; }
        public Nullable<int> ImportId { get; set; }
        /// <summary>
        /// The nullable flags have three states: true, false, or null when never set.
        /// </summary>
        public Nullable<bool> IsCompanyHistory { get; set; }
    
        public virtual ICollection<CH_tblMastDiagnostico> CH_tblMastDiagnostico { get; set; }
        /// <summary>
        /// ElementId is a plain int and is not kept in step with this reference.
        /// </summary>
        public virtual CH_tblMastElements CH_tblMastElements { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }
        public virtual ICollection<CH_tblParameterZones> CH_tblParameterZones { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution2 { get; set; }
    }
}
