/*
 * Extends the pidevEntities Entity Framework context with typed wrappers over database functions
 * and stored procedures. Every wrapper follows one pattern: each argument becomes an
 * ObjectParameter that carries the value when one is given, or otherwise only a CLR type so that
 * the database receives NULL. The parameters are then handed to the ObjectContext behind this
 * DbContext. Methods marked DbFunction return composable IQueryable results built from an Entity
 * SQL call and run only when enumerated. The rest call ExecuteFunction and run at once, returning
 * either the provider's int or a single-pass ObjectResult of rows.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    
    public partial class pidevEntities : DbContext
    {
        /// <summary>
        ///  Function to get all report for activities execution review.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportBPMExecutionReviewAll")]
        public virtual IQueryable<GetReportBPMExecutionReviewAll_Result> GetReportBPMExecutionReviewAll(Nullable<int> activityID, Nullable<int> projectID, string siteURL)
        {
            // The null branch must still name a type, because an ObjectParameter without a value
            // cannot infer one. For example, activityID = null yields an ActivityID parameter
            // typed int and holding NULL, while activityID = 7 yields one holding 7.
            var activityIDParameter = activityID.HasValue ?
                new ObjectParameter("ActivityID", activityID) :
                new ObjectParameter("ActivityID", typeof(int));
    
            // Same rule for projectID: HasValue decides between a value-carrying parameter and a
            // typed NULL, so omitting the project does not throw.
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(int));
    
            // A string is a reference type, so absence is tested with != null rather than
            // HasValue. An empty string is not null and is sent exactly as given.
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // The cast exposes the ObjectContext, which is needed because CreateQuery lives there
            // and not on DbContext. Each @ placeholder in the Entity SQL text must match an
            // ObjectParameter name exactly. Nothing runs here: the query executes when enumerated,
            // and further LINQ operators compose into it.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportBPMExecutionReviewAll_Result>("[pidevEntities].[GetReportBPMExecutionReviewAll](@ActivityID, @ProjectID, @SiteURL)", activityIDParameter, projectIDParameter, siteURLParameter);
        }
    
        /// <summary>
        /// The attribute maps this method to the model function of the same name in the
        /// pidevEntities namespace, so it can also appear inside LINQ to Entities queries. Its
        /// strings must stay in step with the Entity SQL text below.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportChecklistExecution")]
        public virtual IQueryable<GetReportChecklistExecution_Result> GetReportChecklistExecution(Nullable<int> agendamentorId)
        {
            // agendamentorId is the only input. A missing value becomes an int-typed NULL
            // parameter named AgendamentorId, matching the single placeholder in the query text.
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            // Returns a deferred query. With agendamentorId = 12 the call is bound as
            // @AgendamentorId = 12 only when the caller enumerates the result.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportChecklistExecution_Result>("[pidevEntities].[GetReportChecklistExecution](@AgendamentorId)", agendamentorIdParameter);
        }
    
        /// <summary>
        /// Takes the same identifier as GetReportChecklistExecution plus a siteURL string, passed
        /// in that order to the function.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportChecklistExecutionImages")]
        public virtual IQueryable<GetReportChecklistExecutionImages_Result> GetReportChecklistExecutionImages(Nullable<int> agendamentorId, string siteURL)
        {
            // Absent agendamentorId becomes an int-typed NULL so the function still receives both
            // of its arguments.
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            // A null siteURL becomes a string-typed NULL parameter rather than being dropped,
            // which keeps the two-argument call shape intact.
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // The argument order in the Entity SQL call, AgendamentorId then SiteURL, fixes which
            // value lands in which function parameter.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportChecklistExecutionImages_Result>("[pidevEntities].[GetReportChecklistExecutionImages](@AgendamentorId, @SiteURL)", agendamentorIdParameter, siteURLParameter);
        }
    
        /// <summary>
        /// Three inputs: an int identifier, a site string and a long task identifier.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportImageChangeType")]
        public virtual IQueryable<GetReportImageChangeType_Result> GetReportImageChangeType(Nullable<int> agendamentorId, string siteURL, Nullable<long> taskID)
        {
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // taskID is a long here, so the null branch declares typeof(long) to agree with the
            // type the value branch would carry.
            var taskIDParameter = taskID.HasValue ?
                new ObjectParameter("TaskID", taskID) :
                new ObjectParameter("TaskID", typeof(long));
    
            // Deferred like the other report queries; placeholders are AgendamentorId, SiteURL and
            // TaskID, with TaskID in upper-case D to match the parameter name above.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportImageChangeType_Result>("[pidevEntities].[GetReportImageChangeType](@AgendamentorId, @SiteURL, @TaskID)", agendamentorIdParameter, siteURLParameter, taskIDParameter);
        }
    
        /// <summary>
        /// Same parameter shape as GetReportImageChangeType, but the task parameter is spelled
        /// TaskId and must match that spelling in the query text.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportSubTaskExecution")]
        public virtual IQueryable<GetReportSubTaskExecution_Result> GetReportSubTaskExecution(Nullable<int> agendamentorId, string siteURL, Nullable<long> taskId)
        {
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // A null taskId is sent as a long-typed NULL; a value such as 40000000000 fits because
            // the parameter is long rather than int.
            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));
    
            // Returns a composable query over GetReportSubTaskExecution_Result rows. Filters the
            // caller adds with LINQ join the same query before it runs.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportSubTaskExecution_Result>("[pidevEntities].[GetReportSubTaskExecution](@AgendamentorId, @SiteURL, @TaskId)", agendamentorIdParameter, siteURLParameter, taskIdParameter);
        }
    
        [DbFunction("pidevEntities", "GetReportTaskExecution")]
        public virtual IQueryable<GetReportTaskExecution_Result> GetReportTaskExecution(Nullable<int> agendamentorId, string siteURL)
        {
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportTaskExecution_Result>("[pidevEntities].[GetReportTaskExecution](@AgendamentorId, @SiteURL)", agendamentorIdParameter, siteURLParameter);
        }
    
        /// <summary>
        /// Identical in shape to GetReportSubTaskExecution, differing only in the function it names
        /// and the result type it maps to.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportTaskExecution_BRIDANOR")]
        public virtual IQueryable<GetReportTaskExecution_BRIDANOR_Result> GetReportTaskExecution_BRIDANOR(Nullable<int> agendamentorId, string siteURL, Nullable<long> taskId)
        {
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // taskId keeps the long type here; the null branch has to use typeof(long) to stay
            // consistent with that signature.
            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));
    
            // The function name in the Entity SQL must equal the one in the DbFunction attribute,
            // including the _BRIDANOR suffix.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportTaskExecution_BRIDANOR_Result>("[pidevEntities].[GetReportTaskExecution_BRIDANOR](@AgendamentorId, @SiteURL, @TaskId)", agendamentorIdParameter, siteURLParameter, taskIdParameter);
        }
    
        /// <summary>
        /// Unlike the other task reports, taskId is an int here and comes before siteURL, both in
        /// the signature and in the Entity SQL call. Reordering either one would shift which value
        /// the function receives in which position.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportTaskExecution_SiteWalk")]
        public virtual IQueryable<GetReportTaskExecution_SiteWalk_Result> GetReportTaskExecution_SiteWalk(Nullable<int> agendamentorId, Nullable<int> taskId, string siteURL)
        {
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            // typeof(int) matches this method's int taskId, not the long used by
            // GetReportSubTaskExecution.
            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // Argument order is AgendamentorId, TaskId, SiteURL. Callers passing positional values
            // must follow the signature above, not the order used by sibling methods.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportTaskExecution_SiteWalk_Result>("[pidevEntities].[GetReportTaskExecution_SiteWalk](@AgendamentorId, @TaskId, @SiteURL)", agendamentorIdParameter, taskIdParameter, siteURLParameter);
        }
    
        /// <summary>
        /// Parameter names delimited and delimiter are lower-case, and the placeholders in the
        /// Entity SQL below use the same casing.
        /// </summary>
        [DbFunction("pidevEntities", "split")]
        public virtual IQueryable<split_Result> split(string delimited, string delimiter)
        {
            // A null input string is passed as a string-typed NULL instead of throwing here. What
            // the function returns for NULL is decided in the database.
            var delimitedParameter = delimited != null ?
                new ObjectParameter("delimited", delimited) :
                new ObjectParameter("delimited", typeof(string));
    
            var delimiterParameter = delimiter != null ?
                new ObjectParameter("delimiter", delimiter) :
                new ObjectParameter("delimiter", typeof(string));
    
            // The result is a deferred IQueryable of split_Result. Because of the DbFunction
            // attribute, it can be joined or filtered within a larger LINQ to Entities query.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<split_Result>("[pidevEntities].[split](@delimited, @delimiter)", delimitedParameter, delimiterParameter);
        }

        /// <summary>
        /// Has no DbFunction attribute, so this is a stored procedure import run at once through
        /// ExecuteFunction. All eight parameters are independently nullable.
        /// </summary>
        public virtual int BaseExecutionResult(Nullable<int> projectid, string tagId, string header, string questionheader, string question, Nullable<int> bodyOrder, Nullable<int> pinOrder, Nullable<int> boxOrder)
        {
            var projectidParameter = projectid.HasValue ?
                new ObjectParameter("projectid", projectid) :
                new ObjectParameter("projectid", typeof(int));
    
            // TagId is capitalised while its neighbours are lower-case. ObjectParameter names must
            // match the import's parameter names, so keep the casing as written.
            var tagIdParameter = tagId != null ?
                new ObjectParameter("TagId", tagId) :
                new ObjectParameter("TagId", typeof(string));
    
            var headerParameter = header != null ?
                new ObjectParameter("header", header) :
                new ObjectParameter("header", typeof(string));
    
            var questionheaderParameter = questionheader != null ?
                new ObjectParameter("questionheader", questionheader) :
                new ObjectParameter("questionheader", typeof(string));
    
            var questionParameter = question != null ?
                new ObjectParameter("question", question) :
                new ObjectParameter("question", typeof(string));
    
            // The three order values are ints; each missing one becomes its own int-typed NULL, so
            // any subset can be omitted.
            var bodyOrderParameter = bodyOrder.HasValue ?
                new ObjectParameter("bodyOrder", bodyOrder) :
                new ObjectParameter("bodyOrder", typeof(int));
    
            var pinOrderParameter = pinOrder.HasValue ?
                new ObjectParameter("pinOrder", pinOrder) :
                new ObjectParameter("pinOrder", typeof(int));
    
            var boxOrderParameter = boxOrder.HasValue ?
                new ObjectParameter("boxOrder", boxOrder) :
                new ObjectParameter("boxOrder", typeof(int));
    
            // ExecuteFunction finds the import by name in the context's default container and runs
            // it immediately. It returns the int the provider reports as rows affected. The
            // parameter order follows the signature.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("BaseExecutionResult", projectidParameter, tagIdParameter, headerParameter, questionheaderParameter, questionParameter, bodyOrderParameter, pinOrderParameter, boxOrderParameter);
        }

        /// <summary>
        /// The project parameter is named Projectid with a capital P here, unlike the lower-case
        /// projectid used by BaseExecutionResult.
        /// </summary>
        public virtual int BHAInspection_1_1(Nullable<int> projectid, Nullable<long> objectID)
        {
            var projectidParameter = projectid.HasValue ?
                new ObjectParameter("Projectid", projectid) :
                new ObjectParameter("Projectid", typeof(int));
    
            // objectID is a long, so a missing value becomes a long-typed NULL.
            var objectIDParameter = objectID.HasValue ?
                new ObjectParameter("ObjectID", objectID) :
                new ObjectParameter("ObjectID", typeof(long));
    
            // Runs immediately and returns the provider's affected-row count, not any rows the
            // procedure might select.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("BHAInspection_1_1", projectidParameter, objectIDParameter);
        }
    
        /// <summary>
        /// Two inputs with the same names and casing as the first two of BaseExecutionResult:
        /// projectid and TagId.
        /// </summary>
        public virtual int BHAInspectionDetail(Nullable<int> projectid, string tagId)
        {
            var projectidParameter = projectid.HasValue ?
                new ObjectParameter("projectid", projectid) :
                new ObjectParameter("projectid", typeof(int));
    
            var tagIdParameter = tagId != null ?
                new ObjectParameter("TagId", tagId) :
                new ObjectParameter("TagId", typeof(string));
    
            // Executes the BHAInspectionDetail import now and returns its int result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("BHAInspectionDetail", projectidParameter, tagIdParameter);
        }
    
        /// <summary>
        /// Three int identifiers, each of which can be NULL independently.
        /// </summary>
        public virtual int BO_Franchisee(Nullable<int> clientId, Nullable<int> verticalId, Nullable<int> userId)
        {
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(int));
    
            var verticalIdParameter = verticalId.HasValue ?
                new ObjectParameter("VerticalId", verticalId) :
                new ObjectParameter("VerticalId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            // The ClientId, VerticalId and UserId names must match the import's parameters
            // exactly.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("BO_Franchisee", clientIdParameter, verticalIdParameter, userIdParameter);
        }
    
        /// <summary>
        /// Differs from BO_Franchisee by taking databaseName as a string in place of userId.
        /// </summary>
        public virtual int BO_SP_Franchisee(Nullable<int> clientId, Nullable<int> verticalId, string databaseName)
        {
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(int));
    
            var verticalIdParameter = verticalId.HasValue ?
                new ObjectParameter("VerticalId", verticalId) :
                new ObjectParameter("VerticalId", typeof(int));
    
            var databaseNameParameter = databaseName != null ?
                new ObjectParameter("DatabaseName", databaseName) :
                new ObjectParameter("DatabaseName", typeof(string));
    
            // A null databaseName is passed as a string-typed NULL rather than an empty string.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("BO_SP_Franchisee", clientIdParameter, verticalIdParameter, databaseNameParameter);
        }

        /// <summary>
        /// cTableName and cCriteria are bound as parameter values, not concatenated into command
        /// text here. bDeleteTopHierarchy and iLevel are ints, so callers pass numbers rather than
        /// bools.
        /// </summary>
        public virtual int CH_spCasecadeDelete(string cTableName, string cCriteria, Nullable<int> bDeleteTopHierarchy, Nullable<int> iLevel)
        {
            var cTableNameParameter = cTableName != null ?
                new ObjectParameter("cTableName", cTableName) :
                new ObjectParameter("cTableName", typeof(string));
    
            var cCriteriaParameter = cCriteria != null ?
                new ObjectParameter("cCriteria", cCriteria) :
                new ObjectParameter("cCriteria", typeof(string));
    
            var bDeleteTopHierarchyParameter = bDeleteTopHierarchy.HasValue ?
                new ObjectParameter("bDeleteTopHierarchy", bDeleteTopHierarchy) :
                new ObjectParameter("bDeleteTopHierarchy", typeof(int));
    
            var iLevelParameter = iLevel.HasValue ?
                new ObjectParameter("iLevel", iLevel) :
                new ObjectParameter("iLevel", typeof(int));
    
            // Runs at once; the int returned is what the provider reports for the procedure's
            // execution.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CH_spCasecadeDelete", cTableNameParameter, cCriteriaParameter, bDeleteTopHierarchyParameter, iLevelParameter);
        }
    
        /// <summary>
        /// The generic ExecuteFunction maps each returned row to CH_SPEmployee_Result. The
        /// ObjectResult can be enumerated only once, so callers needing two passes should
        /// materialise it, for example with ToList.
        /// </summary>
        public virtual ObjectResult<CH_SPEmployee_Result> CH_SPEmployee(Nullable<int> employeeId)
        {
            var employeeIdParameter = employeeId.HasValue ?
                new ObjectParameter("EmployeeId", employeeId) :
                new ObjectParameter("EmployeeId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<CH_SPEmployee_Result>("CH_SPEmployee", employeeIdParameter);
        }

        /// <summary>
        /// Each row is a single nullable int, so a NULL column yields a null element rather than an
        /// exception. An empty result means the procedure returned no rows.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> CheckExistsKPICode(Nullable<long> levelId)
        {
            var levelIdParameter = levelId.HasValue ?
                new ObjectParameter("LevelId", levelId) :
                new ObjectParameter("LevelId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("CheckExistsKPICode", levelIdParameter);
        }

        /// <summary>
        /// A parameterless import passes no ObjectParameter at all. The call runs immediately, and
        /// its effect is defined entirely by the database procedure of the same name.
        /// </summary>
        public virtual int ClearAllMasterTables()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ClearAllMasterTables");
        }
    
        /// <summary>
        /// Same parameterless pattern; the returned int is the provider's affected-row count.
        /// </summary>
        public virtual int ClearDB()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ClearDB");
        }
    
        /// <summary>
        /// Same parameterless pattern as ClearDB, naming the ClearLogs import.
        /// </summary>
        public virtual int ClearLogs()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ClearLogs");
        }
    
        /// <summary>
        /// The same ClientId and VerticalId pair as BO_Franchisee, without a third argument.
        /// </summary>
        public virtual int CP_Franchisee(Nullable<int> clientId, Nullable<int> verticalId)
        {
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(int));
    
            var verticalIdParameter = verticalId.HasValue ?
                new ObjectParameter("VerticalId", verticalId) :
                new ObjectParameter("VerticalId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CP_Franchisee", clientIdParameter, verticalIdParameter);
        }
    
        /// <summary>
        /// Takes no arguments and runs at once when called.
        /// </summary>
        public virtual int CreateIndex()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CreateIndex");
        }
    
        /// <summary>
        /// The lower-case name must match the import exactly as registered in the model.
        /// </summary>
        public virtual int dashboardofflineprocess()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("dashboardofflineprocess");
        }

        /// <summary>
        /// Returns one nullable long per row the procedure selects, in a single-pass ObjectResult.
        /// </summary>
        public virtual ObjectResult<Nullable<long>> DeleteUserGroupProduct(Nullable<long> iD)
        {
            // The C# argument iD is sent under the parameter name ID.
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("DeleteUserGroupProduct", iDParameter);
        }

        /// <summary>
        /// The C# argument mAILID is sent as MAILID, typed long when absent.
        /// </summary>
        public virtual int DistributorPendingemail(Nullable<long> mAILID)
        {
            var mAILIDParameter = mAILID.HasValue ?
                new ObjectParameter("MAILID", mAILID) :
                new ObjectParameter("MAILID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("DistributorPendingemail", mAILIDParameter);
        }
    
        /// <summary>
        /// Same parameter names, casing and types as BHAInspectionDetail.
        /// </summary>
        public virtual int DrillInspectionDetail(Nullable<int> projectid, string tagId)
        {
            var projectidParameter = projectid.HasValue ?
                new ObjectParameter("projectid", projectid) :
                new ObjectParameter("projectid", typeof(int));
    
            var tagIdParameter = tagId != null ?
                new ObjectParameter("TagId", tagId) :
                new ObjectParameter("TagId", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("DrillInspectionDetail", projectidParameter, tagIdParameter);
        }
    
        /// <summary>
        /// Same shape again as DrillInspectionDetail, naming a different import.
        /// </summary>
        public virtual int DrillToolInspectionDetail(Nullable<int> projectid, string tagId)
        {
            var projectidParameter = projectid.HasValue ?
                new ObjectParameter("projectid", projectid) :
                new ObjectParameter("projectid", typeof(int));
    
            var tagIdParameter = tagId != null ?
                new ObjectParameter("TagId", tagId) :
                new ObjectParameter("TagId", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("DrillToolInspectionDetail", projectidParameter, tagIdParameter);
        }
    
        /// <summary>
        /// Passes a single int ClientId, with a typed NULL when none is given.
        /// </summary>
        public virtual int ET_Franchisee(Nullable<int> clientId)
        {
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ET_Franchisee", clientIdParameter);
        }

        /// <summary>
        /// ID_PI_Entity is a long; a missing value becomes a long-typed NULL.
        /// </summary>
        public virtual int fillEstablishment(Nullable<long> iD_PI_Entity)
        {
            var iD_PI_EntityParameter = iD_PI_Entity.HasValue ?
                new ObjectParameter("ID_PI_Entity", iD_PI_Entity) :
                new ObjectParameter("ID_PI_Entity", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("fillEstablishment", iD_PI_EntityParameter);
        }
    
        /// <summary>
        /// Returns the provider's int from ExecuteFunction, not a row set, even though it takes
        /// filtering-style inputs.
        /// </summary>
        public virtual int GetAllActivityNameList(Nullable<long> workflowID, Nullable<long> activityID, Nullable<bool> reInspection, Nullable<long> phaseId)
        {
            var workflowIDParameter = workflowID.HasValue ?
                new ObjectParameter("workflowID", workflowID) :
                new ObjectParameter("workflowID", typeof(long));
    
            var activityIDParameter = activityID.HasValue ?
                new ObjectParameter("ActivityID", activityID) :
                new ObjectParameter("ActivityID", typeof(long));
    
            // reInspection is a nullable bool, so absence is sent as a bool-typed NULL, distinct
            // from false.
            var reInspectionParameter = reInspection.HasValue ?
                new ObjectParameter("ReInspection", reInspection) :
                new ObjectParameter("ReInspection", typeof(bool));
    
            var phaseIdParameter = phaseId.HasValue ?
                new ObjectParameter("PhaseId", phaseId) :
                new ObjectParameter("PhaseId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("GetAllActivityNameList", workflowIDParameter, activityIDParameter, reInspectionParameter, phaseIdParameter);
        }


        /// <summary>
        /// All three identifiers are long, and the names are lower-case to match the import.
        /// </summary>
        public virtual ObjectResult<GetAllExecutionforallservices_Result> GetAllExecutionforallservices(Nullable<long> projectid, Nullable<long> projectserviceid, Nullable<long> checklistid)
        {
            var projectidParameter = projectid.HasValue ?
                new ObjectParameter("projectid", projectid) :
                new ObjectParameter("projectid", typeof(long));
    
            var projectserviceidParameter = projectserviceid.HasValue ?
                new ObjectParameter("projectserviceid", projectserviceid) :
                new ObjectParameter("projectserviceid", typeof(long));
    
            var checklistidParameter = checklistid.HasValue ?
                new ObjectParameter("checklistid", checklistid) :
                new ObjectParameter("checklistid", typeof(long));
    
            // Rows map to GetAllExecutionforallservices_Result and can be read only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetAllExecutionforallservices_Result>("GetAllExecutionforallservices", projectidParameter, projectserviceidParameter, checklistidParameter);
        }

        /// <summary>
        /// Takes long identifiers, whereas GetReportBPMExecutionReviewAll takes ints for its
        /// ActivityID and ProjectID parameters.
        /// </summary>
        public virtual ObjectResult<GetBPMActivityDetails_Result> GetBPMActivityDetails(Nullable<long> projectID, Nullable<long> activityID)
        {
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(long));
    
            var activityIDParameter = activityID.HasValue ?
                new ObjectParameter("ActivityID", activityID) :
                new ObjectParameter("ActivityID", typeof(long));
    
            // Runs immediately and returns a single-pass ObjectResult of
            // GetBPMActivityDetails_Result rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetBPMActivityDetails_Result>("GetBPMActivityDetails", projectIDParameter, activityIDParameter);
        }
    }
}
