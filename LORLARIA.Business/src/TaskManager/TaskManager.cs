using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using LORLARIA.Business;
using LORLARIA.Data;
using EntityTaskDetails = LORLARIA.Entity.Task.TaskDetails;

namespace TaskManager
{
    /// <summary>
    /// A task of the task manager (TM_Task) as the business files read it: the columns of the task
    /// procedures, its entries, and its workflow.
    /// </summary>
    public class Task
    {
        public long ID { get; set; }
        public string TaskTitle { get; set; }
        public long? ID_TM_Status { get; set; }
        public string InspectionResult { get; set; }
        public long? ID_PI_ChecklistExecutionDetails { get; set; }
        public DateTime? DueDate { get; set; }
        public long? ID_User_Internal_Owner { get; set; }
        public long? ID_User_External_Owner { get; set; }
        public DateTime CreationDate { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string CreatedUser { get; set; }
        public string TaskStatus { get; set; }
        public string Inspector { get; set; }
        public string Checklist { get; set; }
        public string Loja { get; set; }
        public string InspectionCode { get; set; }
        public string AsignTo { get; set; }
        public int Priority { get; set; }
        public int Severity { get; set; }
        public bool? isShowContactUsers { get; set; }
        public string StatusType { get; set; }
        public long? ID_TaskType { get; set; }
        public string TaskTypeDescription { get; set; }
        public decimal? ScaleValue { get; set; }
        public string ScaleColor { get; set; }
        public DateTime? InspectionDate { get; set; }
        public string ImmediateLevel { get; set; }
        public int? AgendamentorId_CH_tblAgendamentor { get; set; }
        public long? ID_PI_BPMTaskDetails { get; set; }
        public long? QuestionID { get; set; }
        public long? ID_PI_ChecklistExecution { get; set; }
        public string ISOClause { get; set; }
        public string CorrectiveAction { get; set; }
        public string RootCause { get; set; }
        public long? ID_PI_Establishment { get; set; }
        public long ParentTaskId { get; set; }
        public long? ID_PI_Contact { get; set; }
        public long? EntityId { get; set; }
        public int? ServiceTypeId { get; set; }
        public long? ID_PI_TaskWorkFlow { get; set; }
        public long? ID_PI_TaskWorkflowExecutionDetails { get; set; }
        public int? SubTaskCategory { get; set; }
        public int? HorizontalDeployment { get; set; }
        public DateTime? HDDate { get; set; }
        public string HorizontalDescription { get; set; }
        public int? NCClassification { get; set; }
        public string WBS { get; set; }

        /// <summary>
        /// The first entry of the task (its description); lstTaskDetails holds the entries with
        /// their replies and images.
        /// </summary>
        public EntityTaskDetails TaskDetails { get; set; }
        public List<EntityTaskDetails> lstTaskDetails { get; set; }

        /// <summary>
        /// Workflow data for creating the task's workflow execution steps: the task workflow and
        /// escalation workflow are the product's non-conformity ones when the task type is a
        /// non-conformity, else its observation ones.
        /// </summary>
        public long? TaskWorkFlowId { get; set; }
        public long? EscalationWorkFlowId { get; set; }
        public bool IsNonConformity { get; set; }
        public long? CreateUserId { get; set; }

        /// <summary>
        /// Deletes the tasks raised on a checklist execution detail, with their entries.
        /// </summary>
        public void DeleteTaskManager(long userId, long executionDetailsId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var tasks = db.TM_Task.Where(a => a.PI_ChecklistExecutionDetails.ID == executionDetailsId).ToList();
                foreach (var task in tasks)
                {
                    db.TM_TaskDetail.RemoveRange(task.TM_TaskDetail.ToList());
                    db.TM_Task.Remove(task);
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// The task with the data that creating its workflow execution steps needs; null when
        /// there is no such task.
        /// </summary>
        public Task GetTaskListForTaskWorkFlowExecutionDetailsCreation(long taskId)
        {
            Task task = new BLADOConnection().GetTaskById(0, taskId, 0, null);
            if (task == null || task.ID == 0)
            {
                return null;
            }
            using (pidevEntities db = new pidevEntities())
            {
                task.IsNonConformity = db.PI_TaskType.Where(a => a.ID == task.ID_TaskType).Select(a => a.IsNonConformity).FirstOrDefault() == true;
                var product = db.PI_TblMasterServiceType.FirstOrDefault(a => a.PIServiceTypeId == task.ServiceTypeId);
                if (product != null)
                {
                    task.TaskWorkFlowId = task.IsNonConformity ? product.ID_PI_TaskNCWorkFlow : product.ID_PI_TaskObservationWorkFlow;
                    task.EscalationWorkFlowId = task.IsNonConformity ? product.ID_PI_EscalationNCWorkFlow : product.ID_PI_EscalationObservationWorkFlow;
                }
                task.CreateUserId = db.Database.SqlQuery<long?>("SELECT CreateUserId_Internal FROM TM_Task WHERE ID = @p0", taskId).FirstOrDefault();
            }
            return task;
        }

        /// <summary>
        /// Stores the task's workflow and current workflow execution step.
        /// </summary>
        public void UpdateTaskWorkFlowDetails(Task task)
        {
            using (pidevEntities db = new pidevEntities())
            {
                db.Database.ExecuteSqlCommand("UPDATE TM_Task SET ID_PI_TaskWorkFlow = @p0, ID_PI_TaskWorkflowExecutionDetails = @p1 WHERE ID = @p2",
                    (object)task.ID_PI_TaskWorkFlow ?? DBNull.Value, (object)task.ID_PI_TaskWorkflowExecutionDetails ?? DBNull.Value, task.ID);
            }
        }

        /// <summary>
        /// Saves the task with its workflow and current step through udp_UpdateTask, userId as the
        /// modifying user; the procedure takes no business vertical.
        /// </summary>
        public void SaveOrUpdateTask(long userId, Task task, long businessVerticalId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                db.udp_UpdateTask(task.ID, task.TaskTitle, task.StatusType, task.InspectionResult, task.ID_PI_ChecklistExecutionDetails,
                    task.DueDate.HasValue ? task.DueDate.Value.ToString("s") : null, task.ID_User_Internal_Owner, task.ID_User_External_Owner,
                    task.CreateUserId, userId, task.Priority.ToString(), task.Severity.ToString(), task.isShowContactUsers, task.ID_TaskType,
                    task.AgendamentorId_CH_tblAgendamentor, task.ID_PI_BPMTaskDetails, task.RootCause, task.CorrectiveAction, task.ISOClause,
                    task.ID_PI_Establishment, task.ID_PI_Contact, task.ParentTaskId, task.EntityId, task.ServiceTypeId, task.ID_PI_TaskWorkFlow,
                    task.ID_PI_TaskWorkflowExecutionDetails, task.SubTaskCategory, task.HorizontalDeployment,
                    task.HDDate.HasValue ? task.HDDate.Value.ToString("s") : null, task.HorizontalDescription, task.NCClassification,
                    (int?)task.ID_TM_Status, null, null).FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// The entries (comments and images) of a task.
    /// </summary>
    public class TaskDetails
    {
        /// <summary>
        /// The first entry of the task, or null.
        /// </summary>
        public EntityTaskDetails GetTaskDetails(long taskId)
        {
            return new BLADOConnection().GetAllTaskDetails(taskId, 0).OrderBy(a => a.ID).FirstOrDefault();
        }

        public List<EntityTaskDetails> GetAllTaskDetails(long taskId, long parentId)
        {
            return new BLADOConnection().GetAllTaskDetails(taskId, parentId);
        }

        public List<EntityTaskDetails> GetAllTaskDetailsIPAD(long taskId, long parentId)
        {
            return new BLADOConnection().GetAllTaskDetailsIPAD(taskId, parentId);
        }
    }

    public static class Utility
    {
        public enum FileType { TaskManager }

        private static readonly Dictionary<FileType, string> Folders = new Dictionary<FileType, string>
        {
            { FileType.TaskManager, "Images\\TaskManager\\" }
        };

        /// <summary>
        /// Full path of a file of the given type under the "DocumentFileLocation" app setting.
        /// </summary>
        public static string GetFilePath(string fileName, FileType fileType)
        {
            return ConfigurationManager.AppSettings["DocumentFileLocation"] + Folders[fileType] + fileName;
        }
    }
}
