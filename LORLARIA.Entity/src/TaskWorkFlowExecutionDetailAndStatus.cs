/*
 * Flattens into one object the permission fields of an execution detail together with status,
 * client, project, checklist, product and entity data, plus separate NC and observation workflow
 * and escalation ids. It has no ID of its own; TaskWorkFlowDetailId is its only non-nullable long.
 */
using System;

namespace LORLARIA.Entity
{
    public class TaskWorkFlowExecutionDetailAndStatus
    {
        /// <summary>
        /// The NC and observation workflow ids are both nullable and independent, so either, both
        /// or neither may be set.
        /// </summary>
        public Nullable<long> ID_PI_TaskNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskObservationWorkFlow { get; set; }
        public Nullable<bool> IsAllowToEdit { get; set; }

        public Nullable<bool> IsAllowToChangeDueDate { get; set; }
        public Nullable<bool> IsAllowChangeUser { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// ID_TM_status is a single nullable long here, unlike the long array of the same name on
        /// TaskWorkFlow.
        /// </summary>
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<long> ClientId { get; set; }
        public string ProjectCode { get; set; }

        public Nullable<long> ChecklistId { get; set; }
        public Nullable<long> ProductId { get; set; }



        public string ChecklistName { get; set; }

        public Nullable<int> ProjectId { get; set; }
        public Nullable<long> EntityId { get; set; }

        public long TaskWorkFlowDetailId { get; set; }

        /// <summary>
        /// TaskStatus is a string held apart from ID_TM_status; nothing here keeps them in step.
        /// </summary>
        public string TaskStatus { get; set; }
        public Nullable<long> CreatedUserId { get; set; }

        public Nullable<long> ID_PI_EscalationNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationObservationWorkFlow { get; set; }

        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToEditHorizontalDeployment { get; set; }

        public Nullable<bool> IsResponsible { get; set; }
    }
}
