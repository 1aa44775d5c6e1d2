/*
 * Serves an operational dashboard of inspections. It turns data-layer queries, scoped by user,
 * client, vertical, object and a date range, into counts, percentages, top-five lists, duration
 * extremes and per-period chart buckets. It also pages dynamic lists through BLDynamicList and
 * saves or loads a user's favourite list filters. Most date-range methods push the end date to the
 * last millisecond of its day before querying, so the whole end day is included. Each call creates
 * its own data-access objects, and no state passes from one call to the next. Most methods wrap
 * failures in ExceptionContainer.PIException tagged with the method name, and let
 * WebFaultException<ExceptionContainer> through unchanged.
 */
using CH.Business;
using LORLARIA.Business.Resource;
using PI.Connector;
using LORLARIA.Data;
using LORLARIA.Entity;
using LORLARIA.Entity.DashBoard;
using PI.Support;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using PI.Utilities;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using static LORLARIA.Data.BaseData.Constants;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business-layer entry point for the dashboard. Public methods are independent: none depends
    /// on another having been called first.
    /// </summary>
    public class BLOperationalDashboard : BaseBusiness
    {
        /// <summary>
        /// Set once in the constructor. Every query below goes through data objects created inside
        /// the method instead.
        /// </summary>
        private IDLDashboard _IDLDashboard;
        /// <summary>
        /// Chart grouping options. Numbering starts at 1, so the default value 0 of this enum
        /// matches no member.
        /// </summary>
        public enum OperationChartShowBy
        {
            Entity = 1,
            Object = 2,
            InspectionType = 3,
            InstallationType = 4,
            Product = 5,
            Checklist = 6,
            Inspector = 7,
            InspectionResult = 8,
            InspectionStatus = 9
        }

        /// <summary>
        /// Each dashboard instance builds its own DLDashboard, so instances share nothing through
        /// this field.
        /// </summary>
        public BLOperationalDashboard()
        {
            _IDLDashboard = new DLDashboard();
        }

        /// <summary>
        /// Returns one page of a dynamic list identified by listCode. recCount comes back filled by
        /// the paging call with the total record count across all pages.
        /// </summary>
        public DataSet GetOperationalChartData(int clientId, int languageId, int verticalId, int UserID, string listCode, string strCommonFilter, List<BLListFilterColumns> lstFilter,
          string sorting, string groupBy, int pageIndex, int pageSize, ref int recCount)
        {
            try
            {
                BLDynamicList _BLDynamicList = new BLDynamicList();
                // The five trailing arguments are fixed for this dashboard call and are passed
                // exactly as the location-data method below passes them.
                return _BLDynamicList.GetDynamicListPagingData(clientId, languageId, verticalId, UserID, listCode, strCommonFilter, lstFilter, sorting, groupBy, pageIndex, pageSize, ref recCount, 0, false, 0, false, 0);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // A known configuration message is swapped for its translated text in the caller's
                // client, vertical and language, with the English text as the fallback.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetOperationalChartData");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    // Any other non-empty message is re-wrapped under this method's name. An
                    // exception with an empty message falls through to the rethrow below.
                    throw ExceptionContainer.PIException(ex.Message, "GetOperationalChartData");
                }
                throw ex;
            }
        }

        /// <summary>
        /// Creates or renames a saved list filter, then replaces its whole set of condition rows.
        /// It returns true once no exception is raised, even when no condition rows were written.
        /// </summary>
        public bool SaveFilter(int clientId, int verticalId, string listcode, ListsFilter filter, List<ListsFilterDetails> filterdetails)
        {
            try
            {
                DLListsFilter dlListsFilter = new DLListsFilter();
                // An existing record with this ID means an update. No record means the filter is
                // new.
                PI_ListsFilter current = dlListsFilter.GetListByID(filter.ID);

                long insertedId = 0;
                if (current == null)
                {
                    // A new filter is inserted only when this check returns true. Otherwise the
                    // "already exists" error below is raised. Renaming an existing filter in the
                    // else branch does not run this check.
                    if (dlListsFilter.CheckforDuplicationFilterNames(listcode, filter.FilterName))
                    {
                        // Resolves the list code to the numeric list ID that the new filter row
                        // points at.
                        int piListID = new BLListFilterColumns().GetListCode(clientId, verticalId, listcode);

                        PI_ListsFilter list = new PI_ListsFilter
                        {
                            ID = filter.ID,
                            ID_PI_Lists = piListID,
                            EmployeeId_CH_tblEmployeeBasics = filter.EmployeeId_CH_tblEmployeeBasics,
                            FilterName = filter.FilterName
                        };
                        insertedId = dlListsFilter.InsertList(list);
                    }
                    else
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_FilterNameAlreadyExists", "Filter name already exists"), "SaveFilter");
                    }
                }
                else
                {
                    // Only the name of an existing filter changes. The owner and list link stay as
                    // stored.
                    current.FilterName = filter.FilterName;
                    insertedId = dlListsFilter.UpdateList(current);
                }

                // Condition rows are rewritten only when the insert or update returned a positive
                // ID.
                if (insertedId > 0)
                {
                    DLListsFilterDetails dlListsFilterDetails = new DLListsFilterDetails();
                    // Old condition rows are removed before the new ones go in, so saving replaces
                    // the conditions rather than adding to them.
                    dlListsFilterDetails.DeleteFilterDetails(insertedId);
                    var _lstFilter = from lstFDetails in filterdetails
                                     select new PI_ListsFilterDetails
                                     {
                                         ID_PI_ListsFilter = insertedId,
                                         ID_PI_ListsFilterColumns = lstFDetails.ID_PI_ListsFilterColumns,
                                         FilterCondition = lstFDetails.FilterCondition,
                                         FilterValue = lstFDetails.FilterValue,
                                         FilterValueTo = lstFDetails.FilterValueTo
                                     };
                    // The select above is deferred and first runs here, after the delete. Each row
                    // is tied to the saved filter ID, not to any ID carried in the incoming
                    // details.
                    dlListsFilterDetails.InsertList(_lstFilter.ToList());
                }
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "SaveFilter");
            }
        }

        /// <summary>
        /// Loads the stored conditions of one saved filter. Exceptions from the data layer reach
        /// the caller unwrapped.
        /// </summary>
        public List<FilterCondition> GetMyFavoriteConditions(int filderId)
        {
            return new DLListsFilterDetails().GetMyFavoriteConditions(filderId);
        }

        /// <summary>
        /// Returns the non-conformity percentage with the two counts it was built from. Item1 is
        /// the negative share of all executed responses, Item2 the total responses and Item3 the
        /// negative responses.
        /// </summary>
        public Tuple<decimal, long, long> GetNonConfirmityAverage(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                decimal ncPercent = 0.00M;
                // With toDate at midnight, this gives 23:59:59.999 of that same day, so the whole
                // end day is inside the range. A toDate that carries a time moves to just under 24
                // hours after that time.
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                var responseCount = new DLADOConnection().GetTotalExecutedResponseCount(UserId, clientId, verticalId, objectId, fromDate, toDate);
                var negResponseCount = new DLADOConnection().GetTotalExecutedNegativeResponseCount(UserId, clientId, verticalId, objectId, fromDate, toDate);

                // Either count at zero keeps the percentage at 0, which also prevents division by
                // zero.
                if (negResponseCount > 0 && responseCount > 0 )
                {
                    // For example, 3 negative responses out of 12 gives 3 / 12 * 100 = 25.
                    ncPercent = (Convert.ToDecimal(negResponseCount) / Convert.ToDecimal(responseCount)) * 100;
                }
                return new Tuple<decimal, long, long>(ncPercent, responseCount, negResponseCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "GetNonConfirmityAverage");
            }
        }

        /// <summary>
        /// Counts executed inspections in the range, with the same end-of-day extension as above.
        /// </summary>
        public long ExecutedInspectionCount(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                return new DLADOConnection().GetTotalExecutedInspectionCount(UserId, clientId, verticalId, objectId, fromDate, toDate);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "ExecutedInspectionCount");
            }
        }

        /// <summary>
        /// Total executed responses in the range. This is the same query that feeds the percentage
        /// above.
        /// </summary>
        public long GetTotalExecutedResponseCount(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                return new DLADOConnection().GetTotalExecutedResponseCount(UserId, clientId, verticalId, objectId, fromDate, toDate);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "GetTotalExecutedResponseCount");
            }
        }

        /// <summary>
        /// Negative executed responses in the range. This is the numerator of the percentage above.
        /// </summary>
        public long GetTotalExecutedNegativeResponseCount(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                return new DLADOConnection().GetTotalExecutedNegativeResponseCount(UserId, clientId, verticalId, objectId, fromDate, toDate);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "GetTotalExecutedNegativeResponseCount");
            }
        }

        /// <summary>
        /// Builds two top-five question lists from raw response rows. Item1 ranks questions by how
        /// many of the most recent schedules in a row answered them only negatively. Item2 ranks
        /// questions by their total number of negative responses. Questions with a count of zero
        /// appear in neither list.
        /// </summary>
        public Tuple<List<NegativeResponseDetails>, List<NegativeResponseDetails>> GetTop5NegativeResponseDetails(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                List<NegativeResponseDetails> detailsList = new List<NegativeResponseDetails>();
                List<NegativeResponseDetails> questionsList = new List<NegativeResponseDetails>();
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                // Each row holds one response: question, schedule, positive/negative flag and
                // inspection date.
                var responses = new DLADOConnection().GetExecutedResponseDetails(UserId, clientId, verticalId, objectId, fromDate, toDate);
                // Maps a question ID to a string of '1' (positive) and '0' (negative) characters,
                // one per response, in row order.
                Dictionary<long, string> dicQuesResponses = new Dictionary<long, string>();

                // No data set or no tables leaves both lists empty.
                if (responses != null && responses.Tables.Count > 0)
                {
                    foreach (DataRow row in responses.Tables[0].Rows)
                    {
                        NegativeResponseDetails objData = new NegativeResponseDetails();
                        objData.QuestionID = Convert.ToInt64(row["QuestionID"]);
                        objData.Question = Convert.ToString(row["Question"]);
                        objData.ScheduleID = Convert.ToInt64(row["ScheduleID"]);
                        // A null Type counts as "True", which is a positive response. Any other value
                        // must parse as a boolean string, or Convert.ToBoolean throws later.
                        objData.Type = Convert.ToString((row["Type"] == DBNull.Value) ? "True" : row["Type"]);
                        objData.InspectionDate = Convert.ToDateTime(row["InspectionDate"]);
                        detailsList.Add(objData);

                        // The first row seen for a question is kept as that question's entry, so
                        // its Question text is what the results show.
                        if(questionsList.Where(a=>a.QuestionID == objData.QuestionID).Count() == 0)
                        {
                            questionsList.Add(objData);
                            dicQuesResponses.Add(objData.QuestionID, string.Empty);
                        }

                        string responseVal = string.Empty;
                        if (dicQuesResponses[objData.QuestionID] != null)
                        {
                            responseVal = dicQuesResponses[objData.QuestionID];
                        }

                        // Appends one flag per response. For example, three responses of positive,
                        // negative, negative build "100".
                        dicQuesResponses[objData.QuestionID] = responseVal + (Convert.ToBoolean(objData.Type) ? "1" : "0");
                    }
                }

                var sortedForSubmissionDate = detailsList
                .OrderByDescending(a => a.InspectionDate)
                .Select(a => DateTime.ParseExact(string.Format("{0:dd/MM/yyyy}", a.InspectionDate), "dd/MM/yyyy", CultureInfo.CurrentCulture))
                .Distinct()
                .ToList();

                // Distinct schedule IDs from highest to lowest. The streak count below walks them
                // in this order.
                var sortedForDistinctSchedules = detailsList
                .OrderByDescending(a => a.ScheduleID)
                .Select(a => a.ScheduleID)
                .Distinct().ToList();

                List<NegativeResponseDetails> responsesList = new List<NegativeResponseDetails>();
                // For each question, counts the consecutive schedules, starting at the highest ID,
                // in which the question has at least one response and none of them is positive.
                // The first schedule that lacks the question or holds a positive response ends the
                // streak. For example, with schedules 30, 20 and 10, negative in 30 and 20 and
                // positive in 10, the count is 2.
                foreach (NegativeResponseDetails ques in questionsList)
                {
                    int itrCnt = 0;
                    // If every schedule qualifies, the loop ends without breaking, and itrCnt
                    // equals the number of schedules.
                    foreach (long scheduleID in sortedForDistinctSchedules)
                    {
                        var quesResponses = detailsList.Where(a => a.ScheduleID == scheduleID && a.QuestionID == ques.QuestionID).ToList();
                        var positiveResCnt = quesResponses.Where(b => Convert.ToBoolean(b.Type)).Count();
                        // A schedule can hold several responses to one question. The schedule
                        // counts toward the streak only when all of them are negative.
                        if (quesResponses.Count > 0 && positiveResCnt == 0)
                        {
                            itrCnt++;
                            continue;
                        }
                        else
                        {
                            ques.Count = itrCnt;
                            break;
                        }
                    }
                    // The result takes its count from itrCnt, so it is correct whether the loop
                    // broke early or ran to the end.
                    responsesList.Add(new NegativeResponseDetails
                    {
                        QuestionID = ques.QuestionID,
                        Question = ques.Question,
                        Count = itrCnt
                    });
                }

                // Counts the '0' characters per question, which is its total of negative responses
                // across all schedules. For "1001" the count is 2.
                var responsesWithCounts = (from a in dicQuesResponses
                                           join b in questionsList on a.Key equals b.QuestionID
                                           select new NegativeResponseDetails()
                                           {
                                               QuestionID = Convert.ToInt64(a.Key),
                                               Question = b.Question,
                                               Count = a.Value.Count(x => x == '0')
                                           });


                // Both lists keep only counts above zero, sort by count from highest to lowest and
                // take up to five. The sort is stable, so questions with equal counts keep the
                // order in which they first appeared.
                return new Tuple<List<NegativeResponseDetails>, List<NegativeResponseDetails>>(
                                                                        responsesList.Where(a => a.Count > 0).OrderByDescending(a => a.Count).Take(5).ToList(),
                                                                        responsesWithCounts.Where(a => a.Count > 0).OrderByDescending(a => a.Count).Take(5).ToList()
                                                                        );
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "GetTop5NegativeResponseDetails");
            }
        }

        /// <summary>
        /// Returns the Initiated, Schedule, Cancelled and InspectionClosed counts for the range.
        /// The dictionary is empty when no row comes back.
        /// </summary>
        public Dictionary<string, int> InspectionverificationSummary(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                Dictionary<string, int> dataDic = new Dictionary<string, int>();
                // The dates are sent as text with whole seconds only, so the extended end time
                // arrives as 23:59:59. The object ID is narrowed to int for this call.
                var dataSet = new DLADOConnection().InspectionverificationSummary(UserId, clientId, verticalId, string.Format("{0:yyyy-MM-dd HH:mm:ss}", fromDate), string.Format("{0:yyyy-MM-dd HH:mm:ss}", toDate), (int)objectId);

                // Checks that the first table exists and has rows before reading, so an empty
                // result gives an empty dictionary instead of an error.
                if (dataSet.Tables.Count > 0 && dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        // Each value must fit in Int16, or Convert throws an overflow error. A
                        // second row would repeat these keys, and Dictionary.Add throws on a
                        // repeated key.
                        dataDic.Add("Initiated", Convert.ToInt16(row["Initiated"]));
                        dataDic.Add("Schedule", Convert.ToInt16(row["Schedule"]));
                        dataDic.Add("Cancelled", Convert.ToInt16(row["Cancelled"]));
                        dataDic.Add("InspectionClosed", Convert.ToInt16(row["InspectionClosed"]));
                    }
                }
                return dataDic;
            }
            catch (Exception)
            {
                // Unlike the other methods, failures here are rethrown unwrapped with the original
                // stack trace.
                throw;
            }
        }

        /// <summary>
        /// Reads the average duration from table 0, the shortest inspection from table 1 and the
        /// longest from table 2. Each group of keys is present only when its table has a row, and
        /// values are returned as text.
        /// </summary>
        public Dictionary<string, string> GetAverageInspectionDuration(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                // Same string date format and int narrowing as the verification summary.
                var dataSet = new DLADOConnection().GetAverageInspectionDuration(UserId, clientId, verticalId, string.Format("{0:yyyy-MM-dd HH:mm:ss}", fromDate), string.Format("{0:yyyy-MM-dd HH:mm:ss}", toDate), (int)objectId);

                if (dataSet.Tables.Count > 0 && dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count > 0)
                {
                    var row = dataSet.Tables[0].Rows[0];
                    // A null average, as when no inspections match, leaves out the
                    // AvgExecutionTime key instead of storing an empty string.
                    if (row["ExecutionTime"] != DBNull.Value)
                    {
                        dataDic.Add("AvgExecutionTime", Convert.ToString(row["ExecutionTime"]));
                    }
                }

                // Only the first row is read, so the data layer decides which inspection counts as
                // the shortest.
                if (dataSet.Tables.Count > 1 && dataSet.Tables[1] != null && dataSet.Tables[1].Rows.Count > 0)
                {
                    var row = dataSet.Tables[1].Rows[0];
                    dataDic.Add("MinExecutionTime", Convert.ToString(row["ExecutionTime"]));
                    dataDic.Add("MinInspectionDate", Convert.ToString(row["InspectionDate"]));
                    dataDic.Add("MinScheduleCode", Convert.ToString(row["ScheduleCode"]));
                    dataDic.Add("MinInspectionType", Convert.ToString(row["InspectionType"]));
                    dataDic.Add("MinTechnician", Convert.ToString(row["EmployeeName"]));
                }

                // The longest inspection is read from the third table in the same way, with
                // Max-prefixed keys.
                if (dataSet.Tables.Count > 2 && dataSet.Tables[2] != null && dataSet.Tables[2].Rows.Count > 0)
                {
                    var row = dataSet.Tables[2].Rows[0];
                    dataDic.Add("MaxExecutionTime", Convert.ToString(row["ExecutionTime"]));
                    dataDic.Add("MaxInspectionDate", Convert.ToString(row["InspectionDate"]));
                    dataDic.Add("MaxScheduleCode", Convert.ToString(row["ScheduleCode"]));
                    dataDic.Add("MaxInspectionType", Convert.ToString(row["InspectionType"]));
                    dataDic.Add("MaxTechnician", Convert.ToString(row["EmployeeName"]));
                }
                return dataDic;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "GetAverageInspectionDuration");
            }
        }

        /// <summary>
        /// Splits the current range into chart buckets of inspection, negative-response and task
        /// counts. It also compares per-day averages with a reference ("homolog") period chosen
        /// from the filter type or the range length. Item1 is the bucket list, and Item2 holds both
        /// sets of averages with their period labels.
        /// </summary>
        public Tuple<List<QuantitativeAnalysisData>, HomologAverageData> GetQuantitativeAnalysis(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate, int dateFilterType)
        {
            try
            {
                // The day count is taken before toDate is extended. For example, a Monday midnight
                // to the following Sunday midnight gives 6, plus 1, which is 7 days.
                long totalDays = (long)(toDate - fromDate).TotalDays;
                totalDays = totalDays + 1;
                toDate = toDate.AddDays(1).AddSeconds(-0.001);
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                DLADOConnection dlCon = new DLADOConnection();
                DateFilterRange enumRge;
                // This query result is used as a table: its rows are read directly, and Compute
                // runs on it further down.
                var dataSet = dlCon.GetQuantitativeAnalysis(UserId, clientId, verticalId, string.Format("{0:yyyy-MM-dd HH:mm:ss}", fromDate), string.Format("{0:yyyy-MM-dd HH:mm:ss}", toDate), (int)objectId);
                List<QuantitativeAnalysisDetails> dataList = new List<QuantitativeAnalysisDetails>();
                DateTime homoFilterFrom = default(DateTime), homoFilterTo = default(DateTime);
                // Day and week filters compare against the full Sunday-to-Saturday week before the
                // week that holds fromDate.
                if (dateFilterType == (int)DateFilter.Today
                    || dateFilterType == (int)DateFilter.Yesterday
                    || dateFilterType == (int)DateFilter.ThisWeek
                    || dateFilterType == (int)DateFilter.LastWeek)
                {
                    // DayOfWeek counts Sunday as 0. For a Wednesday (3), the start moves back 10
                    // days to the Sunday of the previous week. For a Sunday, it moves back 7 days.
                    homoFilterFrom = fromDate.AddDays(-7 - (int)fromDate.DayOfWeek);
                    homoFilterTo = homoFilterFrom.AddDays(7).AddSeconds(-0.001);
                }
                else if (dateFilterType == (int)DateFilter.ThisMonth
                    || dateFilterType == (int)DateFilter.LastMonth)
                {
                    // The reference period is the whole previous calendar month. For any day in
                    // March it is 1 February to the last day of February, and the end is the last
                    // moment of that day.
                    homoFilterFrom = new DateTime(fromDate.Year, fromDate.Month, 1).AddMonths(-1);
                    homoFilterTo = new DateTime(fromDate.Year, fromDate.Month, 1).AddSeconds(-0.001);
                }
                else if (dateFilterType == (int)DateFilter.ThisQuarter
                    || dateFilterType == (int)DateFilter.LastQuarter
                    || dateFilterType == (int)DateFilter.ThisYear)
                {
                    // Quarter and this-year filters compare against the whole previous calendar
                    // year, ending at the last millisecond before 1 January of fromDate's year.
                    homoFilterFrom = new DateTime(fromDate.Year, 1, 1).AddYears(-1);
                    homoFilterTo = new DateTime(fromDate.Year, 1, 1).AddSeconds(-0.001);
                }
                else if (dateFilterType == (int)DateFilter.LastYear)
                {
                    // For a last-year range, the reference is the calendar year before fromDate's
                    // year.
                    homoFilterFrom = new DateTime(fromDate.Year, 1, 1).AddYears(-1);
                    homoFilterTo = new DateTime(fromDate.Year, 1, 1).AddSeconds(-0.001);
                }
                else
                {
                    // With no named filter, the range length picks the reference. Up to 7 days
                    // uses the previous week, 8 to 31 days the previous month, and more than 31
                    // days the previous calendar year. A toDate earlier than fromDate gives a
                    // count below 8 and takes the week case.
                    if (totalDays < 8)
                    {
                        homoFilterFrom = fromDate.AddDays(-7 - (int)fromDate.DayOfWeek);
                        homoFilterTo = homoFilterFrom.AddDays(7).AddSeconds(-0.001);
                    }
                    else if (totalDays > 7 && totalDays <= 31)
                    {
                        homoFilterFrom = new DateTime(fromDate.Year, fromDate.Month, 1).AddMonths(-1);
                        homoFilterTo = new DateTime(fromDate.Year, fromDate.Month, 1).AddSeconds(-0.001);
                    }
                    else if (totalDays > 31)
                    {
                        homoFilterFrom = new DateTime(fromDate.Year, 1, 1).AddYears(-1);
                        homoFilterTo = new DateTime(fromDate.Year, 1, 1).AddSeconds(-0.001);
                    }
                }

                // The reference period is queried with the same user, client, vertical and object
                // scope as the current one.
                var homologationDataSet = dlCon.GetQuantitativeAnalysis(UserId, clientId, verticalId, string.Format("{0:yyyy-MM-dd HH:mm:ss}", homoFilterFrom), string.Format("{0:yyyy-MM-dd HH:mm:ss}", homoFilterTo), (int)objectId);

                foreach (DataRow row in dataSet.Rows)
                {
                    QuantitativeAnalysisDetails objData = new QuantitativeAnalysisDetails();
                    objData.ID = Convert.ToInt64(row["ID"]);
                    // A null TaskCount reads as an empty string and is stored as 0.
                    objData.TaskCount = Convert.ToInt32((row["TaskCount"].ToString() != string.Empty) ? row["TaskCount"] : 0);
                    objData.NegativeResponses = Convert.ToInt32(row["NegativeResponse"]);
                    // A null InspectionDate becomes DateTime.MinValue. That date lies before every
                    // bucket start, so the row counts in the totals but in no bucket.
                    objData.InspectionDate = (row["InspectionDate"] == DBNull.Value) ? new Nullable<DateTime>(DateTime.MinValue) : new Nullable<DateTime>(Convert.ToDateTime(row["InspectionDate"].ToString()));
                    // Rows with an ID of zero or less are dropped and count in neither the
                    // averages nor the buckets.
                    if (objData.ID > 0)
                    {
                        dataList.Add(objData);
                    }
                }

                HomologAverageData homoData = new HomologAverageData();
                // Both labels are shown as day-month-year. The current period's end is the
                // extended toDate, which still formats as the chosen end day.
                homoData.HomologPeriod = string.Format("{0:dd-MM-yyyy}", homoFilterFrom) + " - " + string.Format("{0:dd-MM-yyyy}", homoFilterTo);
                homoData.CurrentPeriod = string.Format("{0:dd-MM-yyyy}", fromDate) + " - " + string.Format("{0:dd-MM-yyyy}", toDate);
                if (homologationDataSet != null && homologationDataSet.Rows.Count > 0)
                {
                    // For a reference week, the span is 6.999... days, which truncates to 6, plus
                    // 1, giving 7. A previous month gives its day count, and a year gives 365 or
                    // 366.
                    long noOfdays = ((long)(homoFilterTo - homoFilterFrom).TotalDays + 1);

                    // Counts every returned reference row per day. The ID filter applied to the
                    // current period above is not applied here.
                    homoData.AvgHomoInspectionCount = Convert.ToDecimal(homologationDataSet.Rows.Count) / Convert.ToDecimal(noOfdays);
                    var homoNgTvResCount = homologationDataSet.Compute("Sum(NegativeResponse)", string.Empty);
                    var homoTaskCount = homologationDataSet.Compute("Sum(TaskCount)", string.Empty);
                    homoData.AvgHomoNegativeResponses = Convert.ToDecimal(homoNgTvResCount) / Convert.ToDecimal(noOfdays);
                    homoData.AvgHomoTaskCount = Convert.ToDecimal(homoTaskCount) / Convert.ToDecimal(noOfdays);
                }

                List<QuantitativeAnalysisData> quanltyList = new List<QuantitativeAnalysisData>();

                // With no current-period rows, the bucket list stays empty and only the reference
                // figures and labels are filled.
                if (dataList.Count > 0)
                {
                    int ngRes = dataList.Select(b => b.NegativeResponses).Sum();
                    int taskCount = dataList.Select(b => b.TaskCount).Sum();
                    // Current averages divide by the inclusive day count. For example, 14
                    // inspections over 7 days gives 2 per day.
                    homoData.AvgInspectionCount = Convert.ToDecimal(dataList.Count) / Convert.ToDecimal(totalDays);
                    homoData.AvgNegativeResponses = Convert.ToDecimal(ngRes) / Convert.ToDecimal(totalDays);
                    homoData.AvgTaskCount = Convert.ToDecimal(taskCount) / Convert.ToDecimal(totalDays);

                    // A year-to-date filter longer than 56 days that starts and ends in the same
                    // leap year is handled as a full year of 12 monthly buckets. Any other
                    // year-to-date range goes to the length-based branch at the end.
                    if (totalDays > 56 && dateFilterType == (int)DateFilter.LastYTD)
                    {
                        if (fromDate.Year == toDate.Year && DateTime.IsLeapYear(fromDate.Year))
                        {
                            dateFilterType = (int)DateFilter.LastYear;
                        }
                        else
                        {
                            dateFilterType = (int)DateFilter.LastYTD;
                        }
                    }

                    List<DateTime> listOfDates = new List<DateTime>();

                    // Each branch fills listOfDates with bucket start times and sets the bucket
                    // unit. Every bucket ends just before the next start, and the last one ends at
                    // toDate.
                    if (dateFilterType == (int)DateFilter.Today || dateFilterType == (int)DateFilter.Yesterday)
                    {
                        listOfDates.Add(fromDate);
                        enumRge = DateFilterRange.Day;
                    }
                    else if (dateFilterType == (int)DateFilter.ThisWeek
                        || dateFilterType == (int)DateFilter.LastWeek
                        || dateFilterType == (int)DateFilter.ThisMonth
                        || dateFilterType == (int)DateFilter.LastMonth)
                    {
                        // One bucket per day. fromDate is moved forward here, so later code sees
                        // the day after the range.
                        for (int i = 0; i < totalDays; i++)
                        {
                            listOfDates.Add(fromDate);
                            fromDate = fromDate.AddDays(1);
                        }
                        enumRge = DateFilterRange.Day;
                    }
                    else if (dateFilterType == (int)DateFilter.ThisQuarter
                        || dateFilterType == (int)DateFilter.LastQuarter)
                    {
                        // Weekly buckets aligned to Sundays. A Wednesday start adds 4 days to
                        // reach the next Sunday, and each later Sunday adds 7, until the day total
                        // reaches totalDays.
                        int dayVal = 0;
                        while (dayVal < totalDays)
                        {
                            listOfDates.Add(fromDate);
                            if ((int)fromDate.DayOfWeek > 0)
                            {
                                dayVal += 7 - (int)fromDate.DayOfWeek;
                            }
                            else
                            {
                                dayVal += 7;
                            }
                            // Moves to the next Sunday. From a Sunday, 7 - 0 moves a full week
                            // ahead.
                            fromDate = fromDate.AddDays(7 - (int)fromDate.DayOfWeek);
                        }
                        enumRge = DateFilterRange.Week;
                    }
                    else if (dateFilterType == (int)DateFilter.ThisYear
                        || dateFilterType == (int)DateFilter.LastYear)
                    {
                        // Twelve monthly buckets starting at fromDate, whatever the actual range
                        // length.
                        for (int i = 0; i < 12; i++)
                        {
                            listOfDates.Add(fromDate);
                            fromDate = fromDate.AddMonths(1);
                        }
                        enumRge = DateFilterRange.Month;
                    }
                    else
                    {
                        // For a range longer than a year, the first bucket starts on 1 January of
                        // fromDate's year, even when fromDate falls later in that year.
                        long yrVal = totalDays / 365;
                        // && binds tighter than ||. The test is therefore "at least 366 days and
                        // either end in February of a leap year". For example, 732 days gives 732
                        // / 366 = 2 yearly buckets.
                        if (totalDays >= 366 && (DateTime.IsLeapYear(fromDate.Year) && fromDate.Month == 2 || DateTime.IsLeapYear(toDate.Year) && toDate.Month == 2))
                        {
                            yrVal = totalDays / 366;
                            for (int i = 0; i < yrVal; i++)
                            {
                                listOfDates.Add(new DateTime(fromDate.Year + i, 1, 1));
                            }
                            enumRge = DateFilterRange.Year;
                        }
                        else if (totalDays > 365)
                        {
                            // Otherwise there is one bucket per calendar year touched. For a range
                            // spanning three calendar years, yrVal is 2 and the loop adds 3
                            // buckets.
                            yrVal = (toDate.Year - fromDate.Year);
                            for (int i = 0; i <= yrVal; i++)
                            {
                                listOfDates.Add(new DateTime(fromDate.Year + i, 1, 1));
                            }
                            enumRge = DateFilterRange.Year;
                        }
                        else
                        {
                            // Ranges of up to 8 days get daily buckets, 9 to 56 days weekly
                            // buckets, and longer ranges monthly buckets.
                            if (totalDays <= 8)
                            {
                                for (int i = 0; i < totalDays; i++)
                                {
                                    listOfDates.Add(fromDate.AddDays(i));
                                }
                                enumRge = DateFilterRange.Day;
                            }
                            else if (totalDays > 8 && totalDays <= 56)
                            {
                                // Same Sunday-aligned weekly stepping as the quarter branch.
                                int days = 0;
                                while (days < totalDays)
                                {
                                    listOfDates.Add(fromDate);
                                    if ((int)fromDate.DayOfWeek > 0)
                                    {
                                        days += 7 - (int)fromDate.DayOfWeek;
                                    }
                                    else
                                    {
                                        days += 7;
                                    }
                                    fromDate = fromDate.AddDays(7 - (int)fromDate.DayOfWeek);
                                }
                                enumRge = DateFilterRange.Week;
                            }
                            else
                            {
                                // Monthly buckets. A start mid-month first runs to the end of that
                                // month, and later buckets are whole months.
                                int days = 0;
                                while (days < totalDays)
                                {
                                    listOfDates.Add(fromDate);
                                    int noOfDaysInmonth = DateTime.DaysInMonth(fromDate.Year, fromDate.Month);
                                    // Days left in the month, counting the start day. Starting on
                                    // the 20th of a 31-day month gives 31 - 19 = 12, so the next
                                    // bucket starts on the 1st. Starting on the 1st gives the full
                                    // month, and the code uses AddMonths.
                                    int actualNoOfDaysTaken = DateTime.DaysInMonth(fromDate.Year, fromDate.Month) - (fromDate.Day - 1);
                                    if (noOfDaysInmonth != actualNoOfDaysTaken)
                                    {
                                        days += actualNoOfDaysTaken;
                                        fromDate = fromDate.AddDays(actualNoOfDaysTaken);
                                    }
                                    else
                                    {
                                        days += noOfDaysInmonth;
                                        fromDate = fromDate.AddMonths(1);
                                    }
                                }
                                enumRge = DateFilterRange.Month;
                            }
                        }
                    }
                    // A 1-based counter, so listOfDates[itrCount] is the start of the following
                    // bucket.
                    int itrCount = 1;
                    foreach (DateTime startDate in listOfDates)
                    {
                        DateTime endDate;
                        // The last bucket closes at the extended toDate, so records on the final
                        // day are included.
                        if (itrCount == listOfDates.Count)
                        {
                            endDate = toDate;
                        }
                        else
                        {
                            // Every other bucket closes 1 ms before the next one starts, so the
                            // buckets do not overlap.
                            endDate = listOfDates[itrCount].AddSeconds(-0.001);
                        }
                        // The lower bound is inclusive, so a record stamped at a bucket's start,
                        // such as midnight on its first day, falls in that bucket.
                        var filteredList = dataList.Where(b => b.InspectionDate >= startDate && b.InspectionDate <= endDate).ToList();

                        QuantitativeAnalysisData analysisData = new QuantitativeAnalysisData();
                        analysisData.InspectionCount = filteredList.Count;
                        analysisData.NegativeResponses = filteredList.Select(b => b.NegativeResponses).Sum();
                        analysisData.TaskCount = filteredList.Select(b => b.TaskCount).Sum();

                        if (enumRge == DateFilterRange.Day)
                        {
                            analysisData.Description = string.Format("{0:dd-MM-yyyy}", startDate);
                        }
                        else if (enumRge == DateFilterRange.Week)
                        {
                            analysisData.Description = string.Format("{0:dd-MM-yyyy}", startDate) + " - " + string.Format("{0:dd-MM-yyyy}", endDate);
                        }
                        else if (enumRge == DateFilterRange.Month)
                        {
                            // Month buckets are labelled with the year followed by the month name
                            // in the current culture.
                            analysisData.Description = Convert.ToString(startDate.Year) + " " + DateTimeFormatInfo.CurrentInfo.GetMonthName(startDate.Month);
                        }
                        else if (enumRge == DateFilterRange.Year)
                        {
                            analysisData.Description = Convert.ToString(startDate.Year);
                        }
                        quanltyList.Add(analysisData);

                        itrCount++;
                    }
                }
                return new Tuple<List<QuantitativeAnalysisData>, HomologAverageData>(quanltyList, homoData);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "GetQuantitativeAnalysis");
            }
        }

        /// <summary>
        /// Counts the leading non-'1' characters of a response string, which is the run of
        /// negatives before the first positive. "0010" splits into "00" and "0" and returns 2, and
        /// an empty string returns 0. A null argument throws.
        /// </summary>
        public int GetConsecutiveNegativeResponseCount(string responses)
        {
            string[] strArr = responses.Split(new char[] { '1' });
            if (strArr.Length > 0)
            {
                return strArr[0].Length;
            }
            return 0;
        }

        /// <summary>
        /// Counts the '0' characters. Split on '0' gives one more piece than there are zeros:
        /// "0010" gives four pieces, so the result is 3. An empty string gives 0.
        /// </summary>
        public int GetNegativeResponseCount(string responses)
        {
            char[] strChars = { '0' };
            string[] strArr = responses.Split(strChars);
            return (strArr.Length - 1);
        }

        #region"Inspection Details"
        /// <summary>
        /// Same paging call and error handling as GetOperationalChartData, with errors tagged under
        /// this method's name.
        /// </summary>
        public DataSet GetInspectionsLocationData(int clientId, int languageId, int verticalId, int UserID, string listCode, string strCommonFilter, List<BLListFilterColumns> lstFilter, string sorting, string groupBy, int pageIndex, int pageSize, ref int recCount)
        {
            try
            {
                BLDynamicList _BLDynamicList = new BLDynamicList();
                return _BLDynamicList.GetDynamicListPagingData(clientId, languageId, verticalId, UserID, listCode, strCommonFilter, lstFilter, sorting, groupBy, pageIndex, pageSize, ref recCount, 0, false, 0, false, 0);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetInspectionsLocationData");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetInspectionsLocationData");
                }
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Deletes one saved filter through the data layer. The result and any exception are passed
        /// on unchanged.
        /// </summary>
        public bool DeleteUserFavFilter(long filterId)
        {
            return new DLListsFilterDetails().DeleteUserFavFilter(filterId);
        }
    }
}
