/*
 * Runs stored database routines, exposed as Entity Framework function imports, through typed
 * methods on the pidevEntities context. Each method turns each argument into an ObjectParameter,
 * using a typed null for an argument that has no value, and then runs the import by name through
 * the ObjectContext that sits under the DbContext. The three budget-plan methods return the
 * affected-row count reported for the command. The review and task-workflow methods return an
 * ObjectResult<long?>, and each also takes a caller-built ObjectParameter that receives an output
 * value. Each call runs against the database as soon as it is made, apart from any pending
 * SaveChanges work.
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
        /// Sends eleven values to the udp_InsertPIBudgetPlan import and returns the row count from
        /// the non-generic ExecuteFunction. The new plan's key is not returned here, because this
        /// overload yields only the count. Virtual, so a subclass can override it.
        /// </summary>
        public virtual int udp_InsertPIBudgetPlan(Nullable<int> pIServiceTypeId_PI_TblMasterServiceType, Nullable<int> serviceTypeId_CH_tblMastServiceType, Nullable<long> iD_PI_Establishment, Nullable<long> iD_PI_Cluster, Nullable<int> year, string quarter, string commisionPlan, Nullable<System.DateTime> creationDate, Nullable<int> createdUserId, Nullable<System.DateTime> modifiedDate, Nullable<int> modifiedUserId)
        {
            // Each argument follows the same pattern. A present value becomes a parameter that
            // carries it. A null becomes a parameter built from a CLR type with a null Value, so
            // the database still gets a correctly typed null. The string name must match the
            // import's parameter name exactly.
            var pIServiceTypeId_PI_TblMasterServiceTypeParameter = pIServiceTypeId_PI_TblMasterServiceType.HasValue ?
                new ObjectParameter("PIServiceTypeId_PI_TblMasterServiceType", pIServiceTypeId_PI_TblMasterServiceType) :
                new ObjectParameter("PIServiceTypeId_PI_TblMasterServiceType", typeof(int));
    
            var serviceTypeId_CH_tblMastServiceTypeParameter = serviceTypeId_CH_tblMastServiceType.HasValue ?
                new ObjectParameter("ServiceTypeId_CH_tblMastServiceType", serviceTypeId_CH_tblMastServiceType) :
                new ObjectParameter("ServiceTypeId_CH_tblMastServiceType", typeof(int));
    
            var iD_PI_EstablishmentParameter = iD_PI_Establishment.HasValue ?
                new ObjectParameter("ID_PI_Establishment", iD_PI_Establishment) :
                new ObjectParameter("ID_PI_Establishment", typeof(long));
    
            var iD_PI_ClusterParameter = iD_PI_Cluster.HasValue ?
                new ObjectParameter("ID_PI_Cluster", iD_PI_Cluster) :
                new ObjectParameter("ID_PI_Cluster", typeof(long));
    
            // For example, year = 2024 gives ObjectParameter("Year", 2024), while year = null
            // gives ObjectParameter("Year", typeof(int)) with Value null.
            var yearParameter = year.HasValue ?
                new ObjectParameter("Year", year) :
                new ObjectParameter("Year", typeof(int));
    
            // Strings are checked with != null rather than HasValue. Only null takes the
            // typed-null branch, so an empty string is sent as an empty value, not as a database
            // null.
            var quarterParameter = quarter != null ?
                new ObjectParameter("Quarter", quarter) :
                new ObjectParameter("Quarter", typeof(string));
    
            var commisionPlanParameter = commisionPlan != null ?
                new ObjectParameter("CommisionPlan", commisionPlan) :
                new ObjectParameter("CommisionPlan", typeof(string));
    
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // DbContext implements IObjectContextAdapter explicitly, so the cast is needed to
            // reach ObjectContext. The function name is resolved against the model's default
            // container, and a name that matches no import throws at call time.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertPIBudgetPlan", pIServiceTypeId_PI_TblMasterServiceTypeParameter, serviceTypeId_CH_tblMastServiceTypeParameter, iD_PI_EstablishmentParameter, iD_PI_ClusterParameter, yearParameter, quarterParameter, commisionPlanParameter, creationDateParameter, createdUserIdParameter, modifiedDateParameter, modifiedUserIdParameter);
        }
    
        /// <summary>
        /// Sends three values to udp_InsertPIBudgetPlanChecklistValues and returns its row count.
        /// The first id is typed as int here, while the budget-plan ids in the neighbouring methods
        /// are long, so a caller passing one of those long values must convert it.
        /// </summary>
        public virtual int udp_InsertPIBudgetPlanChecklistValues(Nullable<int> iD_PI_BudgetPlanValues, Nullable<int> serviceTypeId_CH_tblMastServiceType, Nullable<decimal> value)
        {
            var iD_PI_BudgetPlanValuesParameter = iD_PI_BudgetPlanValues.HasValue ?
                new ObjectParameter("ID_PI_BudgetPlanValues", iD_PI_BudgetPlanValues) :
                new ObjectParameter("ID_PI_BudgetPlanValues", typeof(int));
    
            var serviceTypeId_CH_tblMastServiceTypeParameter = serviceTypeId_CH_tblMastServiceType.HasValue ?
                new ObjectParameter("ServiceTypeId_CH_tblMastServiceType", serviceTypeId_CH_tblMastServiceType) :
                new ObjectParameter("ServiceTypeId_CH_tblMastServiceType", typeof(int));
    
            var valueParameter = value.HasValue ?
                new ObjectParameter("Value", value) :
                new ObjectParameter("Value", typeof(decimal));
    
            // The count is whatever the database reports for the command. The method does no check
            // of its own on it, so callers decide what a zero count means.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertPIBudgetPlanChecklistValues", iD_PI_BudgetPlanValuesParameter, serviceTypeId_CH_tblMastServiceTypeParameter, valueParameter);
        }
    
        /// <summary>
        /// Sends eight values to udp_InsertPIBudgetPlanValues and returns its row count. V1, V2 and
        /// the decimals go through unchanged. No rounding or scaling happens in this method, so any
        /// precision limits come from the import's parameter facets.
        /// </summary>
        public virtual int udp_InsertPIBudgetPlanValues(Nullable<long> iD_PI_BudgetPlan, Nullable<long> iD_PI_Entity, Nullable<long> iD_PI_Establishment, Nullable<decimal> qR_Percentage, string clusterName, Nullable<decimal> v1, Nullable<decimal> v2, Nullable<decimal> commission)
        {
            var iD_PI_BudgetPlanParameter = iD_PI_BudgetPlan.HasValue ?
                new ObjectParameter("ID_PI_BudgetPlan", iD_PI_BudgetPlan) :
                new ObjectParameter("ID_PI_BudgetPlan", typeof(long));
    
            var iD_PI_EntityParameter = iD_PI_Entity.HasValue ?
                new ObjectParameter("ID_PI_Entity", iD_PI_Entity) :
                new ObjectParameter("ID_PI_Entity", typeof(long));
    
            var iD_PI_EstablishmentParameter = iD_PI_Establishment.HasValue ?
                new ObjectParameter("ID_PI_Establishment", iD_PI_Establishment) :
                new ObjectParameter("ID_PI_Establishment", typeof(long));
    
            var qR_PercentageParameter = qR_Percentage.HasValue ?
                new ObjectParameter("QR_Percentage", qR_Percentage) :
                new ObjectParameter("QR_Percentage", typeof(decimal));
    
            // clusterName follows the string rule: null becomes a typed database null, and any
            // other string, including an empty one, is passed as given.
            var clusterNameParameter = clusterName != null ?
                new ObjectParameter("ClusterName", clusterName) :
                new ObjectParameter("ClusterName", typeof(string));
    
            var v1Parameter = v1.HasValue ?
                new ObjectParameter("V1", v1) :
                new ObjectParameter("V1", typeof(decimal));
    
            var v2Parameter = v2.HasValue ?
                new ObjectParameter("V2", v2) :
                new ObjectParameter("V2", typeof(decimal));
    
            var commissionParameter = commission.HasValue ?
                new ObjectParameter("Commission", commission) :
                new ObjectParameter("Commission", typeof(decimal));
    
            // The parameter order matches the method signature. Keep the name strings in step with
            // the import if its parameters are renamed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertPIBudgetPlanValues", iD_PI_BudgetPlanParameter, iD_PI_EntityParameter, iD_PI_EstablishmentParameter, qR_PercentageParameter, clusterNameParameter, v1Parameter, v2Parameter, commissionParameter);
        }
    
        /// <summary>
        /// Runs udp_InsertReviewAllActivity and returns its first-column results as nullable longs.
        /// The caller builds inActiveReviewAllActivity with the name and type of the import's
        /// output parameter, and this method passes it on unchanged.
        /// </summary>
        public virtual ObjectResult<long?> udp_InsertReviewAllActivity(Nullable<long> activityID, Nullable<int> userID, Nullable<System.DateTime> modifiedDate, ObjectParameter inActiveReviewAllActivity)
        {
            var activityIDParameter = activityID.HasValue ?
                new ObjectParameter("ActivityID", activityID) :
                new ObjectParameter("ActivityID", typeof(long));
    
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            // The generic ExecuteFunction runs the command at once and wraps the open reader. The
            // ObjectResult can be enumerated only once, and the output parameter's Value is filled
            // in only after the results have been read through. Reading
            // inActiveReviewAllActivity.Value before enumerating gives no result from the routine.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<long?>("udp_InsertReviewAllActivity", activityIDParameter, userIDParameter, modifiedDateParameter, inActiveReviewAllActivity);
        }
    
        /// <summary>
        /// Sends sixteen values to udp_InsertTaskWorkFlow and returns its long? results. tWFID is a
        /// caller-made output parameter. All nullable flags and ids use the HasValue pattern, so an
        /// unset flag reaches the database as a null bit, not as false.
        /// </summary>
        public virtual ObjectResult<long?> udp_InsertTaskWorkFlow(Nullable<long> iD, string name, string description, Nullable<bool> isNonConformity, Nullable<bool> isObservation, Nullable<bool> isAllUser, Nullable<bool> isInspectionInitiator, Nullable<int> clientID, Nullable<int> createdUserId, Nullable<System.DateTime> creationDate, Nullable<int> modifiedUserId, Nullable<System.DateTime> modifiedDate, Nullable<bool> isAllowToAddSubTask, Nullable<bool> isAllowToViewSubTask, Nullable<bool> isAllowToEditSubTask, Nullable<int> duedateInterval, ObjectParameter tWFID)
        {
            // iD is sent like every other argument. When it is null the routine receives a typed
            // null long, and what it does with that is decided on the database side.
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var nameParameter = name != null ?
                new ObjectParameter("Name", name) :
                new ObjectParameter("Name", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var isNonConformityParameter = isNonConformity.HasValue ?
                new ObjectParameter("IsNonConformity", isNonConformity) :
                new ObjectParameter("IsNonConformity", typeof(bool));
    
            var isObservationParameter = isObservation.HasValue ?
                new ObjectParameter("IsObservation", isObservation) :
                new ObjectParameter("IsObservation", typeof(bool));
    
            var isAllUserParameter = isAllUser.HasValue ?
                new ObjectParameter("IsAllUser", isAllUser) :
                new ObjectParameter("IsAllUser", typeof(bool));
    
            var isInspectionInitiatorParameter = isInspectionInitiator.HasValue ?
                new ObjectParameter("IsInspectionInitiator", isInspectionInitiator) :
                new ObjectParameter("IsInspectionInitiator", typeof(bool));
    
            var clientIDParameter = clientID.HasValue ?
                new ObjectParameter("ClientID", clientID) :
                new ObjectParameter("ClientID", typeof(int));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var isAllowToAddSubTaskParameter = isAllowToAddSubTask.HasValue ?
                new ObjectParameter("IsAllowToAddSubTask", isAllowToAddSubTask) :
                new ObjectParameter("IsAllowToAddSubTask", typeof(bool));
    
            var isAllowToViewSubTaskParameter = isAllowToViewSubTask.HasValue ?
                new ObjectParameter("IsAllowToViewSubTask", isAllowToViewSubTask) :
                new ObjectParameter("IsAllowToViewSubTask", typeof(bool));
    
            var isAllowToEditSubTaskParameter = isAllowToEditSubTask.HasValue ?
                new ObjectParameter("IsAllowToEditSubTask", isAllowToEditSubTask) :
                new ObjectParameter("IsAllowToEditSubTask", typeof(bool));
    
            var duedateIntervalParameter = duedateInterval.HasValue ?
                new ObjectParameter("DuedateInterval", duedateInterval) :
                new ObjectParameter("DuedateInterval", typeof(int));
    
            // The call hands over seventeen parameters, the last being the caller's tWFID. Consume
            // the returned ObjectResult, for example with ToList or FirstOrDefault, before reading
            // tWFID.Value, because output values arrive only after the reader is finished.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<long?>("udp_InsertTaskWorkFlow", iDParameter, nameParameter, descriptionParameter, isNonConformityParameter, isObservationParameter, isAllUserParameter, isInspectionInitiatorParameter, clientIDParameter, createdUserIdParameter, creationDateParameter, modifiedUserIdParameter, modifiedDateParameter, isAllowToAddSubTaskParameter, isAllowToViewSubTaskParameter, isAllowToEditSubTaskParameter, duedateIntervalParameter, tWFID);
        }
    
        /// <summary>
        /// Sends eighteen values to udp_InsertTaskWorkFlowDetails and returns its long? results.
        /// tWFDID is the caller's output parameter, passed through untouched.
        /// </summary>
        public virtual ObjectResult<long?> udp_InsertTaskWorkFlowDetails(Nullable<long> iD, string name, string description, Nullable<int> taskWorkFlowID, Nullable<bool> isAllowToEdit, Nullable<bool> isAllowToChangeDueDate, Nullable<bool> isAllowChangeUser, Nullable<bool> isAllocator, Nullable<int> userGroupID, Nullable<int> createdUserId, Nullable<System.DateTime> creationDate, Nullable<int> modifiedUserId, Nullable<System.DateTime> modifiedDate, Nullable<bool> isAllowToAddSubTask, Nullable<bool> isAllowToViewSubTask, Nullable<bool> isAllowToEditSubTask, Nullable<bool> isAllowToEditHorizontalDeployment, Nullable<bool> isResponsible, ObjectParameter tWFDID)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var nameParameter = name != null ?
                new ObjectParameter("Name", name) :
                new ObjectParameter("Name", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            // taskWorkFlowID is an int here, though udp_InsertTaskWorkFlowDetailsStatus takes its
            // taskWorkFlowID as long. Callers feeding one method's value into the other must
            // convert between them.
            var taskWorkFlowIDParameter = taskWorkFlowID.HasValue ?
                new ObjectParameter("TaskWorkFlowID", taskWorkFlowID) :
                new ObjectParameter("TaskWorkFlowID", typeof(int));
    
            var isAllowToEditParameter = isAllowToEdit.HasValue ?
                new ObjectParameter("IsAllowToEdit", isAllowToEdit) :
                new ObjectParameter("IsAllowToEdit", typeof(bool));
    
            var isAllowToChangeDueDateParameter = isAllowToChangeDueDate.HasValue ?
                new ObjectParameter("IsAllowToChangeDueDate", isAllowToChangeDueDate) :
                new ObjectParameter("IsAllowToChangeDueDate", typeof(bool));
    
            var isAllowChangeUserParameter = isAllowChangeUser.HasValue ?
                new ObjectParameter("IsAllowChangeUser", isAllowChangeUser) :
                new ObjectParameter("IsAllowChangeUser", typeof(bool));
    
            var isAllocatorParameter = isAllocator.HasValue ?
                new ObjectParameter("IsAllocator", isAllocator) :
                new ObjectParameter("IsAllocator", typeof(bool));
    
            var userGroupIDParameter = userGroupID.HasValue ?
                new ObjectParameter("UserGroupID", userGroupID) :
                new ObjectParameter("UserGroupID", typeof(int));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var isAllowToAddSubTaskParameter = isAllowToAddSubTask.HasValue ?
                new ObjectParameter("IsAllowToAddSubTask", isAllowToAddSubTask) :
                new ObjectParameter("IsAllowToAddSubTask", typeof(bool));
    
            var isAllowToViewSubTaskParameter = isAllowToViewSubTask.HasValue ?
                new ObjectParameter("IsAllowToViewSubTask", isAllowToViewSubTask) :
                new ObjectParameter("IsAllowToViewSubTask", typeof(bool));
    
            var isAllowToEditSubTaskParameter = isAllowToEditSubTask.HasValue ?
                new ObjectParameter("IsAllowToEditSubTask", isAllowToEditSubTask) :
                new ObjectParameter("IsAllowToEditSubTask", typeof(bool));
    
            var isAllowToEditHorizontalDeploymentParameter = isAllowToEditHorizontalDeployment.HasValue ?
                new ObjectParameter("IsAllowToEditHorizontalDeployment", isAllowToEditHorizontalDeployment) :
                new ObjectParameter("IsAllowToEditHorizontalDeployment", typeof(bool));
    
            var isResponsibleParameter = isResponsible.HasValue ?
                new ObjectParameter("IsResponsible", isResponsible) :
                new ObjectParameter("IsResponsible", typeof(bool));
    
            // Nineteen parameters go to the import in signature order, with tWFDID last. As with
            // the other generic calls, enumerate the result once and only then read tWFDID.Value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<long?>("udp_InsertTaskWorkFlowDetails", iDParameter, nameParameter, descriptionParameter, taskWorkFlowIDParameter, isAllowToEditParameter, isAllowToChangeDueDateParameter, isAllowChangeUserParameter, isAllocatorParameter, userGroupIDParameter, createdUserIdParameter, creationDateParameter, modifiedUserIdParameter, modifiedDateParameter, isAllowToAddSubTaskParameter, isAllowToViewSubTaskParameter, isAllowToEditSubTaskParameter, isAllowToEditHorizontalDeploymentParameter, isResponsibleParameter, tWFDID);
        }
    
        /// <summary>
        /// Sends eight values to udp_InsertTaskWorkFlowDetailsStatus and returns its long? results,
        /// with taskStatusIDRef as the caller's output parameter. Every id here is typed long,
        /// while the user ids stay int.
        /// </summary>
        public virtual ObjectResult<long?> udp_InsertTaskWorkFlowDetailsStatus(Nullable<long> iD, Nullable<long> taskWorkFlowDetailID, Nullable<long> taskWorkFlowID, Nullable<long> taskStatusID, Nullable<int> createdUserId, Nullable<System.DateTime> creationDate, Nullable<int> modifiedUserId, Nullable<System.DateTime> modifiedDate, ObjectParameter taskStatusIDRef)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var taskWorkFlowDetailIDParameter = taskWorkFlowDetailID.HasValue ?
                new ObjectParameter("TaskWorkFlowDetailID", taskWorkFlowDetailID) :
                new ObjectParameter("TaskWorkFlowDetailID", typeof(long));
    
            var taskWorkFlowIDParameter = taskWorkFlowID.HasValue ?
                new ObjectParameter("TaskWorkFlowID", taskWorkFlowID) :
                new ObjectParameter("TaskWorkFlowID", typeof(long));
    
            // taskStatusID is an input and taskStatusIDRef is a separate output. They are
            // different parameters, and the output one is whatever object the caller supplied.
            var taskStatusIDParameter = taskStatusID.HasValue ?
                new ObjectParameter("TaskStatusID", taskStatusID) :
                new ObjectParameter("TaskStatusID", typeof(long));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            // The returned ObjectResult holds an open data reader until it is enumerated or
            // disposed. Finish with it before running another command on the same connection,
            // unless the connection allows multiple active result sets.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<long?>("udp_InsertTaskWorkFlowDetailsStatus", iDParameter, taskWorkFlowDetailIDParameter, taskWorkFlowIDParameter, taskStatusIDParameter, createdUserIdParameter, creationDateParameter, modifiedUserIdParameter, modifiedDateParameter, taskStatusIDRef);
        }
    }
}
