/*
 * Carries workflow data for task execution. TaskWorkflowExecution holds a workflow's flags with
 * its status, user and contact lists; TaskWorkflowStatus is one entry of that status list;
 * TaskWorkflowExecutionDetails flattens a task key, workflow and details keys, permission flags
 * and one status into a single row; TaskWorkFlowNotificationDetails collects task, owner, project,
 * product and workflow fields with notification types.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
  public  class TaskWorkflowExecution
    {
        public long WorkflowId { get; set; }
        public string WorkflowName { get; set; }
        /// <summary>
        /// IsAllUser and IsInspectionInitiator are plain bools here but bool? on Task, so copying
        /// from Task needs a null check or GetValueOrDefault(), which turns null into false.
        /// </summary>
        public Boolean IsAllUser { get; set; }
        public Boolean IsInspectionInitiator { get; set; }
        public bool? IsAllowToAddSubTask { get; set; }
        public bool? IsAllowToViewSubTask { get; set; }
        public bool? IsAllowToEditSubTask { get; set; }
        public bool? IsAllowToEditHorizontalDeployment { get; set; }
        public List<TaskWorkflowStatus> Status { get; set; }
        public List<EntityProductUsersList> Users { get; set; }
        public List<Contacts> Contacts { get; set; }
        public int? DuedateInterval { get; set; }
        public long? WorkFlowDetailsId { get; set; }
        public bool? IsShowAttachments { get; set; }
    }
    public class TaskWorkflowStatus
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public string StatusType { get; set; }
    }
    public class TaskWorkflowExecutionDetails
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string TaskDescription { get; set; }
        public long ID_PI_TaskWorkFlow { get; set; }
        public long ID_PI_TaskWorkFlowDetails { get; set; }
        public long ID_PI_Task { get; set; }
        /// <summary>
        /// These four allow flags are non-nullable while IsAllowToAddSubTask and the three after it
        /// stay bool?, so when unset the first group reads false and the second reads null.
        /// </summary>
        public bool IsAllowToEdit { get; set; }
        public bool IsAllowToChangeDueDate { get; set; }
        public bool IsAllowToChangeUser { get; set; }
        public bool IsAllocator { get; set; }
        public long StatusId { get; set; }
        public string Description { get; set; }
        public string StatusType { get; set; }
        public long? ID_PI_UserGroup { get; set; }
        public bool? IsAllowToAddSubTask { get; set; }
        public bool? IsAllowToViewSubTask { get; set; }
        public bool? IsAllowToEditSubTask { get; set; }
        public bool? IsAllowToEditHorizontalDeployment { get; set; }
        public bool? IsResponsible { get; set; }
    }
    public class TaskWorkFlowNotificationDetails
    {
        public long ID_TM_Task { get; set; }
        public string TaskTitle { get; set; }
        public long? ID_TM_Status { get; set; }
        /// <summary>
        /// DueDate is a non-nullable DateTime, so every instance holds a date value even when none
        /// was assigned.
        /// </summary>
        public DateTime DueDate { get; set; }
        public long ResponsibleID { get; set; }
        public long? ID_User_External_Owner { get; set; }
        public long AllocatorID { get; set; }
        public string StatusType { get; set; }
        public bool IsNonConformity { get; set; }
        public int? AgendamentorId_CH_tblAgendamentor { get; set; }
        public int? ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int ProductID { get; set; }
        public string ProductCode { get; set; }
        public long? ID_PI_TaskWorkflowNCWorkFlow { get; set; }
        public long? ID_PI_TaskWorkflowObservationWorkFlow { get; set; }
        public int ClientId { get; set; }
        public long businessVerticalId { get; set; }
        public long EntityId_PI_Entity { get; set; }
        /// <summary>
        /// NotificationType is a string array, so one record can carry several types, or none when
        /// null or empty.
        /// </summary>
        public string[] NotificationType { get; set; }
        public long ID_PI_UserGroup { get; set; }
        public long? ID_PI_TaskWorkflowExecutionDetails { get; set; }
    }
}
