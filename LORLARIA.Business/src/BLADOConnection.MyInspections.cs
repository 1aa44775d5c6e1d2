/*
 * Builds SQL filter fragments from caller filters for paged inspection, activity, task and
 * bulk-schedule queries, and maps checklist, answer, import-log, email-schedule and annexure data
 * into entity objects. Each list method follows the same path: it resolves the business vertical
 * id, appends " AND ..." clauses to a filter string, and passes that string with the sort text,
 * page size, page index and ref record count to DLADOConnection. Date filters are reformatted in
 * place on the BaseFilters object, so the caller sees the rewritten strings afterwards. The other
 * members are thin wrappers that call one DLADOConnection or pidevEntities query each and project
 * the rows into lists or objects.
 */
using LORLARIA.Entity;
using LORLARIA.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using System.ServiceModel.Web;
using System.Configuration;
using LORLARIA.Entity.Task;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        #region Inspection Test Methods       
      
        #region MyInspection
        /// <summary>
        /// Returns the inspection grid page as a DataTable. The data layer fills recordCount with
        /// the total row count. Unset filters add no clause, so an all-empty BaseFilters with zero
        /// ids leaves filterCriteria empty.
        /// </summary>
        public DataTable GetMyInspectionDetails(int clientId, int languageId, int verticalId, int userID, int inspectorID, int entityID,
         long establishmentID, bool myInspections, BaseFilters inspectionFilters, int pageSize, int pageIndex, ref long recordCount, bool ISBO = false)
        {
            try
            {
                // The vertical id from the client/vertical pair is forwarded to the data layer
                // next to the raw verticalId.
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                string filterCriteria = string.Empty;
                // The sort text is taken as given from commonFilter and is not checked here.
                string sortCriteria = inspectionFilters.commonFilter;
                // timeCriteria and isFlagCriteria are never filled in this method and reach the
                // data layer as empty strings.
                string timeCriteria = string.Empty;
                string isFlagCriteria = string.Empty;

                var dla = new LORLARIA.Data.DLADOConnection();

                if (!string.IsNullOrEmpty(inspectionFilters.StartDate))
                {
                    // Normalises any parseable date text to dd/MM/yyyy, the layout SQL Server
                    // style 103 expects below. Text that Convert.ToDateTime cannot parse throws
                    // and ends up in the generic catch.
                    inspectionFilters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(inspectionFilters.StartDate));
                    // An inspection's effective date is the first non-null of CE.InspectionDate,
                    // CE.StartDate, SC.ScheduleDate and PB.CreationDate. Both sides are cut to
                    // DATE, so the bound includes the whole start day.
                    filterCriteria += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, "
                                   + ("'" + inspectionFilters.StartDate + "'") + " , 103)";
                }

                if (!string.IsNullOrEmpty(inspectionFilters.EndDate))
                {
                    inspectionFilters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(inspectionFilters.EndDate));
                    // Same effective-date chain as the start bound. Casting to DATE makes the end
                    // day count in full, regardless of time of day.
                    filterCriteria += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, "
                                   + ("'" + inspectionFilters.EndDate + "'") + " , 103)";
                }

                if (!string.IsNullOrEmpty(inspectionFilters.productID))
                {
                    // productID is a delimited id list. Its text goes through ToSafeIdList before
                    // it is placed inside the IN (...) clause.
                    filterCriteria += " AND PB.PIServiceTypeID IN (" + ToSafeIdList(inspectionFilters.productID) + ")";
                }

                if (!string.IsNullOrEmpty(inspectionFilters.checklistID))
                {
                    filterCriteria += " AND PS.ServiceId IN (" + ToSafeIdList(inspectionFilters.checklistID) + ")";
                }

                // Zero or a negative id means "no entity filter". The same holds for
                // establishmentID below.
                if (entityID > 0)
                {
                    filterCriteria += " AND PB.EntityId_PI_Entity = " + entityID.ToString();
                }

                if (establishmentID > 0)
                {
                    filterCriteria += " AND PO.EstablishmentId = " + establishmentID.ToString();
                }

                if (!string.IsNullOrEmpty(inspectionFilters.objectIds))
                {
                    // Matches any row whose ParentsIDs text contains objectIds as a substring.
                    // Doubling single quotes keeps an apostrophe in the value inside the SQL
                    // string literal.
                    filterCriteria += " AND ES.ParentsIDs Like '%" + inspectionFilters.objectIds.Replace("'", "''") + "%'";
                }

                // inspectionStatus and isShowClosedInspection are not folded into filterCriteria.
                // They go to the data layer as separate arguments.
                return dla.GetMyInspectionDetails(clientId, languageId, verticalId, userID, inspectorID, myInspections, filterCriteria, sortCriteria,
                    timeCriteria, isFlagCriteria, inspectionFilters.inspectionStatus, inspectionFilters.isShowClosedInspection, false, pageSize, pageIndex, businessVerticalId, ref recordCount, ISBO);

            }
            catch (WebFaultException<ExceptionContainer> fex)
            {
                throw fex;    //exception intended to Service clients
            }
            catch (Exception ex)
            {
                // Any other exception with a message is rethrown as the service fault built by
                // ExceptionContainer.PIException, tagged with this method's name. Only an
                // exception with an empty message is rethrown unchanged.
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetMyInspectionDetails");
                }
                throw ex;
            }

        }

        /// <summary>
        /// Returns a JSON array with one element per schedule row. Each element carries that
        /// schedule's pending task rows and its answered task rows, split out of the data set's
        /// second table.
        /// </summary>
        public string GetTaskListbyProjectId(int clientId, int languageId, int verticalId, int userID, long projectId, BaseFilters taskFilters,
                                             int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                string filterCriteria = string.Empty;
                string sortCriteria = taskFilters.commonFilter;
                string timeCriteria = string.Empty;
                string isFlagCriteria = string.Empty;
                var dla = new LORLARIA.Data.DLADOConnection();

                // The date range applies only when both ends are given. A single start or end date
                // is ignored here, unlike the inspection queries.
                if (!string.IsNullOrEmpty(taskFilters.StartDate) && !string.IsNullOrEmpty(taskFilters.EndDate))
                {
                    // yyyy/MM/dd matches SQL style 111, which CONVERT applies to TM.CreationDate.
                    // With both sides in the same fixed-width layout, the string BETWEEN orders
                    // the same way the dates do, and both ends are included.
                    taskFilters.StartDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(taskFilters.StartDate));
                    taskFilters.EndDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(taskFilters.EndDate));
                    filterCriteria += " AND CONVERT(varchar(10), TM.CreationDate, 111) Between '" + taskFilters.StartDate + "' AND '" + taskFilters.EndDate + "'";
                }
                if (!string.IsNullOrEmpty(taskFilters.taskStatus))
                {
                    // taskStatus and taskType are id lists. They go through ToSafeIdList just like
                    // the checklist list further down.
                    filterCriteria += " AND TM.StatusType IN (" + ToSafeIdList(taskFilters.taskStatus) + ")";
                }
                if (!string.IsNullOrEmpty(taskFilters.taskType))
                {
                    filterCriteria += " AND TM.ID_PI_TaskType IN (" + ToSafeIdList(taskFilters.taskType) + ")";
                }
                // projectId of zero or less adds no project clause, so tasks from every project
                // the data layer returns are included.
                if (projectId > 0)
                {
                    filterCriteria += " AND PB.ProjectId = " + projectId.ToString();
                }
                if (!string.IsNullOrEmpty(taskFilters.checklistID))
                {
                    filterCriteria += " AND CST.ServiceTypeId IN (" + ToSafeIdList(taskFilters.checklistID) + ")";
                }

                var ds = dla.GetTaskListByProjectId(clientId, languageId, verticalId, userID, filterCriteria, sortCriteria,
                    timeCriteria, isFlagCriteria, pageSize, pageIndex, businessVerticalId, ref recordCount);

                List<InspectionTasks> inspTasksLst = new List<InspectionTasks>();
                InspectionTasks objInspTask = new InspectionTasks();
                ReponseTasks objReponseTasks = new ReponseTasks();
                // The loop needs both result tables. With fewer than two tables, the method
                // serialises an empty list, "[]".
                if (ds.Tables.Count > 1)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        objInspTask = new InspectionTasks();
                        // Table 0 has one row per schedule. Its AgendamentorId is the key used to
                        // match the task rows in table 1.
                        objInspTask.ScheduleId = Convert.ToInt32(row["AgendamentorId"]);
                        objInspTask.ChecklistName = row["ServiceType"].ToString();

                        // Rows without an execution-details id are tasks with no recorded response
                        // yet.
                        var query = from r in ds.Tables[1].AsEnumerable()
                                    where r.Field<long?>("ID_PI_ChecklistExecutionDetails") == null && r.Field<int?>("AgendamentorId_CH_tblAgendamentor") == objInspTask.ScheduleId
                                    select r;
                        // CopyToDataTable throws on an empty sequence, so Any() is checked first.
                        // When nothing matches, TaskData is null rather than an empty table.
                        DataTable taskData = query.Any() ? query.CopyToDataTable<DataRow>() : null;
                        objInspTask.TaskData = taskData;

                        objReponseTasks = new ReponseTasks();
                        // The second pass over table 1 takes the opposite split: rows for this
                        // schedule that do have an execution-details id, meaning answered tasks.
                        query = from r in ds.Tables[1].AsEnumerable()
                                where r.Field<long?>("ID_PI_ChecklistExecutionDetails") != null && r.Field<int?>("AgendamentorId_CH_tblAgendamentor") == objInspTask.ScheduleId
                                select r;
                        DataTable responseData = query.Any() ? query.CopyToDataTable<DataRow>() : null;

                        // Only the first answered row supplies executionDetailsId, Question and
                        // Answer. All answered rows stay available through TaskData. The direct
                        // casts expect those three columns to be non-null.
                        if (responseData != null && responseData.Rows.Count > 0)
                        {
                            objReponseTasks.executionDetailsId = (long)responseData.Rows[0]["ID_PI_ChecklistExecutionDetails"];
                            objReponseTasks.Question = (string)responseData.Rows[0]["Question"];
                            objReponseTasks.Answer = (string)responseData.Rows[0]["Answer"];
                            objReponseTasks.TaskData = responseData;
                        }

                        // responseTasks is always set. When there are no answered rows it is a
                        // ReponseTasks whose fields were never assigned.
                        objInspTask.responseTasks = objReponseTasks;
                        inspTasksLst.Add(objInspTask);
                    }

                }
                // Uses Newtonsoft.Json, so DataTable members are written in its DataTable JSON
                // form, as arrays of row objects.
                return Newtonsoft.Json.JsonConvert.SerializeObject(inspTasksLst);

            }
            catch (WebFaultException<ExceptionContainer> fex)
            {
                throw fex;    //exception intended to Service clients
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetTaskListbyProjectId");
                }
                throw ex;
            }


        }

        /// <summary>
        /// Returns the activity grid page. It uses the same date, product, checklist, entity and
        /// object filters as GetMyInspectionDetails, but has no establishment filter.
        /// </summary>
        public DataTable GetAllInspectionActivityList(int clientId, int languageId, int verticalId, int userId, int inspectorId, int entityId,
        BaseFilters activityFilters, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                string filterCondition = string.Empty;
                string sortCondition = string.Empty;
                string timeCondition = string.Empty;
                string isFlagCondition = string.Empty;
                string inspectionStatus = string.Empty;
                var dla = new LORLARIA.Data.DLADOConnection();

                // The sort and status strings stay empty unless the filter supplies them, so a
                // null commonFilter reaches the data layer as "" rather than null.
                if (!string.IsNullOrEmpty(activityFilters.commonFilter))
                {
                    sortCondition = activityFilters.commonFilter;
                }

                if (!string.IsNullOrEmpty(activityFilters.inspectionStatus))
                {
                    inspectionStatus = activityFilters.inspectionStatus;
                }

                if (!string.IsNullOrEmpty(activityFilters.StartDate))
                {
                    // Rewrites StartDate in place to dd/MM/yyyy for the style-103 comparison. The
                    // effective-date chain is the same as in GetMyInspectionDetails.
                    activityFilters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(activityFilters.StartDate));
                    filterCondition += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, "
                                    + ("'" + activityFilters.StartDate + "'") + " , 103)";
                }

                if (!string.IsNullOrEmpty(activityFilters.EndDate))
                {
                    activityFilters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(activityFilters.EndDate));
                    filterCondition += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, "
                        + ("'" + activityFilters.EndDate + "'") + " , 103)";
                }


                if (!string.IsNullOrEmpty(activityFilters.productID))
                {
                    // Each id list goes through ToSafeIdList before it is placed into its IN (...)
                    // clause.
                    filterCondition += " AND PB.PIServiceTypeID IN (" + ToSafeIdList(activityFilters.productID) + ")";
                }
                if (!string.IsNullOrEmpty(activityFilters.checklistID))
                {
                    filterCondition += " AND PS.ServiceId IN (" + ToSafeIdList(activityFilters.checklistID) + ")";
                }
                if (entityId > 0)
                {
                    filterCondition += " AND PB.EntityId_PI_Entity = " + entityId.ToString();
                }
                if (!string.IsNullOrEmpty(activityFilters.objectIds))
                {
                    // Substring match on ParentsIDs, with single quotes doubled to keep the value
                    // inside the literal.
                    filterCondition += " AND ES.ParentsIDs Like '%" + activityFilters.objectIds.Replace("'", "''") + "%'";
                }

                // inspectionStatus and isShowClosedInspection are again passed as their own
                // arguments, not as part of filterCondition.
                return dla.GetAllInspectionActivityList(clientId, languageId, verticalId, userId, inspectorId, filterCondition,
                    sortCondition, timeCondition, isFlagCondition, inspectionStatus, activityFilters.isShowClosedInspection,
                    pageSize, pageIndex, businessVerticalId, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> fex)
            {
                throw fex;    //exception intended to Service clients
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllInspectionActivityList");
                }
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Loads the answer configuration for one question. It expects the data set to contain
        /// three tables: an execution flag, the response masters, and the answers that belong to
        /// those masters.
        /// </summary>
        public DefaultChecklistAnswer GetMasterAnswerList(long QuestionId, int clientId, int verticalId, int freetext, ref int isExeuted)
        {
            List<ChecklistMastAnswer> objAnswerlist = new List<ChecklistMastAnswer>();
            DataSet ds = new DataSet();
            var dla = new LORLARIA.Data.DLADOConnection();
            // The freetext value goes straight to the data layer. This method does not branch on
            // it.
            ds = dla.GetChecklistAnswers(QuestionId, clientId, verticalId, freetext);
            DataTable dt = new DataTable();
            DefaultChecklistAnswer defaultChecklist = new DefaultChecklistAnswer();
            dt = ds.Tables[0];
            // Reports through the ref parameter whether the question has been executed, read from
            // row 0 of table 0. An empty first table throws here.
            isExeuted = Convert.ToInt32(dt.Rows[0]["IsExecuted"]);


            // Each master row in table 1 gets its answers by filtering table 2 on
            // ID_PI_ResponseMaster in GetAnswerList. Table 2 is scanned once per master.
            objAnswerlist = ds.Tables[1].AsEnumerable().Select(item => new ChecklistMastAnswer()
            {
                ID = item.Field<long>("ID"),
                IsFreeText = item.Field<int>("IsFreeText"),
                AnswerList = GetAnswerList(item.Field<long>("ID"), ds.Tables[2])
            }).ToList();
            defaultChecklist.checklistAnswer = objAnswerlist;
            return defaultChecklist;
        }

        /// <summary>
        /// Reads the Active flag of the service-type row whose ServiceTypeId equals ChecklistID.
        /// </summary>
        public bool getChecklistActive(int ChecklistID)
        {
            bool? isActive = new bool?(false);
            using (pidevEntities pi = new pidevEntities())
            {
                isActive = pi.CH_tblMastserviceType.Where(a => a.ServiceTypeId == ChecklistID).Select(a => a.Active).FirstOrDefault();
            }

            return isActive.Value;
        }

        /// <summary>
        /// Returns the ServiceType text for the checklist id, or null when no row matches, because
        /// FirstOrDefault yields the default for a string.
        /// </summary>
        public string getChecklistDesc(int ChecklistID)
        {
            string ServiceType = "";
            using (pidevEntities pi = new pidevEntities())
            {
                ServiceType = pi.CH_tblMastserviceType.Where(a => a.ServiceTypeId == ChecklistID).Select(a => a.ServiceType).FirstOrDefault();
            }
            return ServiceType;
        }

        /// <summary>
        /// Maps each row's Value column to MastType and keeps its Description. The ID field is left
        /// at its default.
        /// </summary>
        public List<checklistAnswerList> GetMastDefault(int clientId, int verticalId)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            List<checklistAnswerList> objAnswerlist = new List<checklistAnswerList>();
            DataTable dt = new DataTable();

            objAnswerlist = dla.GetMastDefault(clientId, verticalId).AsEnumerable().Select(item => new checklistAnswerList()
            {
                MastType = item.Field<int>("Value"),
                Description = item.Field<string>("Description")
            }).ToList();
            return objAnswerlist;
        }

        /// <summary>
        /// Passes both ids through and returns the data layer's result.
        /// </summary>
        public bool DeleteChecklistconfiguration(int ChecklistId, long QuestionId)
        {
            var defaultChecklistMaster = new LORLARIA.Data.DLADOConnection();
            return defaultChecklistMaster.DeletechecklistAnswers(ChecklistId, QuestionId);
        }

        /// <summary>
        /// Maps only ID and Description for the checklist's answers. The other checklistAnswerList
        /// fields keep their defaults.
        /// </summary>
        public List<checklistAnswerList> GetChecklistAnswer(int ChecklistId)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            List<checklistAnswerList> objAnswerlist = new List<checklistAnswerList>();
            DataTable dt = new DataTable();

            objAnswerlist = dla.GetAnswerList(ChecklistId).AsEnumerable().Select(item => new checklistAnswerList()
            {
                ID = item.Field<long>("ID"),
                Description = item.Field<string>("Description"),
            }).ToList();
            return objAnswerlist;
        }

        /// <summary>
        /// Returns one page of import log rows, with RecordCount filled by the data layer.
        /// </summary>
        public List<ImportLog> GetImportHistory(int clientID, int VerticalID, long AgendamentorId, int jtPageSize, int jtStartIndex, ref long RecordCount)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            List<ImportLog> objAnswerlist = new List<ImportLog>();
            DataTable dt = new DataTable();
            // The SiteURL app setting is handed to the data layer, which uses it when producing
            // the Filepath column mapped to Download.
            string siteURL = ConfigurationManager.AppSettings["SiteURL"];
            // The data layer takes the start index before the page size, which is the reverse of
            // this method's parameter order. ImportedDate arrives as text, not as a DateTime.
            objAnswerlist = dla.GetImportHistory(clientID, VerticalID, AgendamentorId, siteURL, jtStartIndex, jtPageSize, ref RecordCount).AsEnumerable().Select(item => new ImportLog()
            {
                FileName = item.Field<string>("ImportFileName"),
                ImportedBy = item.Field<string>("EmployeeName"),
                ImportedDate = item.Field<string>("ImportedDate"),
                Download = item.Field<string>("Filepath"),
                status = item.Field<string>("Status")
            }).ToList();
            return objAnswerlist;
        }

        public bool checkCloneNameExists(string Description, int ParentAgendamentorId)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            // The data layer takes the parent id first and the description second.
            return dla.GetCloneNameExists(ParentAgendamentorId, Description);
        }

        public bool updateChecklistDefaultAnwer(int checklistId, string answerIds)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            // answerIds is passed through as one string and is not parsed here.
            return dla.UpdateDefaultChecklist(checklistId, answerIds);
        }

        public string getDefaultAnswer(int checklistId)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            DataTable dt = new DataTable();
            // Returns the first column of the first row as a string. An empty table, or a value
            // that is not a string, throws.
            return (string)dla.GetDefaultAnswer(checklistId).Rows[0][0];
        }

        /// <summary>
        /// Selects the rows of dt that belong to one response master, using MastId matched against
        /// ID_PI_ResponseMaster, and maps every answer-setting column. The non-nullable
        /// Field&lt;T&gt; calls throw on DBNull, so the int, long and bool columns must hold
        /// values.
        /// </summary>
        public List<checklistAnswerList> GetAnswerList(long MastId, DataTable dt)
        {
            List<checklistAnswerList> objAnswerlist = new List<checklistAnswerList>();
            return objAnswerlist = dt.AsEnumerable().Where(item => item.Field<long>("ID_PI_ResponseMaster") == MastId).Select(item => new checklistAnswerList()
            {
                ID = item.Field<long>("ID"),
                Description = item.Field<string>("Description"),
                ForceAttchment = item.Field<bool>("ForceAttchment"),
                MastType = item.Field<int>("MastType"),
                FreetextType = item.Field<string>("FreetextType"),
                List = item.Field<string>("List"),
                MinValue = item.Field<int>("MinValue"),
                MaxValue = item.Field<int>("MaxValue"),
                Interval = item.Field<int>("Interval")
            }).ToList();
        }

        /// <summary>
        /// Returns the ProjectName of the matching project, or null when none matches.
        /// </summary>
        public string GetProjectCode(long ProjectId)
        {
            string ProjectCode = "";
            using (pidevEntities pi = new pidevEntities())
            {
                ProjectCode = pi.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectId).Select(a => a.ProjectName).FirstOrDefault();
            }
            return ProjectCode;
        }

        /// <summary>
        /// Returns a page of bulk schedules. The date filters apply to the job's own start and end
        /// dates rather than the inspection effective-date chain.
        /// </summary>
        public DataTable GetBulkScheduleDetails(int clientId, int languageId, int verticalId, int userID, int ProductId, BaseFilters filters,
            int pageSize, int pageIndex,  bool IsCloseInspection, ref long recordCount)
        {
            try
            {
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                string filterCriteria = string.Empty;
                string sortCriteria = filters.commonFilter;
                string timeCriteria = string.Empty;
                string isFlagCriteria = string.Empty;
                var dla = new LORLARIA.Data.DLADOConnection();

                // When both dates are given, a job qualifies only if its StartDate is on or after
                // the start and its EndDate is on or before the end, so it must lie entirely
                // inside the window.
                if(!string.IsNullOrEmpty(filters.StartDate) && !string.IsNullOrEmpty(filters.EndDate))
                {
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    filterCriteria += " AND (CONVERT(DATE,J.StartDate,103) >= CONVERT(DATE, "+ ("'" + filters.StartDate + "'") + " , 103)"
                        + " AND CONVERT(DATE,J.EndDate,103) <= CONVERT(DATE, " + ("'" + filters.EndDate + "'") + " , 103))";
                }

                else if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    // With only a start date, only the job start is bounded.
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    filterCriteria += " AND CONVERT(DATE,J.StartDate,103) >= CONVERT(DATE, " + ("'" + filters.StartDate + "'") + " , 103)";

                }
                else if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    // With only an end date, only the job end is bounded.
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    filterCriteria += " And CONVERT(DATE,J.EndDate,103) <= CONVERT(DATE, " + ("'" + filters.EndDate + "'") + " , 103)";
                }

                // A ProductId of zero means every product. Any other value becomes a one-element
                // IN list.
                if (ProductId != 0)
                {
                    filterCriteria += " AND J.PIServiceTypeId_PI_tblMasterServiceType IN (" + ProductId.ToString() + ")";
                }

               // IsCloseInspection is forwarded to the data layer and is not turned into SQL here.
               return dla.GetBulkSchedule(clientId, languageId, verticalId, userID, filterCriteria, sortCriteria,
                    pageSize, pageIndex, businessVerticalId, IsCloseInspection, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> fex)
            {
                throw fex;    //exception intended to Service clients
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetMyInspectionDetails");
                }
                throw ex;
            }


        }

        /// <summary>
        /// Builds one BulkSchedule from two tables. Table 0 holds the schedule row, and table 1
        /// holds the linked entities and establishments.
        /// </summary>
        public BulkSchedule GetEmailScheduleById(long EmailScheduleId)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            ds = dla.GetEmailSchedule(EmailScheduleId);
            GetActivitiesResult result = new GetActivitiesResult();
            List<BPMActivitiesExecution> lstActivities = new List<BPMActivitiesExecution>();
            List<JobScheduleObject> lstObjects = new List<JobScheduleObject>();

            // Only the first schedule row is used. A null value in any non-nullable column makes
            // Field<T> throw.
            BulkSchedule Bulk = ds.Tables[0].AsEnumerable().Select(item => new BulkSchedule()
            {
                ID = item.Field<long>("ID"),
                Description = item.Field<string>("Description"),
                ProductId = item.Field<int>("PIServiceTypeId_PI_tblMasterServiceType"),
                ChecklistId = item.Field<int>("ServiceTypeId_CH_TblMastServiceType"),
                EmailTemplateId = item.Field<long>("ID_PI_EmailTemplates"),
                RepeatType = item.Field<string>("RepeatType"),
                CreatedUserID = item.Field<int>("CreatedUserID"),
                UserGroupIds = item.Field<long>("ID_PI_Usergroup"),
                IsEntityContact = item.Field<bool>("IsEntityContact"),
                IsObjectContact = item.Field<bool>("IsObjectContact"),
                Active = item.Field<bool>("Active")
            }).FirstOrDefault();

            // A missing establishment is stored as 0, so these rows drop out of the establishment
            // list below.
            lstObjects = ds.Tables[1].AsEnumerable().Select(item => new JobScheduleObject()
            {
                EntityId = item.Field<long>("ID_PI_Entity"),
                ID_PI_Establishment = item.Field<long?>("ID_PI_Establishment") ?? 0,
                EntityName = item.Field<string>("Name")
            }).ToList();

            // Duplicates are removed, so an entity linked through several establishments appears
            // once. For example, rows (5, 10), (5, 11) and (6, null) give the entities [5, 6].
            Bulk.EntityLst = lstObjects.Select(x => x.EntityId).Distinct().ToArray();
            // Only positive establishment ids are kept. For the rows above, the list is [10, 11],
            // and the null mapped to 0 is excluded.
            Bulk.EstablishmentLst = lstObjects.Where(x => x.ID_PI_Establishment > 0).Select(x => x.ID_PI_Establishment).Distinct().ToArray();
            // Names are deduplicated independently of the ids, so two entities with the same name
            // share one entry, and the array need not line up with EntityLst.
            Bulk.NameOfEntity = lstObjects.Select(x => x.EntityName).Distinct().ToArray();
            return Bulk;
        }

        public bool UpdateChecklistExecutionImages(long? executionID, int UserID, string documentName, bool isAnnexure)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            // executionID may be null and is passed on as is, together with the isAnnexure flag.
            return dla.UpdateChecklistExecutionImages(executionID, UserID, documentName, isAnnexure);
        }

        #region Annexure Reports
        public List<ExecutionImages> GetAnnexureReportByExecutionID(long executionID)
        {
            var dla = new LORLARIA.Data.DLADOConnection();
            List<ExecutionImages> objAnnexureReportList = new List<ExecutionImages>();
            DataTable dt = dla.GetAnnexureReportByExecutionID(executionID);
            // An empty table gives an empty list rather than null.
            if (dt.Rows.Count > 0)
            {
                // A DBNull ImageName becomes "", and a DBNull IsAnnexureReport becomes false.
                objAnnexureReportList = dt.AsEnumerable().Select(row => new ExecutionImages()
                { 
                    ImageName = row["ImageName"] != DBNull.Value ? Convert.ToString(row["ImageName"]) : "",
                    IsAnnexureReport = row["IsAnnexureReport"] != DBNull.Value ? Convert.ToBoolean(row["IsAnnexureReport"]): false
                }).ToList();
            }
            return objAnnexureReportList;
        }
        #endregion 
        #endregion    

    }
}
