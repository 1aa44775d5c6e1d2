/*
 * Runs a set of database stored procedures for task updates, document ordering, ERP code checks,
 * user-group products and archive copy and delete, all through Entity Framework function imports.
 * Each method turns its arguments into ObjectParameter objects and calls ExecuteFunction by name
 * on the ObjectContext beneath this DbContext. The context's connection is the only state these
 * methods share. Methods returning int give the count EF reports for a non-query call. Methods
 * returning ObjectResult stream rows back. ObjectParameter arguments built by the caller are
 * passed through unchanged and carry any output values back.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    
    public partial class pidevEntities : DbContext
    {
        /// <summary>
        /// Sends a project id and code to udp_UpdateprojectCodeRevision and returns the integer
        /// ExecuteFunction reports for a non-query call, which is not a value selected by the
        /// procedure. Nothing here checks that the project exists, and a null id or code reaches
        /// the database as a database null.
        /// </summary>
        public virtual int udp_UpdateprojectCodeRevision(Nullable<int> projectId, string projectCode)
        {
            // For example, projectId = 42 gives a parameter whose Value is 42, while null gives
            // one that carries only the CLR type int so EF can still declare it and send DBNull.
            // This branch is needed because the value constructor throws on a null value.
            var projectIdParameter = projectId.HasValue ?
                new ObjectParameter("ProjectId", projectId) :
                new ObjectParameter("ProjectId", typeof(int));
    
            // Strings are tested with != null rather than HasValue, so an empty string "" is sent
            // as an empty value and only a real null becomes DBNull.
            var projectCodeParameter = projectCode != null ?
                new ObjectParameter("ProjectCode", projectCode) :
                new ObjectParameter("ProjectCode", typeof(string));
    
            // ExecuteFunction binds arguments by name, so "ProjectId" and "ProjectCode" must match
            // the function import's parameter names exactly. The cast to IObjectContextAdapter is
            // what exposes the ObjectContext under the DbContext.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateprojectCodeRevision", projectIdParameter, projectCodeParameter);
        }

        /// <summary>
        /// The caller builds the ObjectParameter, so its name and type must match the function
        /// import's parameter. It is passed on without conversion, and any output value the
        /// procedure sets is in its Value once this call returns.
        /// </summary>
        public virtual int udp_UpdateRejectActivity(ObjectParameter activityID)
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateRejectActivity", activityID);
        }

        /// <summary>
        /// All four values are passed through unchanged. For example, sourceID 10, sourceOrder 3,
        /// destinationID 11 and destinationOrder 5 become SourceID=10, DestinationID=11,
        /// SourceOrder=3 and DestinationOrder=5. No check here that the ids differ or that the
        /// orders are in range.
        /// </summary>
        public virtual int udp_UpdateSortOrderDocuments(Nullable<int> sourceID, Nullable<int> destinationID, Nullable<int> sourceOrder, Nullable<int> destinationOrder)
        {
            var sourceIDParameter = sourceID.HasValue ?
                new ObjectParameter("SourceID", sourceID) :
                new ObjectParameter("SourceID", typeof(int));
    
            var destinationIDParameter = destinationID.HasValue ?
                new ObjectParameter("DestinationID", destinationID) :
                new ObjectParameter("DestinationID", typeof(int));
    
            var sourceOrderParameter = sourceOrder.HasValue ?
                new ObjectParameter("SourceOrder", sourceOrder) :
                new ObjectParameter("SourceOrder", typeof(int));
    
            var destinationOrderParameter = destinationOrder.HasValue ?
                new ObjectParameter("DestinationOrder", destinationOrder) :
                new ObjectParameter("DestinationOrder", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateSortOrderDocuments", sourceIDParameter, destinationIDParameter, sourceOrderParameter, destinationOrderParameter);
        }

        /// <summary>
        /// Takes 34 positional arguments, many of them long ids next to each other. Swapping two of
        /// them at a call site still compiles and sends the wrong ids. The procedure runs when this
        /// method is called, but the returned long? values are read only as the ObjectResult is
        /// enumerated. That enumeration can happen once and must finish before the context is
        /// disposed.
        /// </summary>
        public virtual ObjectResult<Nullable<long>> udp_UpdateTask(Nullable<long> iD, string taskTitle, string statusType, string inspectionResult, Nullable<long> iD_PI_ChecklistExecutionDetails, string dueDate, Nullable<long> iD_User_Internal_Owner, Nullable<long> iD_User_External_Owner, Nullable<long> createUserId, Nullable<long> modifiedUserId, string priority, string severity, Nullable<bool> isShowContactUsers, Nullable<long> iD_PI_TaskType, Nullable<int> agendamentorId, Nullable<long> bPMTaskId, string rootCause, string correctiveAction, string iSOClause, Nullable<long> iD_PI_Establishment, Nullable<long> iD_PI_Contact, Nullable<long> parentTaskId, Nullable<long> entityID, Nullable<int> productID, Nullable<long> iD_PI_TaskWorkFlow, Nullable<long> iD_PI_TaskWorkflowExecutionDetails, Nullable<int> subTaskCategory, Nullable<int> horizontalDeployment, string hDDate, string horizontalDescription, Nullable<int> nCClassification, Nullable<int> iD_TM_Status, string correction, Nullable<bool> isPublishedTask)
        {
            // A null iD is sent as DBNull like every other argument. What the procedure does in
            // that case is decided in the database, not here.
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var taskTitleParameter = taskTitle != null ?
                new ObjectParameter("TaskTitle", taskTitle) :
                new ObjectParameter("TaskTitle", typeof(string));
    
            var statusTypeParameter = statusType != null ?
                new ObjectParameter("StatusType", statusType) :
                new ObjectParameter("StatusType", typeof(string));
    
            var inspectionResultParameter = inspectionResult != null ?
                new ObjectParameter("InspectionResult", inspectionResult) :
                new ObjectParameter("InspectionResult", typeof(string));
    
            var iD_PI_ChecklistExecutionDetailsParameter = iD_PI_ChecklistExecutionDetails.HasValue ?
                new ObjectParameter("ID_PI_ChecklistExecutionDetails", iD_PI_ChecklistExecutionDetails) :
                new ObjectParameter("ID_PI_ChecklistExecutionDetails", typeof(long));
    
            // dueDate is a string, not a DateTime. The text goes to the database unparsed, so any
            // date conversion, and any failure of it, happens there.
            var dueDateParameter = dueDate != null ?
                new ObjectParameter("DueDate", dueDate) :
                new ObjectParameter("DueDate", typeof(string));
    
            var iD_User_Internal_OwnerParameter = iD_User_Internal_Owner.HasValue ?
                new ObjectParameter("ID_User_Internal_Owner", iD_User_Internal_Owner) :
                new ObjectParameter("ID_User_Internal_Owner", typeof(long));
    
            var iD_User_External_OwnerParameter = iD_User_External_Owner.HasValue ?
                new ObjectParameter("ID_User_External_Owner", iD_User_External_Owner) :
                new ObjectParameter("ID_User_External_Owner", typeof(long));
    
            var createUserIdParameter = createUserId.HasValue ?
                new ObjectParameter("CreateUserId", createUserId) :
                new ObjectParameter("CreateUserId", typeof(long));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(long));
    
            var priorityParameter = priority != null ?
                new ObjectParameter("Priority", priority) :
                new ObjectParameter("Priority", typeof(string));
    
            var severityParameter = severity != null ?
                new ObjectParameter("Severity", severity) :
                new ObjectParameter("Severity", typeof(string));
    
            // A null bool is sent as DBNull, which is distinct from false. A caller that means
            // false must pass false explicitly.
            var isShowContactUsersParameter = isShowContactUsers.HasValue ?
                new ObjectParameter("isShowContactUsers", isShowContactUsers) :
                new ObjectParameter("isShowContactUsers", typeof(bool));
    
            var iD_PI_TaskTypeParameter = iD_PI_TaskType.HasValue ?
                new ObjectParameter("ID_PI_TaskType", iD_PI_TaskType) :
                new ObjectParameter("ID_PI_TaskType", typeof(long));
    
            // agendamentorId is an int while most ids in this call are long. A long value at the
            // call site needs an explicit cast, and anything above int.MaxValue cannot be passed.
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            var bPMTaskIdParameter = bPMTaskId.HasValue ?
                new ObjectParameter("BPMTaskId", bPMTaskId) :
                new ObjectParameter("BPMTaskId", typeof(long));
    
            var rootCauseParameter = rootCause != null ?
                new ObjectParameter("RootCause", rootCause) :
                new ObjectParameter("RootCause", typeof(string));
    
            var correctiveActionParameter = correctiveAction != null ?
                new ObjectParameter("CorrectiveAction", correctiveAction) :
                new ObjectParameter("CorrectiveAction", typeof(string));
    
            var iSOClauseParameter = iSOClause != null ?
                new ObjectParameter("ISOClause", iSOClause) :
                new ObjectParameter("ISOClause", typeof(string));
    
            var iD_PI_EstablishmentParameter = iD_PI_Establishment.HasValue ?
                new ObjectParameter("ID_PI_Establishment", iD_PI_Establishment) :
                new ObjectParameter("ID_PI_Establishment", typeof(long));
    
            var iD_PI_ContactParameter = iD_PI_Contact.HasValue ?
                new ObjectParameter("ID_PI_Contact", iD_PI_Contact) :
                new ObjectParameter("ID_PI_Contact", typeof(long));
    
            var parentTaskIdParameter = parentTaskId.HasValue ?
                new ObjectParameter("ParentTaskId", parentTaskId) :
                new ObjectParameter("ParentTaskId", typeof(long));
    
            var entityIDParameter = entityID.HasValue ?
                new ObjectParameter("EntityID", entityID) :
                new ObjectParameter("EntityID", typeof(long));
    
            // productID is also an int, unlike the long entityID sent next to it.
            var productIDParameter = productID.HasValue ?
                new ObjectParameter("ProductID", productID) :
                new ObjectParameter("ProductID", typeof(int));
    
            var iD_PI_TaskWorkFlowParameter = iD_PI_TaskWorkFlow.HasValue ?
                new ObjectParameter("ID_PI_TaskWorkFlow", iD_PI_TaskWorkFlow) :
                new ObjectParameter("ID_PI_TaskWorkFlow", typeof(long));
    
            var iD_PI_TaskWorkflowExecutionDetailsParameter = iD_PI_TaskWorkflowExecutionDetails.HasValue ?
                new ObjectParameter("ID_PI_TaskWorkflowExecutionDetails", iD_PI_TaskWorkflowExecutionDetails) :
                new ObjectParameter("ID_PI_TaskWorkflowExecutionDetails", typeof(long));
    
            var subTaskCategoryParameter = subTaskCategory.HasValue ?
                new ObjectParameter("SubTaskCategory", subTaskCategory) :
                new ObjectParameter("SubTaskCategory", typeof(int));
    
            var horizontalDeploymentParameter = horizontalDeployment.HasValue ?
                new ObjectParameter("HorizontalDeployment", horizontalDeployment) :
                new ObjectParameter("HorizontalDeployment", typeof(int));
    
            // hDDate is a string like dueDate, so its format is checked only by the procedure.
            var hDDateParameter = hDDate != null ?
                new ObjectParameter("HDDate", hDDate) :
                new ObjectParameter("HDDate", typeof(string));
    
            var horizontalDescriptionParameter = horizontalDescription != null ?
                new ObjectParameter("HorizontalDescription", horizontalDescription) :
                new ObjectParameter("HorizontalDescription", typeof(string));
    
            var nCClassificationParameter = nCClassification.HasValue ?
                new ObjectParameter("NCClassification", nCClassification) :
                new ObjectParameter("NCClassification", typeof(int));
    
            // Here ID_TM_Status is sent as an int, while udp_UpdateTaskDetail sends a parameter of
            // the same name as a long.
            var iD_TM_StatusParameter = iD_TM_Status.HasValue ?
                new ObjectParameter("ID_TM_Status", iD_TM_Status) :
                new ObjectParameter("ID_TM_Status", typeof(int));
    
            var correctionParameter = correction != null ?
                new ObjectParameter("Correction", correction) :
                new ObjectParameter("Correction", typeof(string));
    
            var isPublishedTaskParameter = isPublishedTask.HasValue ?
                new ObjectParameter("IsPublishedTask", isPublishedTask) :
                new ObjectParameter("IsPublishedTask", typeof(bool));
    
            // The element type long? must match the column the procedure selects. A mismatch
            // surfaces as a materialization error while enumerating, not when this line runs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("udp_UpdateTask", iDParameter, taskTitleParameter, statusTypeParameter, inspectionResultParameter, iD_PI_ChecklistExecutionDetailsParameter, dueDateParameter, iD_User_Internal_OwnerParameter, iD_User_External_OwnerParameter, createUserIdParameter, modifiedUserIdParameter, priorityParameter, severityParameter, isShowContactUsersParameter, iD_PI_TaskTypeParameter, agendamentorIdParameter, bPMTaskIdParameter, rootCauseParameter, correctiveActionParameter, iSOClauseParameter, iD_PI_EstablishmentParameter, iD_PI_ContactParameter, parentTaskIdParameter, entityIDParameter, productIDParameter, iD_PI_TaskWorkFlowParameter, iD_PI_TaskWorkflowExecutionDetailsParameter, subTaskCategoryParameter, horizontalDeploymentParameter, hDDateParameter, horizontalDescriptionParameter, nCClassificationParameter, iD_TM_StatusParameter, correctionParameter, isPublishedTaskParameter);
        }

        /// <summary>
        /// Passes twelve task-detail values, including separate internal and external creator and
        /// modifier ids, and returns a stream of decimal? values read as the result is enumerated.
        /// All twelve are always sent, and DBNull stands in for any null, so the procedure decides
        /// which of the internal and external ids apply.
        /// </summary>
        public virtual ObjectResult<Nullable<decimal>> udp_UpdateTaskDetail(Nullable<long> iD, Nullable<long> iD_TM_Task, string description, string imageName, string imageId, Nullable<long> parentId, Nullable<long> createUserId_Internal, Nullable<long> createUserId_External, Nullable<long> modifiedUserId_Internal, string imageChangeType, Nullable<long> iD_TM_Status, Nullable<long> modifiedUserId_External)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var iD_TM_TaskParameter = iD_TM_Task.HasValue ?
                new ObjectParameter("ID_TM_Task", iD_TM_Task) :
                new ObjectParameter("ID_TM_Task", typeof(long));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var imageNameParameter = imageName != null ?
                new ObjectParameter("ImageName", imageName) :
                new ObjectParameter("ImageName", typeof(string));
    
            // imageId is passed as a string, unlike the long ids around it, so an empty string
            // arrives as "" rather than DBNull.
            var imageIdParameter = imageId != null ?
                new ObjectParameter("ImageId", imageId) :
                new ObjectParameter("ImageId", typeof(string));
    
            var parentIdParameter = parentId.HasValue ?
                new ObjectParameter("ParentId", parentId) :
                new ObjectParameter("ParentId", typeof(long));
    
            var createUserId_InternalParameter = createUserId_Internal.HasValue ?
                new ObjectParameter("CreateUserId_Internal", createUserId_Internal) :
                new ObjectParameter("CreateUserId_Internal", typeof(long));
    
            var createUserId_ExternalParameter = createUserId_External.HasValue ?
                new ObjectParameter("CreateUserId_External", createUserId_External) :
                new ObjectParameter("CreateUserId_External", typeof(long));
    
            var modifiedUserId_InternalParameter = modifiedUserId_Internal.HasValue ?
                new ObjectParameter("ModifiedUserId_Internal", modifiedUserId_Internal) :
                new ObjectParameter("ModifiedUserId_Internal", typeof(long));
    
            // imageChangeType is sent verbatim. This wrapper checks none of its values and does
            // not tie it to imageName or imageId.
            var imageChangeTypeParameter = imageChangeType != null ?
                new ObjectParameter("ImageChangeType", imageChangeType) :
                new ObjectParameter("ImageChangeType", typeof(string));
    
            // ID_TM_Status is a long here, so a caller moving a status id between this method and
            // udp_UpdateTask must convert it.
            var iD_TM_StatusParameter = iD_TM_Status.HasValue ?
                new ObjectParameter("ID_TM_Status", iD_TM_Status) :
                new ObjectParameter("ID_TM_Status", typeof(long));
    
            var modifiedUserId_ExternalParameter = modifiedUserId_External.HasValue ?
                new ObjectParameter("ModifiedUserId_External", modifiedUserId_External) :
                new ObjectParameter("ModifiedUserId_External", typeof(long));
    
            // Argument order here does not affect binding, since parameters match by name, but
            // each name must still match the function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<decimal>>("udp_UpdateTaskDetail", iDParameter, iD_TM_TaskParameter, descriptionParameter, imageNameParameter, imageIdParameter, parentIdParameter, createUserId_InternalParameter, createUserId_ExternalParameter, modifiedUserId_InternalParameter, imageChangeTypeParameter, iD_TM_StatusParameter, modifiedUserId_ExternalParameter);
        }

        /// <summary>
        /// Sends one id and returns the non-query count. A null id goes through as DBNull.
        /// </summary>
        public virtual int udp_UpdateTaskExecutionDetails(Nullable<long> iD)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateTaskExecutionDetails", iDParameter);
        }

        /// <summary>
        /// Both parameter names start lowercase and must stay exactly as the function import spells
        /// them, since ExecuteFunction matches them by name.
        /// </summary>
        public virtual int udp_UpdateTaskType(Nullable<long> checklistConfigurationId, Nullable<long> checklistExecutionDetatisId)
        {
            var checklistConfigurationIdParameter = checklistConfigurationId.HasValue ?
                new ObjectParameter("checklistConfigurationId", checklistConfigurationId) :
                new ObjectParameter("checklistConfigurationId", typeof(long));
    
            var checklistExecutionDetatisIdParameter = checklistExecutionDetatisId.HasValue ?
                new ObjectParameter("checklistExecutionDetatisId", checklistExecutionDetatisId) :
                new ObjectParameter("checklistExecutionDetatisId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateTaskType", checklistConfigurationIdParameter, checklistExecutionDetatisIdParameter);
        }

        /// <summary>
        /// Four inputs are converted like the others, while entityERPId is the caller's own
        /// ObjectParameter. Any value the procedure writes to it is read from its Value after the
        /// call, not from the int returned here.
        /// </summary>
        public virtual int udp_ValidateEntityERPCode(Nullable<long> id, string type, string eRPCode, Nullable<int> clientId, ObjectParameter entityERPId)
        {
            var idParameter = id.HasValue ?
                new ObjectParameter("Id", id) :
                new ObjectParameter("Id", typeof(long));
    
            // The parameter is named "type" in lowercase, and that spelling must match the
            // function import.
            var typeParameter = type != null ?
                new ObjectParameter("type", type) :
                new ObjectParameter("type", typeof(string));
    
            var eRPCodeParameter = eRPCode != null ?
                new ObjectParameter("ERPCode", eRPCode) :
                new ObjectParameter("ERPCode", typeof(string));
    
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("clientId", clientId) :
                new ObjectParameter("clientId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_ValidateEntityERPCode", idParameter, typeParameter, eRPCodeParameter, clientIdParameter, entityERPId);
        }

        /// <summary>
        /// Returns a stream of udp_WorkflowActivtycomments_Result objects, one per row the
        /// procedure selects. Rows are materialized as they are enumerated, only once, and only
        /// while the context is alive.
        /// </summary>
        public virtual ObjectResult<udp_WorkflowActivtycomments_Result> udp_WorkflowActivtycomments(Nullable<long> projectID)
        {
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("projectID", projectID) :
                new ObjectParameter("projectID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_WorkflowActivtycomments_Result>("udp_WorkflowActivtycomments", projectIDParameter);
        }

        /// <summary>
        /// activityID is a long but userID is an int, so callers holding a long user id must cast
        /// it.
        /// </summary>
        public virtual int updateIsDeletedActivityID(Nullable<long> activityID, Nullable<int> userID)
        {
            var activityIDParameter = activityID.HasValue ?
                new ObjectParameter("ActivityID", activityID) :
                new ObjectParameter("ActivityID", typeof(long));
    
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("updateIsDeletedActivityID", activityIDParameter, userIDParameter);
        }

        /// <summary>
        /// All eight values are always sent whatever isInsert holds. Passing both the creation
        /// fields and the modified fields leaves the choice between insert and update behaviour to
        /// the procedure.
        /// </summary>
        public virtual int UpdateUserGroupProduct(Nullable<long> iD, Nullable<int> iD_PI_UserGroup, Nullable<int> pIServiceTypeId_PI_TblMasterServiceType, Nullable<int> createdUserId, Nullable<System.DateTime> creationDate, Nullable<int> modifiedUserId, Nullable<bool> isInsert, Nullable<System.DateTime> modifiedDate)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var iD_PI_UserGroupParameter = iD_PI_UserGroup.HasValue ?
                new ObjectParameter("ID_PI_UserGroup", iD_PI_UserGroup) :
                new ObjectParameter("ID_PI_UserGroup", typeof(int));
    
            var pIServiceTypeId_PI_TblMasterServiceTypeParameter = pIServiceTypeId_PI_TblMasterServiceType.HasValue ?
                new ObjectParameter("PIServiceTypeId_PI_TblMasterServiceType", pIServiceTypeId_PI_TblMasterServiceType) :
                new ObjectParameter("PIServiceTypeId_PI_TblMasterServiceType", typeof(int));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            // A null DateTime becomes a parameter typed System.DateTime with no value, which is
            // sent as DBNull rather than DateTime.MinValue.
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // A null isInsert is sent as DBNull, which differs from false.
            var isInsertParameter = isInsert.HasValue ?
                new ObjectParameter("IsInsert", isInsert) :
                new ObjectParameter("IsInsert", typeof(bool));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("UpdateUserGroupProduct", iDParameter, iD_PI_UserGroupParameter, pIServiceTypeId_PI_TblMasterServiceTypeParameter, createdUserIdParameter, creationDateParameter, modifiedUserIdParameter, isInsertParameter, modifiedDateParameter);
        }

        /// <summary>
        /// Sends a source database name, a table name, a key name and a where value as plain
        /// strings. success and strMessage are ObjectParameters the caller must create beforehand
        /// with matching names and types. This wrapper neither reads success nor throws when it
        /// signals failure, so the caller has to check both Values after the call.
        /// </summary>
        public virtual int USP_Archive_DeleteTableValue(string sourceDB, string tableName, string pKKey, string strWhereValue, ObjectParameter success, ObjectParameter strMessage)
        {
            var sourceDBParameter = sourceDB != null ?
                new ObjectParameter("sourceDB", sourceDB) :
                new ObjectParameter("sourceDB", typeof(string));
    
            var tableNameParameter = tableName != null ?
                new ObjectParameter("tableName", tableName) :
                new ObjectParameter("tableName", typeof(string));
    
            var pKKeyParameter = pKKey != null ?
                new ObjectParameter("PKKey", pKKey) :
                new ObjectParameter("PKKey", typeof(string));
    
            var strWhereValueParameter = strWhereValue != null ?
                new ObjectParameter("strWhereValue", strWhereValue) :
                new ObjectParameter("strWhereValue", typeof(string));
    
            // The int returned is the non-query count and is separate from the success output. A
            // caller needs success and strMessage to learn the procedure's own outcome.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_Archive_DeleteTableValue", sourceDBParameter, tableNameParameter, pKKeyParameter, strWhereValueParameter, success, strMessage);
        }

        /// <summary>
        /// Like the delete wrapper, but it also takes an archiveDB name. Its filter parameter is
        /// named strWhere, not strWhereValue, so values for the two calls are not interchangeable
        /// by name.
        /// </summary>
        public virtual int USP_Archive_InsertTableValue(string sourceDB, string archiveDB, string tableName, string strWhere, string pKKey, ObjectParameter success, ObjectParameter strMessage)
        {
            var sourceDBParameter = sourceDB != null ?
                new ObjectParameter("sourceDB", sourceDB) :
                new ObjectParameter("sourceDB", typeof(string));
    
            var archiveDBParameter = archiveDB != null ?
                new ObjectParameter("archiveDB", archiveDB) :
                new ObjectParameter("archiveDB", typeof(string));
    
            var tableNameParameter = tableName != null ?
                new ObjectParameter("tableName", tableName) :
                new ObjectParameter("tableName", typeof(string));
    
            var strWhereParameter = strWhere != null ?
                new ObjectParameter("strWhere", strWhere) :
                new ObjectParameter("strWhere", typeof(string));
    
            var pKKeyParameter = pKKey != null ?
                new ObjectParameter("PKKey", pKKey) :
                new ObjectParameter("PKKey", typeof(string));
    
            // success and strMessage are passed through untouched. Their Values are filled in only
            // after ExecuteFunction returns, so reading them before this line gives the caller's
            // initial values.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_Archive_InsertTableValue", sourceDBParameter, archiveDBParameter, tableNameParameter, strWhereParameter, pKKeyParameter, success, strMessage);
        }
    }
}
