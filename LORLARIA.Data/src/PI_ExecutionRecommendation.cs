/*
 * Links a checklist execution to a corrective action and stores the action text, with audit fields
 * and references to both related objects.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ExecutionRecommendation
    {
        public long ID { get; set; }
        public long ID_PI_ChecklistExecution { get; set; }
        /// <summary>
        /// This key is an int while ID_PI_ChecklistExecution is a long. Both are non-nullable and
        /// default to 0.
        /// </summary>
        public int ID_PI_tblCorrectiveActions { get; set; }
        public string CorrectiveAction { get; set; }
        public int CreatorUserId { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_TblCorrectiveActions PI_TblCorrectiveActions { get; set; }
    }
}
