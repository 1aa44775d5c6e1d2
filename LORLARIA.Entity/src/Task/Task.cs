/*
 * Bundles a task's data with the permission flags, status list, users, contacts and workflow keys
 * that go with it. Every flag but IsTaskMaster is a bool?, so null, false and true are three
 * separate states that readers must handle.
 */
using System.Collections.Generic;

namespace LORLARIA.Entity.Task
{
    public class Task
    {
        /// <summary>
        /// High has the smallest value, so sorting ascending by the numeric value lists High first;
        /// Severities runs the same way from Critical.
        /// </summary>
        public enum Priorities { High = 1, Medium = 2, Low = 3 };

        public enum Severities { Critical = 1, Major = 2, Minor = 3 }

        /// <summary>
        /// TaskData and TaskDataDictionary are independent auto-properties; setting one neither
        /// fills nor updates the other.
        /// </summary>
        public string TaskData { get; set; }

        public Dictionary<string, object> TaskDataDictionary { get; set; }

        public List<TaskDetails> lstTaskDetails { get; set; }

        public bool? IsAllowToEdit { get; set; }

        public bool? IsAllowToChangeDate { get; set; }

        public bool? IsAllowChangeUser { get; set; }

        public bool? IsAllUser { get; set; }

        public bool? IsInspectionInitiator { get; set; }

        public List<TM_TaskStatus> Status { get; set; }

        public List<EntityProductUsersList> Users { get; set; }

        public List<Contacts> Contacts { get; set; }

        public bool? IsEnable { get; set; }
        public bool? IsAllowToAddSubTask { get; set; }
        public bool? IsAllowToViewSubTask { get; set; }
        public bool? IsAllowToEditSubTask { get; set; }
        public bool? IsAllowToEditHorizontalDeployment { get; set; }

        public int? DuedateInterval { get; set; }

        public bool? IsResponsible { get; set; }

        public long? EntityID { get; set; }
        public long? ProductID { get; set; }

        public long? ID_PI_TaskWorkFlowID { get; set; }
        public long? ID_PI_TaskWorkflowDetailsId { get; set; }

        public List<TaskWorkFlowDetailsAttributesStatus> TaskWorkFlowDetailsAttributesStatus { get; set; }
        public bool IsTaskMaster { get; set; }

    }
}
