/*
 * Stores one diagnostic definition under a non-nullable parameter id, with type and description
 * text, ordering and import ids, and optional links to a checklist type, a scale, a next element
 * and a next parameter. It exposes three separate CH_tblServiceExecution collections and
 * collections of observation columns and measures, which the constructor starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblMastDiagnostico
    {
        /// <summary>
        /// Creates empty sets for all five collections, so a new definition can collect executions,
        /// observation columns and measures straight away.
        /// </summary>
        public CH_tblMastDiagnostico()
        {
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
            this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();
            this.CH_tblMastDiagnosticoObsColumns = new HashSet<CH_tblMastDiagnosticoObsColumns>();
            this.CH_tblMastMedidas = new HashSet<CH_tblMastMedidas>();
            this.CH_tblServiceExecution2 = new HashSet<CH_tblServiceExecution>();
        }
    
        public int DiagnosticoID { get; set; }
        /// <summary>
        /// ParameterId is a plain int, so a new instance holds 0 until it is set, while the
        /// CH_tblMastParameters reference starts null.
        /// </summary>
        public int ParameterId { get; set; }
        public string DiagniosticoType { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> RowNo { get; set; }
        public Nullable<int> ImportId { get; set; }
        public Nullable<bool> MultiLineObservation { get; set; }
        public Nullable<int> IDCheckListType { get; set; }
        /// <summary>
        /// IDElementNext and NextParaMeterID are plain nullable ints with no navigation property
        /// here, so null means the link is absent.
        /// </summary>
        public Nullable<int> IDElementNext { get; set; }
        public Nullable<int> IDScale { get; set; }
        public Nullable<int> NextParaMeterID { get; set; }
    
        /// <summary>
        /// The three CH_tblServiceExecution collections share one element type but are independent;
        /// adding an execution to one does not add it to the others.
        /// </summary>
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }
        public virtual CH_tblMastParameters CH_tblMastParameters { get; set; }
        public virtual PI_TblMastScale PI_TblMastScale { get; set; }
        public virtual PI_TblMastTypes PI_TblMastTypes { get; set; }
        public virtual ICollection<CH_tblMastDiagnosticoObsColumns> CH_tblMastDiagnosticoObsColumns { get; set; }
        public virtual ICollection<CH_tblMastMedidas> CH_tblMastMedidas { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution2 { get; set; }
    }
}
