/*
 * Wraps stored procedures that look up task workflow details, workflow status, user activity,
 * checklist and product lookups, and workflow users. Each method maps its nullable arguments to
 * named ObjectParameters, typed but valueless when null, and calls the procedure through the
 * ObjectContext behind this DbContext. Methods returning ObjectResult<T> use the generic
 * ExecuteFunction, which materialises each returned row as T. The others use the non-generic
 * overload and return only the affected-row count, so no rows reach their callers. Each call
 * builds its own parameters, so the methods can be called in any order.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public partial class pidevEntities : DbContext
    {
        /// <summary>
        /// Looks up workflow detail for a task within a client: TaskID is a long and clientId an
        /// int. The returned ObjectResult can be enumerated only once, so a caller needing the rows
        /// twice should copy them into a list first.
        /// </summary>
        public virtual ObjectResult<udp_GetTaskWorkflowDetail_Result> udp_GetTaskWorkflowDetail(Nullable<long> taskID, Nullable<int> clientId)
        {
            var taskIDParameter = taskID.HasValue ?
                new ObjectParameter("TaskID", taskID) :
                new ObjectParameter("TaskID", typeof(long));
    
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("clientId", clientId) :
                new ObjectParameter("clientId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetTaskWorkflowDetail_Result>("udp_GetTaskWorkflowDetail", taskIDParameter, clientIdParameter);
        }
    
        /// <summary>
        /// Takes a single long ID. A null sends NULL, and any rows the procedure yields come back
        /// as udp_GetTaskWorkflowDetailsById_Result.
        /// </summary>
        public virtual ObjectResult<udp_GetTaskWorkflowDetailsById_Result> udp_GetTaskWorkflowDetailsById(Nullable<long> taskWorkflowDetailsID)
        {
            var taskWorkflowDetailsIDParameter = taskWorkflowDetailsID.HasValue ?
                new ObjectParameter("taskWorkflowDetailsID", taskWorkflowDetailsID) :
                new ObjectParameter("taskWorkflowDetailsID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetTaskWorkflowDetailsById_Result>("udp_GetTaskWorkflowDetailsById", taskWorkflowDetailsIDParameter);
        }
    
        public virtual ObjectResult<udp_GetTaskWorkFlowStatusByDetailsID_Result> udp_GetTaskWorkFlowStatusByDetailsID(Nullable<long> taskWorflowDetailsId, Nullable<long> taskWorkflowExecutionDetailsId)
        {
            // The name string is taskWorflowDetailsId, spelled exactly like the argument. It has
            // to match the function import's parameter name character for character, so it should
            // not be changed here alone.
            var taskWorflowDetailsIdParameter = taskWorflowDetailsId.HasValue ?
                new ObjectParameter("taskWorflowDetailsId", taskWorflowDetailsId) :
                new ObjectParameter("taskWorflowDetailsId", typeof(long));
    
            var taskWorkflowExecutionDetailsIdParameter = taskWorkflowExecutionDetailsId.HasValue ?
                new ObjectParameter("taskWorkflowExecutionDetailsId", taskWorkflowExecutionDetailsId) :
                new ObjectParameter("taskWorkflowExecutionDetailsId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetTaskWorkFlowStatusByDetailsID_Result>("udp_GetTaskWorkFlowStatusByDetailsID", taskWorflowDetailsIdParameter, taskWorkflowExecutionDetailsIdParameter);
        }
    
        /// <summary>
        /// Returns activity rows for one user on one task. userId is an int and taskId a long, and
        /// a null for either is sent as NULL.
        /// </summary>
        public virtual ObjectResult<udp_GetUserActivityByTaskId_Result> udp_GetUserActivityByTaskId(Nullable<int> userId, Nullable<long> taskId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));
    
            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("taskId", taskId) :
                new ObjectParameter("taskId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetUserActivityByTaskId_Result>("udp_GetUserActivityByTaskId", userIdParameter, taskIdParameter);
        }
    
        public virtual ObjectResult<udp_GetUserChecklistLookUp_Result> udp_GetUserChecklistLookUp(Nullable<int> clientID, Nullable<int> userID)
        {
            var clientIDParameter = clientID.HasValue ?
                new ObjectParameter("clientID", clientID) :
                new ObjectParameter("clientID", typeof(int));
    
            // The argument userID binds to a parameter named UserID, while clientID keeps its own
            // casing. The strings, not the C# names, are what the function import matches.
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetUserChecklistLookUp_Result>("udp_GetUserChecklistLookUp", clientIDParameter, userIDParameter);
        }
    
        /// <summary>
        /// Although it takes six IDs, this method returns only the count from the non-generic
        /// ExecuteFunction; no user rows are materialised.
        /// </summary>
        public virtual int udp_GetUserDetailsByUserGroupID(Nullable<long> userGroupID, Nullable<long> taskID, Nullable<long> inspectionID, Nullable<System.Guid> documentID, Nullable<int> productId, Nullable<long> entityId)
        {
            var userGroupIDParameter = userGroupID.HasValue ?
                new ObjectParameter("UserGroupID", userGroupID) :
                new ObjectParameter("UserGroupID", typeof(long));
    
            var taskIDParameter = taskID.HasValue ?
                new ObjectParameter("TaskID", taskID) :
                new ObjectParameter("TaskID", typeof(long));
    
            var inspectionIDParameter = inspectionID.HasValue ?
                new ObjectParameter("InspectionID", inspectionID) :
                new ObjectParameter("InspectionID", typeof(long));
    
            // documentID is a nullable Guid. When it is null, the parameter is typed as Guid with
            // no value, so the procedure still receives a Guid-typed NULL.
            var documentIDParameter = documentID.HasValue ?
                new ObjectParameter("DocumentID", documentID) :
                new ObjectParameter("DocumentID", typeof(System.Guid));
    
            var productIdParameter = productId.HasValue ?
                new ObjectParameter("ProductId", productId) :
                new ObjectParameter("ProductId", typeof(int));
    
            var entityIdParameter = entityId.HasValue ?
                new ObjectParameter("EntityId", entityId) :
                new ObjectParameter("EntityId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_GetUserDetailsByUserGroupID", userGroupIDParameter, taskIDParameter, inspectionIDParameter, documentIDParameter, productIdParameter, entityIdParameter);
        }
    
        /// <summary>
        /// Returns one nullable int per returned row, so a row can carry null. FirstOrDefault gives
        /// null both for an empty result and for a first row holding null, so the two cases cannot
        /// be told apart that way.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> udp_GetUserEntity(Nullable<long> entityId)
        {
            var entityIdParameter = entityId.HasValue ?
                new ObjectParameter("EntityId", entityId) :
                new ObjectParameter("EntityId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("udp_GetUserEntity", entityIdParameter);
        }
    
        /// <summary>
        /// Takes a single client filter; the rows come back as
        /// udp_GetUserEntityProductLookUp_Result, and a null clientID sends NULL.
        /// </summary>
        public virtual ObjectResult<udp_GetUserEntityProductLookUp_Result> udp_GetUserEntityProductLookUp(Nullable<int> clientID)
        {
            var clientIDParameter = clientID.HasValue ?
                new ObjectParameter("clientID", clientID) :
                new ObjectParameter("clientID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetUserEntityProductLookUp_Result>("udp_GetUserEntityProductLookUp", clientIDParameter);
        }
    
        /// <summary>
        /// Takes no arguments, so no parameters are built. ExecuteFunction is called with the
        /// procedure name alone, and its count is returned.
        /// </summary>
        public virtual int udp_GetUsersByErpUserId()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_GetUsersByErpUserId");
        }
    
        public virtual ObjectResult<udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId_Result> udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId(Nullable<long> checklistExecutionDetailId, Nullable<bool> isSiteWalk, Nullable<bool> isNC)
        {
            // ChecklistExecutionDetailId is a long. isSiteWalk and isNC are separate bool flags,
            // each sent as NULL rather than false when the caller passes null.
            var checklistExecutionDetailIdParameter = checklistExecutionDetailId.HasValue ?
                new ObjectParameter("ChecklistExecutionDetailId", checklistExecutionDetailId) :
                new ObjectParameter("ChecklistExecutionDetailId", typeof(long));
    
            var isSiteWalkParameter = isSiteWalk.HasValue ?
                new ObjectParameter("isSiteWalk", isSiteWalk) :
                new ObjectParameter("isSiteWalk", typeof(bool));
    
            var isNCParameter = isNC.HasValue ?
                new ObjectParameter("isNC", isNC) :
                new ObjectParameter("isNC", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId_Result>("udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId", checklistExecutionDetailIdParameter, isSiteWalkParameter, isNCParameter);
        }
    
        /// <summary>
        /// The argument iD_TM_Task is bound to the parameter name ID_TM_Task. As with the other
        /// ObjectResult methods, the result can be enumerated only once.
        /// </summary>
        public virtual ObjectResult<udp_GetWorkFlowAndProductDetailsUsingTaskId_Result> udp_GetWorkFlowAndProductDetailsUsingTaskId(Nullable<long> iD_TM_Task)
        {
            var iD_TM_TaskParameter = iD_TM_Task.HasValue ?
                new ObjectParameter("ID_TM_Task", iD_TM_Task) :
                new ObjectParameter("ID_TM_Task", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<udp_GetWorkFlowAndProductDetailsUsingTaskId_Result>("udp_GetWorkFlowAndProductDetailsUsingTaskId", iD_TM_TaskParameter);
        }
    
        /// <summary>
        /// Mixes int and long IDs: checklistID, userID and projectId are ints, while entityId and
        /// activityId are longs. IsAudit is an int rather than a bool, so any integer, not only 0
        /// or 1, reaches the procedure.
        /// </summary>
        public virtual int udp_GetWorkflowUserDetails(Nullable<int> checklistID, Nullable<long> entityId, Nullable<long> activityId, Nullable<int> isAudit, Nullable<int> userID, Nullable<int> projectId)
        {
            var checklistIDParameter = checklistID.HasValue ?
                new ObjectParameter("checklistID", checklistID) :
                new ObjectParameter("checklistID", typeof(int));
    
            var entityIdParameter = entityId.HasValue ?
                new ObjectParameter("EntityId", entityId) :
                new ObjectParameter("EntityId", typeof(long));
    
            var activityIdParameter = activityId.HasValue ?
                new ObjectParameter("activityId", activityId) :
                new ObjectParameter("activityId", typeof(long));
    
            var isAuditParameter = isAudit.HasValue ?
                new ObjectParameter("IsAudit", isAudit) :
                new ObjectParameter("IsAudit", typeof(int));
    
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(int));

            var projectIdParameter = projectId.HasValue ?
                new ObjectParameter("ProjectId", projectId) :
                new ObjectParameter("ProjectId", typeof(int));

            // Like the user-group lookup above, this uses the non-generic ExecuteFunction and
            // returns only the count, not user rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_GetWorkflowUserDetails", checklistIDParameter, entityIdParameter, activityIdParameter, isAuditParameter, userIDParameter, projectIdParameter);
        }
    }
}
