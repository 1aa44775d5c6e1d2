/*
 * Holds one service planned on a project object, with its service type id, report flag, load,
 * status and audit stamps. The constructor gives all ten collection properties empty HashSets, so
 * child rows can be added at once. These link the service to schedules, traceability entries,
 * reports, detail lines, executions, assigned technicians and checklist runs. The single
 * references, to the service type and the owning object, start null.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblProjectServices
    {
        public CH_tblProjectServices()
        {
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
            this.CH_tblProjectRastrabilidade = new HashSet<CH_tblProjectRastrabilidade>();
            this.CH_tblProjectRelatorio = new HashSet<CH_tblProjectRelatorio>();
            this.CH_tblProjectserviceDetails = new HashSet<CH_tblProjectserviceDetails>();
            // Three separate collections hold the same CH_tblServiceExecution type, told apart
            // only by suffix, so an execution can sit in any of them on its own and code must
            // choose the right one by name.
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
            this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();
            this.CH_tblProjectServiceTecnico = new HashSet<CH_tblProjectServiceTecnico>();
            this.CH_tblServiceExecution2 = new HashSet<CH_tblServiceExecution>();
            this.PI_ChecklistExecution = new HashSet<PI_ChecklistExecution>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public int ProjectServiceId { get; set; }
        /// <summary>
        /// ProjectObjectId is a plain int, unlike the nullable object id on reports, so a service
        /// always holds an object id; it reads 0 until set.
        /// </summary>
        public int ProjectObjectId { get; set; }
        public int ServiceId { get; set; }
        public bool IsRelatorio { get; set; }
        public Nullable<decimal> Carga { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual ICollection<CH_tblProjectRastrabilidade> CH_tblProjectRastrabilidade { get; set; }
        public virtual ICollection<CH_tblProjectRelatorio> CH_tblProjectRelatorio { get; set; }
        public virtual ICollection<CH_tblProjectserviceDetails> CH_tblProjectserviceDetails { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }
        public virtual ICollection<CH_tblProjectServiceTecnico> CH_tblProjectServiceTecnico { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution2 { get; set; }
        public virtual ICollection<PI_ChecklistExecution> PI_ChecklistExecution { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
    }
}
