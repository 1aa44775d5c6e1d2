/*
 * Wraps data-layer listing, report and lookup queries for tasks, inspections, schedules,
 * contracts, assets, budget plans, documents and templates behind methods that mostly take a page
 * size and page index and pass a record count back by reference. Many methods first resolve a
 * business vertical id from the client and vertical ids through BLBusinessVerticals, then build
 * SQL filter fragments or normalize date strings, and hand everything to a new DLADOConnection
 * created for that call. No state is shared between methods, and no call order is required. Most
 * methods turn failures into ExceptionContainer.PIException tagged with a method name, and rethrow
 * WebFaultException<ExceptionContainer> unchanged.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Services;
using static LORLARIA.Data.BaseData.Constants;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        #region ManageTask
        /// <summary>
        /// Builds the task manager filter from the arguments and returns one page of tasks from the
        /// data layer. The total row count comes back through recordCount. The taskFilters object
        /// is changed in place when both of its dates are set.
        /// </summary>
        public DataTable GetTaskManagerListing(int clientId, int languageId, int verticalId, int userId, long entityId, long objectId, long scheduleID, BaseFilters taskFilters, int pageSize, int pageIndex, string sortingOrder, bool myInspection, ref long recordCount)
        {
            BLBusinessVerticals blBus = new BLBusinessVerticals();
            // The data layer's task query takes this business vertical id as well as the raw
            // client and vertical ids, so it has to be looked up before the call.
            long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);

            // Each clause appended below starts with " AND ", so the finished string only works
            // after a predicate that the data layer already has.
            string filterCondition = string.Empty;

            // The common filter is passed through as received, and the custom filter and second
            // filter condition are always sent empty from here.
            string commonfilter = taskFilters.commonFilter;
            string customfilter = string.Empty;
            string filtercondition2 = string.Empty;

            DLADOConnection objDlADO = new DLADOConnection();

            // This clause is added on every call, so the filter condition sent to the data layer
            // is never empty. The same flag is also passed to the data layer as its own argument.
            filterCondition = filterCondition + " AND MyInspection = " + (myInspection ? "1" : "0");
            // The date range is applied only when both ends are given. A start date without an end
            // date, or the reverse, adds no date clause.
            if (!string.IsNullOrEmpty(taskFilters.StartDate) && !string.IsNullOrEmpty(taskFilters.EndDate))
            {
                // The date strings are parsed with the current culture and written back as
                // day/month/year text, the layout that SQL Server's CONVERT style 103 reads in the
                // clause below. A string that cannot be parsed throws a FormatException here,
                // before any query runs.
                taskFilters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(taskFilters.StartDate));
                taskFilters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(taskFilters.EndDate));
                // Style 111 turns CreationDate into a date-only string and drops the time part. A
                // task created at any time on the end day therefore still falls inside BETWEEN.
                filterCondition = filterCondition + " AND CONVERT(varchar(10),TM.CreationDate, 111) Between CONVERT(DATETIME, '" + taskFilters.StartDate + "' , 103) AND CONVERT(DATETIME, '" + taskFilters.EndDate + "' , 103)";
            }
            // Zero or negative schedule, entity and object ids mean no restriction, so only
            // positive ids add a clause.
            if (scheduleID > 0)
            {
                filterCondition = filterCondition + " AND SC.AgendamentorId = " + scheduleID;
            }
            if (entityId > 0)
            {
                filterCondition = filterCondition + " AND PE.ID = " + entityId;
            }
            if (objectId > 0)
            {
                filterCondition = filterCondition + " AND PO.EstablishmentID = " + objectId;
            }
            if (!string.IsNullOrEmpty(taskFilters.taskStatus))
            {
                // The status list is rebuilt by SanitizeIdList before it goes into the IN list.
                // For example, "3, 5,x" becomes "3,5".
                filterCondition = filterCondition + " AND ( TM.StatusType IN (" + SanitizeIdList(taskFilters.taskStatus) + "))";
            }
            if (!string.IsNullOrEmpty(taskFilters.taskType))
            {
                // Task types get the same treatment as statuses: only entries that parse as whole
                // numbers reach the IN list.
                filterCondition = filterCondition + " AND ( TM.ID_PI_TaskType IN (" + SanitizeIdList(taskFilters.taskType) + "))";
            }

            // recordCount is passed by reference, so the total count set by the data layer reaches
            // the caller of this method.
            return objDlADO.GetTaskListPaging(businessVerticalId, clientId, languageId, verticalId, userId, filterCondition, commonfilter, customfilter, filtercondition2, myInspection, pageSize, pageIndex, ref recordCount);
        }

        /// <summary>
        /// Splits a comma-separated string, trims each part, and keeps only the parts that
        /// long.TryParse accepts, written back in invariant digit form. For example, " 12,abc, 7 "
        /// becomes "12,7". Order and duplicates are kept, so "4,4" stays "4,4". Values outside the
        /// long range fail to parse and are dropped. An empty input splits into a single empty
        /// part, which fails to parse, so the result is an empty string.
        /// </summary>
        private static string SanitizeIdList(string idList)
        {
            List<string> ids = new List<string>();
            foreach (string part in idList.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                {
                    // Writing the parsed number out again, instead of keeping the trimmed text,
                    // means only digits and a leading minus sign get into the output.
                    ids.Add(id.ToString());
                }
            }
            // With no valid parts the result is an empty string, and callers put that into their
            // IN clause as it is.
            return string.Join(",", ids);
        }
        #endregion
        #region InspectionDetails
        /// <summary>
        /// Returns the details of one inspection for a BPM activity, using the business vertical id
        /// resolved from the client and vertical ids.
        /// </summary>
        public DataTable GetInspectionDetailsByID(int clientId, int languageId, int verticalId, int UserID, long inspectionID, long bpmActivityID)
        {
            try
            {
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);
                return new DLADOConnection().GetInspectionDetailsByID(clientId, businessVerticalId, UserID, inspectionID, bpmActivityID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already WebFaultException<ExceptionContainer> are rethrown here,
                // so the general handler below does not wrap them again.
                throw ex;
            }
            catch (Exception ex)
            {
                // A message that exactly equals the enterprise configuration constant is replaced
                // by its translation for this client, vertical and language. The English text is
                // passed as the fallback for GetTranslationString.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    // Any other exception with a message is wrapped as a PIException that carries
                    // the message and this method's name.
                    throw ExceptionContainer.PIException(ex.Message, "GetInspectionDetailsByID");
                }
                else
                {
                    // An exception with an empty message cannot be wrapped usefully, so it is
                    // rethrown as it is.
                    throw ex;
                }
            }
        }
        #endregion
        #region ManageSchedules
        /// <summary>
        /// Returns one page of a schedule's activities. Optional status and hold filters are built
        /// here, and the record count, enable flag and status are filled in by the data layer.
        /// </summary>
        public DataTable GetScheduleById(int clientId, int UserID, int ParentScheduleId, long activityId, int PageSize, int pageIndex, ref long recordCount, ref bool enableflag, ref string status, string commonfilter, string taskstatus, int isHold)
        {
            try
            {
                DLADOConnection objDlADO = new DLADOConnection();

                // Unlike the task listing, this filter starts empty, so with no status list and
                // isHold other than 1 the data layer gets an empty custom filter.
                string customFilter = "";
                if (!string.IsNullOrEmpty(taskstatus))
                {
                    // The status list goes through SanitizeIdList, so "2,abc,9" filters on
                    // statuses 2 and 9 only.
                    customFilter += " AND A.StatusID_PI_StatusInformation IN (" + SanitizeIdList(taskstatus) + ")";
                }
                // Only the value 1 adds the hold condition. Any other value, including 0, adds no
                // restriction, so this cannot be used to pick only activities that are not on
                // hold.
                if (isHold == 1)
                {
                    // ISNULL maps a null hold flag to 0, so only rows whose flag is explicitly 1
                    // pass.
                    customFilter += " AND ISNULL(A.IsHoldInspection,0) = " + 1;
                }

                // The three ref parameters are passed on as out arguments, so whatever the caller
                // put in them is ignored and overwritten. The boolean argument is always false
                // from this method.
                DataTable dt = objDlADO.GetScheduleDetailsByID(clientId, UserID, ParentScheduleId, activityId, false, PageSize, pageIndex, out recordCount, out enableflag, out status, commonfilter, customFilter);


                return dt;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Both catch blocks rethrow without translation, so callers of this method get the
                // data layer's exceptions as they were raised.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region ObservationDetails
        /// <summary>
        /// Reads the Observations text of one checklist execution detail row through an Entity
        /// Framework context that is created and disposed inside this call.
        /// </summary>
        public string GetObservation(long executionDetailsId)
        {
            string observation = "";
            using (pidevEntities objEntities = new pidevEntities())
            {
                // When no row has this ID, FirstOrDefault returns null, which replaces the empty
                // starting value, so the method returns null and not an empty string.
                observation = objEntities.PI_ChecklistExecutionDetails.Where(x => x.ID == executionDetailsId).Select(x => x.Observations).FirstOrDefault();
            }
            return observation;
        }
        #endregion
        #region InspectionHistory
        /// <summary>
        /// Returns one page of inspection history for an object. Either date may be left out on its
        /// own, and the caller's filter text is forwarded unchanged.
        /// </summary>
        public DataTable GetAllObjectInspectionHistory(int clientId, int languageId, int verticalId, int userId, long objectId, string startDate, string endDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection objDlado = new DLADOConnection();
                // Each date is reformatted on its own, so a start date without an end date is
                // still normalized to day/month/year and sent on.
                if (!string.IsNullOrEmpty(startDate))
                {
                    startDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(startDate));
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    endDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(endDate));
                }
                // The resolved business vertical id comes after the paging arguments in this
                // data-layer call, not next to the client id.
                return objDlado.GetAllObjectInspectionHistory(clientId, languageId, verticalId, userId, objectId, startDate, endDate, filterCondition, pageSize, pageIndex, businessVerticalId, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // The configuration message gets the same translated replacement as in the
                // inspection details method. The tag passed with it is the fixed string shown, not
                // this method's name.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllObjectInspectionHistory");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion
        #region InspectionNonConformities
        /// <summary>
        /// Returns one page of non-conformities for an inspection execution. It does not resolve a
        /// business vertical id; the raw ids go straight to the data layer.
        /// </summary>
        public DataTable GetAllInspectionNonConformitiesHistory(int clientId, int languageId, int verticalId, int userId, long executionId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                return objDlado.GetAllInspectionNonConformitiesHistory(clientId, languageId, verticalId, userId, executionId, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Only the exact configuration message is translated; other messages are wrapped
                // under this method's name.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllInspectionNonConformitiesHistory");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion
        #region ManageObjectContacts
        /// <summary>
        /// Returns one page of contacts for an object, forwarding the filter text and paging values
        /// unchanged.
        /// </summary>
        public DataTable GetAllObjectContacts(int clientId, int languageId, int verticalId, int userId, long objectId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                return objDlado.GetAllObjectContacts(clientId, languageId, verticalId, userId, objectId, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllObjectContacts");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns one page of inspections for the user's groups after normalizing optional start
        /// and end dates to day/month/year text.
        /// </summary>
        public DataTable GetUserGroupInspectionsList(int clientId, int verticalId, int userID, string startDate, string endDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                // As in the history listing, the two dates are handled separately, and a string
                // that cannot be parsed raises a FormatException, which the handler below wraps.
                if (!string.IsNullOrEmpty(startDate))
                {
                    startDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(startDate));
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    endDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(endDate));
                }
                return objDlado.GetUserGroupInspectionsList(clientId, verticalId, userID, startDate, endDate, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // This method has no configuration-message branch, so that message would be
                // wrapped as it is, without translation.
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetUserGroupInspectionsList");
                }
                else
                {
                    throw ex;
                }
            }
        }

        #region ManageWorkOrders
        /// <summary>
        /// Returns one page of work orders for an establishment, forwarding every argument
        /// unchanged to the data layer.
        /// </summary>
        public DataTable GetAllWorkOrderList(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, long EstablishmentID, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                return objDlado.GetAllWorkOrderList(clientId, languageId, verticalId, filterCondition, pageSize, pageIndex, EstablishmentID, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllWorkOrderList");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion

        #region KickOffmeeting
        /// <summary>
        /// Same shape as the work order listing but queries scheduled work orders. The
        /// establishment id and the filter are forwarded as received.
        /// </summary>
        public DataTable GetAllScheduledWorkOrderList(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, long EstablishmentID, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                return objDlado.GetAllScheduledWorkOrderList(clientId, languageId, verticalId, filterCondition, pageSize, pageIndex, EstablishmentID, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllScheduledWorkOrderList");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion

        #region ManageInternalLookup
        /// <summary>
        /// Fetches one page of internal table values and converts the returned DataTable into
        /// Lookup objects with DatatableToList.
        /// </summary>
        public List<Lookup> GetAllInternalTableValuesList(int clientId, int languageId, int verticalId, long InternalID, long ID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                // The data-layer call sets recordCount before the conversion runs, so the count is
                // already set even if the conversion then throws.
                return DatatableToList.DataTableToList<Lookup>(objDlado.GetAllInternalTableValuesList(clientId, languageId, verticalId, InternalID, ID, filterCondition, pageSize, pageIndex, ref recordCount));
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllInternalTableValuesList");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns one page of object lookups. Fixed values are sent for the parameters the caller
        /// cannot set: 0, "All", and two empty strings.
        /// </summary>
        public DataTable GetAllObjectLookup(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, long? ObjectId, int ObjectType, bool? isShowParentObject, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                // recordCount sits in the middle of this data-layer argument list, followed by the
                // two empty strings, so any reordering must keep the ref argument in that
                // position.
                return objDlado.GetAllObjectLookup(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ObjectId, ObjectType, isShowParentObject, 0, "All", ref recordCount, "", "");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllObjectLookup");
                }
                else
                {
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Returns one page of contracts filtered by contract type, entity, status and entity type,
        /// plus the business vertical id resolved from the client and vertical ids.
        /// </summary>
        public DataTable GetAllContractsPaging(int clientId, int languageId, int verticalId, int UserID, long contractTypeId, long entityId, long contractStatusId, string entityType, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                // The vertical lookup runs inside the try block, so a failure there is also
                // wrapped by the handlers below.
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);

                return objDlado.GetAllContractsPaging(clientId, languageId, verticalId, businessVerticalId, UserID, contractTypeId, entityId, contractStatusId, entityType, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllContractsPaging");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllContractsPaging");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns one page of assets under a parent id, using the resolved business vertical id
        /// like the contract listing does.
        /// </summary>
        public DataTable GetAllAssetsPaging(int clientId, int languageId, int verticalId, int UserID, int parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);

                return objDlado.GetAllAssetsPaging(clientId, languageId, verticalId, businessVerticalId, UserID, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllContractsPaging");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllAssetsPaging");
                }
                else
                {
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Takes the same filter set as the contract listing but does not resolve a business
        /// vertical id before calling the export query.
        /// </summary>
        public DataTable GetAllExportContractAssetsPaging(int clientId, int languageId, int verticalId, int UserID, long contractTypeId, long entityId, long contractStatusId, string entityType, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();

                return objDlado.GetAllExportContractAssetsPaging(clientId, languageId, verticalId, UserID, contractTypeId, entityId, contractStatusId, entityType, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllContractsPaging");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllExportContractAssetsPaging");
                }
                else
                {
                    throw ex;
                }

            }
        }
        /// <summary>
        /// Returns the bar chart data for a project. No paging or record count is involved.
        /// </summary>
        public DataTable GetProjectBarChartReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                return objDlado.GetProjectBarChartReportData(clientId, languageId, verticalId, projectId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetProjectBarChartReportData");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the bubble chart data for a project, with the same exception handling as the bar
        /// chart method.
        /// </summary>
        public DataTable GetProjectBubbleChartReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                return objDlado.GetProjectBubbleChartReportData(clientId, languageId, verticalId, projectId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetProjectBubbleChartReportData");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns a DataSet, not a single table, so the caller receives every table the execution
        /// report query produces.
        /// </summary>
        public DataSet GetProjectExecutionReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                return objDlado.GetProjectExecutionReportData(clientId, languageId, verticalId, projectId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetProjectExecutionReportData");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the task report data for a project. Unlike the other project reports, it also
        /// passes the resolved business vertical id, as the last argument.
        /// </summary>
        public DataTable GetProjectTaskReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);

                return objDlado.GetProjectTaskReportData(clientId, languageId, verticalId, projectId, businessVerticalId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetProjectTaskReportData");
                }
                else
                {
                    throw ex;
                }
            }
        }

        #region RecordLog
        /// <summary>
        /// Loads the record log for a table name and row id, converts it to RecordLogInfo objects,
        /// and returns the first one, or null when there are no rows.
        /// </summary>
        public RecordLogInfo GetRecordLogInfoByID(string TableName, string ID)
        {
            try
            {
                return DatatableToList.DataTableToList<RecordLogInfo>(new DLADOConnection().GetRecordLogByID(TableName, ID)).FirstOrDefault();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetRecordLogInfoByID");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion
        #region BudgetPlan
        /// <summary>
        /// Returns the values of one budget plan for the given user.
        /// </summary>
        public DataTable GetPIBudgetPlanValuesByID(int userId, Int32 ID_PI_BudgetPlan)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                return objDlado.GetPIBudgetPlanValuesByID(userId, ID_PI_BudgetPlan);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetPIBudgetPlanValuesByID");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the budget plan values for one year and month, forwarded to the data layer
        /// without range checks.
        /// </summary>
        public DataTable GetMonthlyCommissionPIBudgetPlanValues(int Year, int Month)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                return objDlado.GetMonthlyCommissionPIBudgetPlanValues(Year, Month);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetMonthlyCommissionPIBudgetPlanValues");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Saves a set of monthly commission budget plans and returns the long value from the data
        /// layer.
        /// </summary>
        public long SaveMonthlyCommissionBudgetPlans(BudgetPlans objData)
        {
            try
            {
                return new DLADOConnection().SaveMonthlyCommissionBudgetPlans(objData);
            }
            catch (Exception ex)
            {
                // There is no separate WebFaultException catch here, so every failure, even one
                // that is already a fault or has an empty message, is wrapped again under this
                // method's name.
                throw ExceptionContainer.PIException(ex.Message, "SaveMonthlyCommissionBudgetPlans");
            }
        }

        #endregion

        #region CustomObjectAndEntityLookup
        /// <summary>
        /// Returns one page of entity lookups converted to EntityLookup objects. Every exception is
        /// wrapped with its message, with no branching on its type.
        /// </summary>
        public List<EntityLookup> GetCustomEntityLookupPaging(int clientId, int languageId, int verticalId, int UserId, string filtercondition, int pagesize, int pageindex, ref long recordCount)
        {
            try
            {
                return DatatableToList.DataTableToList<EntityLookup>(new DLADOConnection().GetCustomEntityLookupPaging(clientId, languageId, verticalId, UserId, filtercondition, pagesize, pageindex, ref recordCount));
            }
            catch (Exception dbEx)
            {
                throw ExceptionContainer.PIException(dbEx.Message, "GetCustomEntityLookupPaging");
            }
        }

        /// <summary>
        /// Same as the entity lookup but scoped by entity id and project id, and mapped to
        /// ObjectLookup objects.
        /// </summary>
        public List<ObjectLookup> GetCustomObjectLookupPaging(int clientId, int languageId, int verticalId, int UserId, int entityId, int projectId, string filtercondition, int pagesize, int pageindex, ref long recordCount)
        {
            try
            {
                return DatatableToList.DataTableToList<ObjectLookup>(new DLADOConnection().GetCustomObjectLookupPaging(clientId, languageId, verticalId, UserId, entityId, projectId, filtercondition, pagesize, pageindex, ref recordCount));
            }
            catch (Exception dbEx)
            {
                throw ExceptionContainer.PIException(dbEx.Message, "GetCustomObjectLookupPaging");
            }
        }
        #endregion

        #region CLientInspectionPortal
        /// <summary>
        /// Returns one page of inspections for the client portal. Entity and object ids are
        /// strings, and the start and end dates are forwarded as received, without the
        /// day/month/year reformatting used elsewhere in this class.
        /// </summary>
        public DataTable GetInspectionsListForClientPortal(int clientId, int languageId, int verticalId, int UserID, string entityId, string objectId, int statusId, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, int checklistId, int myInspections, ref long recordCount)
        {
            try
            {
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                // The vertical lookup sits inside the try block, so its failures are wrapped by
                // the single catch below, like those of the query.
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);
                return new DLADOConnection().GetInspectionsListForClientPortal(clientId, languageId, verticalId, UserID, entityId, objectId, statusId, StartDate, EndDate, filterCondition, pageSize, pageIndex, checklistId, myInspections, businessVerticalId, ref recordCount);
            }
            catch (Exception dbEx)
            {
                throw ExceptionContainer.PIException(dbEx.Message, "GetInspectionsListForClientPortal");
            }
        }

        #endregion

        #region ReportMapping
        /// <summary>
        /// Returns the service template list from the data layer already typed as
        /// TemplateMappingGrids, so no DataTable conversion happens here.
        /// </summary>
        public List<TemplateMappingGrids> GetAllServiceTemplateList()
        {
            try
            {
                return new DLADOConnection().GetAllServiceTemplateList();
            }
            catch (Exception dbEx)
            {
                throw ExceptionContainer.PIException(dbEx.Message, "GetAllServiceTemplateList");
            }
        }

        /// <summary>
        /// Returns the report mapping fields for a product. These are also already typed by the
        /// data layer.
        /// </summary>
        public List<TemplateMappingGrids> GetReportMappingFields(int clientId, int languageId, int verticalId, int userId, int productId)
        {
            try
            {
                return new DLADOConnection().GetReportMappingFields(clientId, languageId, verticalId, userId, productId);
            }
            catch (Exception dbEx)
            {
                // This catch passes the exception object itself to PIException instead of its
                // message string, so a different overload from the neighbouring methods is used.
                throw ExceptionContainer.PIException(dbEx, "GetReportMappingFields");
            }
        }


        /// <summary>
        /// Returns the rows of the named table for a client and vertical. Both catch blocks rethrow
        /// without translation.
        /// </summary>
        public DataTable GetPIData(int clientId, int verticalId, string tableName)
        {
            try
            {
                return new DLADOConnection().GetPIData(clientId, verticalId, tableName);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        #region Objective Management
        /// <summary>
        /// Returns the data layer's integer result for the given level id. Exceptions are rethrown
        /// unchanged.
        /// </summary>
        public int CheckExistsKPICode(long LevelId)
        {
            try
            {
                return new DLADOConnection().CheckExistsKPICode(LevelId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region BPM_Template
        /// <summary>
        /// Returns one page of the organisation hierarchy, using the resolved business vertical id.
        /// </summary>
        public DataTable GetAllOrgHierarchyPaging(int clientId, int languageId, int verticalId, int UserID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDlado = new DLADOConnection();
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);
                return objDlado.GetAllOrgHierarchyPaging(clientId, languageId, verticalId, businessVerticalId, UserID, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllOrgHierarchyPaging");
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Loads the BPM definitions for a client and projects each row into a BPMDefintion with
        /// only ID and BPMName set.
        /// </summary>
        public List<BPMDefintion> GetAllBPMDefinition(int clientId)
        {
            try
            {
                DataTable dt = new DLADOConnection().GetAllBPMDefinition(clientId);
                List<BPMDefintion> bpmDefinition = new List<BPMDefintion>();

                // With no rows the method returns the empty list created above, never null.
                if (dt.Rows.Count > 0)
                {
                    // Field<long> throws if a row's ID is DBNull. That exception is then caught by
                    // the general handler below and wrapped with its message.
                    bpmDefinition = dt.AsEnumerable().Select(item => new BPMDefintion { 
                        ID = item.Field<long>("ID"),
                        BPMName = item.Field<string>("BPMName")
                    }).ToList();
                }
                return bpmDefinition;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetAllBPMDefinition");
                }
                else
                {
                    throw ex;
                }
            }
        }

        #endregion

        #region GetDocumentlist
        /// <summary>
        /// Returns one page of documents for a user and a set of product ids. The two base URLs
        /// built from the SiteURL setting are passed to the data layer so it can build the document
        /// links. This method has no try/catch, so data-layer exceptions reach the caller as they
        /// are.
        /// </summary>
        public Documentlist GetDocumentDetails(int userID,int  pageSize, int pageIndex, string productIds, ref long  RecordCount)
        {
            Documentlist objDocumentlist = new Documentlist();

            // The paths below are joined by plain concatenation, so SiteURL has to end with a
            // slash to give well-formed URLs. If the setting is missing, the result is a relative
            // path starting with "Documents/".
            string strSiteURL = System.Configuration.ConfigurationManager.AppSettings["SiteURL"];
            DataTable dttable;
            DLADOConnection objDLADOConnection = new DLADOConnection();

            string commonPath= strSiteURL+"Documents/CommonDocuments/";

            string projectPath= strSiteURL+"Documents/ProjectDocuments/";

            // Starting with an empty list means the result's Documents is never null, even when
            // the query returns no rows.
            List<DocumentsFOAccess> documents = new List<DocumentsFOAccess>();

            // RecordCount is passed as out, so the value the caller passed in is overwritten by
            // the data layer.
            dttable= objDLADOConnection.GetDocumentlist(userID, commonPath, projectPath, pageSize, pageIndex, productIds, out RecordCount);

            if (dttable.Rows.Count > 0)
            {
                // Each row becomes a DocumentsFOAccess. The modified date falls back to
                // CreationDate when the LastModifideDate column, spelled as in the query result,
                // is null.
                documents = dttable.AsEnumerable().Select(item => new DocumentsFOAccess
                {
                    DocumentID = item.Field<Guid?>("DocumentID"),
                    FileName = item.Field<string>("FileName"),
                    LastModifiedDateDate = item.Field<DateTime?>("LastModifideDate") == null ? item.Field<DateTime?>("CreationDate") : item.Field<DateTime?>("LastModifideDate"),
                    EntityName = item.Field<string>("EntityName"),
                    ProductName = item.Field<string>("ProductName"),
                    Sourceurl = item.Field<string>("Sourceurl")

                }).ToList();
            }
            
            objDocumentlist.Documents = documents;
            // The reported total is never less than the rows on this page. For example, if the
            // data layer sets 0 but returns 10 rows, the caller gets 10.
            RecordCount = Math.Max(RecordCount, dttable.Rows.Count);
            return objDocumentlist;
        }

        #endregion

        #region UpdateInspectionStartDate
        /// <summary>
        /// Passes the schedule id to the data layer's start-date update and returns its boolean
        /// result. There is no exception handling, so failures reach the caller unchanged.
        /// </summary>
        public bool updateStartDate(int schduleId)
        {
            DLADOConnection objDLADOConnection = new DLADOConnection();
            return objDLADOConnection.UpdatestartDate(schduleId);
        }
        #endregion

        #region ClienGenerator : Inspection considering B1
        /// <summary>
        /// Description: This method is used to get InspectionActivityDetails.
        /// </summary>
        public DataTable GetInspectionActivityDetails(int clientId, int languageId, int verticalId, int userId, long projectID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // Along with the resolved business vertical id, the data layer gets the fixed string
            // "FO" and an image base URL built from the SiteURL setting.
            try
            {
                BLBusinessVerticals blBus = new BLBusinessVerticals();
                long businessVerticalId = blBus.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection objDlado = new DLADOConnection();


                string strSiteURL = System.Configuration.ConfigurationManager.AppSettings["SiteURL"];
                // Like the document paths, this URL is plain concatenation, so it depends on
                // SiteURL ending with a slash.
                string strCommonPath = strSiteURL + "Images/Layout/";
                // recordCount is the last argument, after the fixed string and the image path, and
                // is filled in by the data layer for the paged result.
                return objDlado.GetInspectionActivityDetails(clientId, businessVerticalId, userId, projectID, filterCondition, pageSize, pageIndex, "FO", strCommonPath, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetInspectionActivityDetails");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion
    }
}
