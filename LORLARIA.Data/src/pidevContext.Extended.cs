/*
 * Runs stored procedures for this context and hands back their row counts, scalar results or
 * output values. Each wrapper turns every argument into a named ObjectParameter. It holds the
 * value when one is given, and only a CLR type when the argument is null, so the procedure still
 * receives that parameter as a typed database NULL. The parameters, with any output
 * ObjectParameter the caller owns, go to ExecuteFunction on the ObjectContext beneath this
 * DbContext. The last method differs: it sends a raw SQL call through Database.SqlQuery and maps
 * the rows onto a private subclass of an entity type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;

namespace LORLARIA.Data
{
    public partial class pidevEntities : DbContext
    {
        /// <summary>
        /// Wrapper for procedure udp_InsertBPMDefinitionActivites
        /// </summary>
        public virtual int udp_InsertBPMDefinitionActivites(long? iDBPM, string activityName, string bPMDescription, string durationType, int? durationInterval, int? createdUserId, int? checkListId, long? gOTO, bool? reInspection, bool? taskHistory, bool? signature, string activityType, System.DateTime? creationDate, int? parentID, long? iD, long? phaseID, string type, bool? isParallel, long? notification, long? notificationFailed, bool? revisionRequired, string separator, int? startNo, bool? reviewAll, bool? allowDisagree, bool? allowChgRes, bool? showHiddenQus, bool? enableResult, bool? completeWorkflow, bool? reviewAllActivity, bool? reviewAllReport, ObjectParameter activityID)
        {
            // Every block below follows this pattern: with iDBPM = 42 the IDBPM parameter carries
            // 42, and with iDBPM = null it carries only the type long and no value, which reaches
            // the procedure as NULL; the name string, spelled exactly as here, has to match the
            // parameter of the function import in the model, and the type has to match its mapped
            // type.
            var iDBPMParameter = iDBPM.HasValue ?
                new ObjectParameter("IDBPM", iDBPM) :
                new ObjectParameter("IDBPM", typeof(long));
        
            // Strings are tested against null rather than HasValue, so any non-null string,
            // including one of zero length, is sent exactly as given, and only a null reference
            // becomes a NULL of type string.
            var activityNameParameter = activityName != null ?
                new ObjectParameter("ActivityName", activityName) :
                new ObjectParameter("ActivityName", typeof(string));
        
            var bPMDescriptionParameter = bPMDescription != null ?
                new ObjectParameter("BPMDescription", bPMDescription) :
                new ObjectParameter("BPMDescription", typeof(string));
        
            // The lower-case name is kept as it stands, as is "signature" further down; changing
            // its spelling here without the matching function import parameter would break the
            // binding of this value.
            var durationTypeParameter = durationType != null ?
                new ObjectParameter("durationType", durationType) :
                new ObjectParameter("durationType", typeof(string));
        
            // Each null branch keeps the CLR type of its own argument: DurationInterval is typed
            // int, while IDBPM above is typed long, so the NULL sent still carries the type the
            // model expects.
            var durationIntervalParameter = durationInterval.HasValue ?
                new ObjectParameter("DurationInterval", durationInterval) :
                new ObjectParameter("DurationInterval", typeof(int));
        
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
        
            var checkListIdParameter = checkListId.HasValue ?
                new ObjectParameter("CheckListId", checkListId) :
                new ObjectParameter("CheckListId", typeof(int));
        
            var gOTOParameter = gOTO.HasValue ?
                new ObjectParameter("GOTO", gOTO) :
                new ObjectParameter("GOTO", typeof(long));
        
            // For the flag arguments null and false are different inputs: reInspection = false
            // sends the value false, while reInspection = null sends NULL, and the procedure
            // receives the two differently.
            var reInspectionParameter = reInspection.HasValue ?
                new ObjectParameter("ReInspection", reInspection) :
                new ObjectParameter("ReInspection", typeof(bool));
        
            var taskHistoryParameter = taskHistory.HasValue ?
                new ObjectParameter("TaskHistory", taskHistory) :
                new ObjectParameter("TaskHistory", typeof(bool));
        
            var signatureParameter = signature.HasValue ?
                new ObjectParameter("signature", signature) :
                new ObjectParameter("signature", typeof(bool));
        
            var activityTypeParameter = activityType != null ?
                new ObjectParameter("ActivityType", activityType) :
                new ObjectParameter("ActivityType", typeof(string));
        
            // A null DateTime is sent as a NULL typed DateTime, not as DateTime.MinValue or the
            // current time; nothing in this method fills in a date on the caller's behalf.
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
        
            // ParentID is an int while ID and PhaseID below are long, so a parent key outside the
            // int range cannot be passed through this argument.
            var parentIDParameter = parentID.HasValue ?
                new ObjectParameter("ParentID", parentID) :
                new ObjectParameter("ParentID", typeof(int));
        
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
        
            var phaseIDParameter = phaseID.HasValue ?
                new ObjectParameter("PhaseID", phaseID) :
                new ObjectParameter("PhaseID", typeof(long));
        
            var typeParameter = type != null ?
                new ObjectParameter("Type", type) :
                new ObjectParameter("Type", typeof(string));
        
            var isParallelParameter = isParallel.HasValue ?
                new ObjectParameter("IsParallel", isParallel) :
                new ObjectParameter("IsParallel", typeof(bool));
        
            var notificationParameter = notification.HasValue ?
                new ObjectParameter("Notification", notification) :
                new ObjectParameter("Notification", typeof(long));
        
            // Notification and NotificationFailed are converted independently, so one can carry a
            // value while the other is sent as NULL.
            var notificationFailedParameter = notificationFailed.HasValue ?
                new ObjectParameter("NotificationFailed", notificationFailed) :
                new ObjectParameter("NotificationFailed", typeof(long));
        
            var revisionRequiredParameter = revisionRequired.HasValue ?
                new ObjectParameter("RevisionRequired", revisionRequired) :
                new ObjectParameter("RevisionRequired", typeof(bool));
        
            var separatorParameter = separator != null ?
                new ObjectParameter("Separator", separator) :
                new ObjectParameter("Separator", typeof(string));
        
            var startNoParameter = startNo.HasValue ?
                new ObjectParameter("StartNo", startNo) :
                new ObjectParameter("StartNo", typeof(int));
        
            var reviewAllParameter = reviewAll.HasValue ?
                new ObjectParameter("ReviewAll", reviewAll) :
                new ObjectParameter("ReviewAll", typeof(bool));
        
            var allowDisagreeParameter = allowDisagree.HasValue ?
                new ObjectParameter("AllowDisagree", allowDisagree) :
                new ObjectParameter("AllowDisagree", typeof(bool));
        
            var allowChgResParameter = allowChgRes.HasValue ?
                new ObjectParameter("AllowChgRes", allowChgRes) :
                new ObjectParameter("AllowChgRes", typeof(bool));
        
            var showHiddenQusParameter = showHiddenQus.HasValue ?
                new ObjectParameter("ShowHiddenQus", showHiddenQus) :
                new ObjectParameter("ShowHiddenQus", typeof(bool));
        
            var enableResultParameter = enableResult.HasValue ?
                new ObjectParameter("EnableResult", enableResult) :
                new ObjectParameter("EnableResult", typeof(bool));
        
            var completeWorkflowParameter = completeWorkflow.HasValue ?
                new ObjectParameter("CompleteWorkflow", completeWorkflow) :
                new ObjectParameter("CompleteWorkflow", typeof(bool));
        
            var reviewAllActivityParameter = reviewAllActivity.HasValue ?
                new ObjectParameter("ReviewAllActivity", reviewAllActivity) :
                new ObjectParameter("ReviewAllActivity", typeof(bool));
        
            var reviewAllReportParameter = reviewAllReport.HasValue ?
                new ObjectParameter("ReviewAllReport", reviewAllReport) :
                new ObjectParameter("ReviewAllReport", typeof(bool));

            // The non-generic ExecuteFunction runs the procedure at once and returns the number of
            // rows affected as the provider reports it, not a key. The caller-created activityID
            // is passed through untouched; when the function import declares it as output, its
            // Value holds the procedure's result after this call returns. The call takes the 31
            // parameters built above plus activityID, in the order of the method signature.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertBPMDefinitionActivites", iDBPMParameter, activityNameParameter, bPMDescriptionParameter, durationTypeParameter, durationIntervalParameter, createdUserIdParameter, checkListIdParameter, gOTOParameter, reInspectionParameter, taskHistoryParameter, signatureParameter, activityTypeParameter, creationDateParameter, parentIDParameter, iDParameter, phaseIDParameter, typeParameter, isParallelParameter, notificationParameter, notificationFailedParameter, revisionRequiredParameter, separatorParameter, startNoParameter, reviewAllParameter, allowDisagreeParameter, allowChgResParameter, showHiddenQusParameter, enableResultParameter, completeWorkflowParameter, reviewAllActivityParameter, reviewAllReportParameter, activityID);
        }

        /// <summary>
        /// Wrapper for procedure udp_InsertBPMDefintion
        /// </summary>
        public virtual ObjectResult<Nullable<long>> udp_InsertBPMDefintion(Nullable<long> iD, Nullable<int> clientId, string bPMName, string bPMDescription, Nullable<bool> parallelExecution, Nullable<System.DateTime> creationDate, Nullable<long> userGroup, Nullable<int> createdUserId, Nullable<int> productId, Nullable<long> notification, string separator, Nullable<int> startNo, Nullable<bool> scheduleApproval, Nullable<bool> snagFlow, ObjectParameter bPMID)
        {
            // This wrapper uses the generic ExecuteFunction, so besides the bPMID output parameter
            // the procedure's result set is returned as nullable longs; ID is an ordinary input
            // here, and a null ID reaches the procedure as NULL.
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
        
            // The lower-case names clientId and userGroup are kept as spelled, while the
            // escalation wrapper below uses ClientID; each must match its own function import
            // rather than a common convention.
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("clientId", clientId) :
                new ObjectParameter("clientId", typeof(int));
        
            var bPMNameParameter = bPMName != null ?
                new ObjectParameter("BPMName", bPMName) :
                new ObjectParameter("BPMName", typeof(string));
        
            var bPMDescriptionParameter = bPMDescription != null ?
                new ObjectParameter("BPMDescription", bPMDescription) :
                new ObjectParameter("BPMDescription", typeof(string));
        
            var parallelExecutionParameter = parallelExecution.HasValue ?
                new ObjectParameter("ParallelExecution", parallelExecution) :
                new ObjectParameter("ParallelExecution", typeof(bool));
        
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
        
            var userGroupParameter = userGroup.HasValue ?
                new ObjectParameter("userGroup", userGroup) :
                new ObjectParameter("userGroup", typeof(long));
        
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
        
            var productIdParameter = productId.HasValue ?
                new ObjectParameter("ProductId", productId) :
                new ObjectParameter("ProductId", typeof(int));
        
            var notificationParameter = notification.HasValue ?
                new ObjectParameter("Notification", notification) :
                new ObjectParameter("Notification", typeof(long));
        
            var separatorParameter = separator != null ?
                new ObjectParameter("Separator", separator) :
                new ObjectParameter("Separator", typeof(string));
        
            var startNoParameter = startNo.HasValue ?
                new ObjectParameter("StartNo", startNo) :
                new ObjectParameter("StartNo", typeof(int));
        
            var scheduleApprovalParameter = scheduleApproval.HasValue ?
                new ObjectParameter("ScheduleApproval", scheduleApproval) :
                new ObjectParameter("ScheduleApproval", typeof(bool));
        
            var snagFlowParameter = snagFlow.HasValue ?
                new ObjectParameter("SnagFlow", snagFlow) :
                new ObjectParameter("SnagFlow", typeof(bool));

            // The ObjectResult reads from an open data reader, so it can be enumerated only once,
            // and bPMID is filled in only after that result has been read to the end or disposed;
            // a caller must consume the rows before reading the output parameter.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("udp_InsertBPMDefintion", iDParameter, clientIdParameter, bPMNameParameter, bPMDescriptionParameter, parallelExecutionParameter, creationDateParameter, userGroupParameter, createdUserIdParameter, productIdParameter, notificationParameter, separatorParameter, startNoParameter, scheduleApprovalParameter, snagFlowParameter, bPMID);
        }

        /// <summary>
        /// Wrapper for procedure udp_InsertBPMExcutionReject
        /// </summary>
        public virtual int udp_InsertBPMExcutionReject(ObjectParameter activityID)
        {
            // Nothing is built here: the caller's ObjectParameter is the only argument and is
            // passed unchanged, so its name, type and any input value have to be set by the caller
            // to match the function import; the int returned is the affected-row count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertBPMExcutionReject", activityID);
        }

        /// <summary>
        /// Wrapper for procedure udp_InsertBudget
        /// </summary>
        public virtual int udp_InsertBudget(Nullable<int> pIServiceTypeId_PI_TblMasterServiceType, Nullable<int> serviceTypeId_CH_tblMastServiceType, Nullable<long> iD_PI_Establishment, Nullable<long> iD_PI_Cluster, Nullable<int> year, string quarter, string commisionPlan, Nullable<int> userId, string guidId, string checklistColumns)
        {
            // Both service-type keys are typed int while the establishment and cluster keys below
            // are long; a null in any of them reaches the procedure as a NULL of that type.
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
        
            // Year goes as an int and Quarter as free text, so the quarter's format is whatever
            // the caller passes; no value is checked or normalised before the call.
            var yearParameter = year.HasValue ?
                new ObjectParameter("Year", year) :
                new ObjectParameter("Year", typeof(int));
        
            var quarterParameter = quarter != null ?
                new ObjectParameter("Quarter", quarter) :
                new ObjectParameter("Quarter", typeof(string));
        
            var commisionPlanParameter = commisionPlan != null ?
                new ObjectParameter("CommisionPlan", commisionPlan) :
                new ObjectParameter("CommisionPlan", typeof(string));
        
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
        
            // guidId is taken and sent as a string, not a Guid, so its text form is passed through
            // as the caller wrote it.
            var guidIdParameter = guidId != null ?
                new ObjectParameter("GuidId", guidId) :
                new ObjectParameter("GuidId", typeof(string));
        
            var checklistColumnsParameter = checklistColumns != null ?
                new ObjectParameter("checklistColumns", checklistColumns) :
                new ObjectParameter("checklistColumns", typeof(string));

            // There is no output parameter in this wrapper, so the returned affected-row count is
            // the only result the caller gets from the procedure.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertBudget", pIServiceTypeId_PI_TblMasterServiceTypeParameter, serviceTypeId_CH_tblMastServiceTypeParameter, iD_PI_EstablishmentParameter, iD_PI_ClusterParameter, yearParameter, quarterParameter, commisionPlanParameter, userIdParameter, guidIdParameter, checklistColumnsParameter);
        }

        /// <summary>
        /// Wrapper for procedure udp_InsertEntityERPCode
        /// </summary>
        public virtual int udp_InsertEntityERPCode(Nullable<long> entityId, string eRPCode, Nullable<int> clientId, Nullable<System.DateTime> creationDate, Nullable<int> createdUserId, Nullable<System.DateTime> modifiedDate, Nullable<int> modifiedUserId, ObjectParameter entityERPId)
        {
            // Created and modified fields are all optional here; each null one is sent as a typed
            // NULL, and entityERPId at the end is the caller's own output parameter.
            var entityIdParameter = entityId.HasValue ?
                new ObjectParameter("EntityId", entityId) :
                new ObjectParameter("EntityId", typeof(long));
        
            var eRPCodeParameter = eRPCode != null ?
                new ObjectParameter("ERPCode", eRPCode) :
                new ObjectParameter("ERPCode", typeof(string));
        
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("clientId", clientId) :
                new ObjectParameter("clientId", typeof(int));
        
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

            // As in the activity insert, the int result only counts affected rows; any value the
            // procedure writes back arrives through the caller's entityERPId parameter after the
            // call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertEntityERPCode", entityIdParameter, eRPCodeParameter, clientIdParameter, creationDateParameter, createdUserIdParameter, modifiedDateParameter, modifiedUserIdParameter, entityERPId);
        }

        /// <summary>
        /// Wrapper for procedure udp_InsertEntityNotification
        /// </summary>
        public virtual int udp_InsertEntityNotification(Nullable<long> iD_PI_Entity, Nullable<int> pIServiceTypeId_PI_TblMasterServiceType, Nullable<int> iD_PI_NotificationDefinition, Nullable<int> notificationFor, Nullable<int> createdUserId, Nullable<System.DateTime> createdDate, ObjectParameter iD)
        {
            // The entity key is a long while the service-type, notification-definition and
            // NotificationFor values are ints, matching the nullable types of the method's
            // arguments.
            var iD_PI_EntityParameter = iD_PI_Entity.HasValue ?
                new ObjectParameter("ID_PI_Entity", iD_PI_Entity) :
                new ObjectParameter("ID_PI_Entity", typeof(long));
        
            var pIServiceTypeId_PI_TblMasterServiceTypeParameter = pIServiceTypeId_PI_TblMasterServiceType.HasValue ?
                new ObjectParameter("PIServiceTypeId_PI_TblMasterServiceType", pIServiceTypeId_PI_TblMasterServiceType) :
                new ObjectParameter("PIServiceTypeId_PI_TblMasterServiceType", typeof(int));
        
            var iD_PI_NotificationDefinitionParameter = iD_PI_NotificationDefinition.HasValue ?
                new ObjectParameter("ID_PI_NotificationDefinition", iD_PI_NotificationDefinition) :
                new ObjectParameter("ID_PI_NotificationDefinition", typeof(int));
        
            var notificationForParameter = notificationFor.HasValue ?
                new ObjectParameter("NotificationFor", notificationFor) :
                new ObjectParameter("NotificationFor", typeof(int));
        
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
        
            var createdDateParameter = createdDate.HasValue ?
                new ObjectParameter("CreatedDate", createdDate) :
                new ObjectParameter("CreatedDate", typeof(System.DateTime));

            // The caller's iD parameter goes last and is read back by the caller; its name must
            // match the function import's parameter, separately from the inputs built above.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_InsertEntityNotification", iD_PI_EntityParameter, pIServiceTypeId_PI_TblMasterServiceTypeParameter, iD_PI_NotificationDefinitionParameter, notificationForParameter, createdUserIdParameter, createdDateParameter, iD);
        }

        /// <summary>
        /// Wrapper for procedure udp_InsertEscalationWorkFlow
        /// </summary>
        public virtual ObjectResult<Nullable<long>> udp_InsertEscalationWorkFlow(Nullable<long> iD, string name, string description, Nullable<bool> isNonConformity, Nullable<bool> isObservation, Nullable<int> clientID, Nullable<int> createdUserId, Nullable<System.DateTime> creationDate, Nullable<int> modifiedUserId, Nullable<System.DateTime> modifiedDate, ObjectParameter escalationWorkFlowID)
        {
            // Modified user and date are passed alongside the created ones, and any left null
            // arrive as NULL rather than being copied from the creation values.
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

            // As with the definition insert, the returned ObjectResult must be read to the end or
            // disposed before escalationWorkFlowID holds the procedure's output value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("udp_InsertEscalationWorkFlow", iDParameter, nameParameter, descriptionParameter, isNonConformityParameter, isObservationParameter, clientIDParameter, createdUserIdParameter, creationDateParameter, modifiedUserIdParameter, modifiedDateParameter, escalationWorkFlowID);
        }

        /// <summary>
        /// Wrapper for procedure GetMultiLineObservationsPaging
        /// </summary>
        public virtual IEnumerable<LORLARIA.Entity.MultiLineObservation> GetMultiLineObservationsPaging(int? clientId)
        {
            // SqlDbType.Int fixes the type even when there is no value. A null clientId becomes
            // DBNull.Value because ADO.NET does not send a parameter whose Value is null. clientId
            // = 5 sends @clientId = 5, and clientId = null sends NULL. The cast to object gives
            // both branches of the conditional a common type. The query returned below is
            // deferred: it runs each time the result is enumerated, on this context's connection,
            // so the context must not be disposed before the caller reads the rows.
            var clientIdParameter = new SqlParameter("@clientId", SqlDbType.Int) { Value = clientId.HasValue ? (object)clientId.Value : DBNull.Value };

            // The rows are read into a class of this assembly: a class of the entity part would make
            // Entity Framework load that assembly, three of whose classes share their names with
            // entity types of the model.
            return this.Database.SqlQuery<MultiLineObservationRow>("GetMultiLineObservationsPaging @clientId", clientIdParameter);
        }

        /// <summary>
        /// The empty subclass adds no members: SqlQuery fills its inherited settable properties of
        /// MultiLineObservation by matching column names, and callers receive the rows typed as
        /// that base class. Being private and nested, it can be named and created only inside this
        /// context.
        /// </summary>
        private class MultiLineObservationRow : LORLARIA.Entity.MultiLineObservation
        {
        }
    }
}
