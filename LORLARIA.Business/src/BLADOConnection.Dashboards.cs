/*
 * Business-layer entry points for dashboards, lookups, sync lists, task attributes and attribute
 * validation, each of which creates its own DLADOConnection and either passes arguments straight
 * through or shapes the result. The two dashboard methods turn BaseFilters and id arguments into a
 * string of " AND ..." SQL conditions and hand it to the data layer together with a business
 * vertical id resolved through BLBusinessVerticals. Row-to-entity mapping is done here with LINQ
 * over DataTable rows, with null columns replaced by defaults where the code asks for it. Most
 * methods catch exceptions and rethrow them as ExceptionContainer.PIException tagged with a method
 * name, while WebFaultException<ExceptionContainer> is passed through untouched. Two private
 * static helpers prepare user text and id lists before they are concatenated into the SQL
 * fragments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.Data.Entity;
using System.Security.Cryptography;
using PI.Security;
using PI.Utilities;
using System.Net.Http;
using CH.Data;
using CH.Business;
using NReco.PdfGenerator;
using System.Web;
using Newtonsoft.Json;
using PI.Escalation.Data;
using static LORLARIA.Data.BaseData.Constants;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        /// <summary>
        /// Builds the filter fragment for the main dashboard and returns one page of rows from the
        /// data layer; recordCount is filled by the data layer through the ref parameter. Each
        /// condition starts with " AND ", so the fragment is either empty or a run of clauses the
        /// data layer can append after its own WHERE.
        /// </summary>
        public DataTable GetDashboardDetails(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, bool myInspections, BaseFilters filters, int pageSize, int pageIndex, long attributesFamilyId, ref long recordCount)
        {
            try
            {

                // Resolved before any filter work and inside the try, so a failure here goes
                // through the same exception mapping as the query itself.
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                // additionalJoin and exAtrFilter are never filled in this method and always reach
                // the data layer as empty strings, while commonFilter is taken from the filters
                // object as it is, null included.
                string filterCondition = string.Empty;
                string commonFilter = filters.commonFilter;
                string additionalJoin = string.Empty;
                string exAtrFilter = string.Empty;

                DLADOConnection objDLADOConnection = new DLADOConnection();
                #region filter Seetingsbuild
                if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    // The date is parsed with Convert.ToDateTime under the current culture and
                    // written back as dd/MM/yyyy, which is the layout SQL Server style 103 expects
                    // in the CONVERT below. The filters object is changed in place, so the caller
                    // sees the reformatted value, and text that cannot be parsed raises a
                    // FormatException that the general catch wraps.
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    // The compared date is the first non-null of InspectionDate, StartDate,
                    // ScheduleDate and CreationDate, and both sides are cut to DATE, so the start
                    // day is included whatever its time of day.
                    filterCondition = filterCondition + " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, '" + filters.StartDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    // Same fallback chain as the start date; the comparison on whole dates makes
                    // the end day inclusive.
                    filterCondition = filterCondition + " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, '" + filters.EndDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.objectIds))
                {
                    // Matches any row whose ParentsIDs text contains the given value; single
                    // quotes are doubled first so the value cannot close the quoted LIKE pattern.
                    filterCondition = filterCondition + " AND ES.ParentsIDs Like '%" + EscapeSqlLiteral(filters.objectIds) + "%'";
                }

                if (!string.IsNullOrEmpty(filters.productID))
                {
                    // The comma list is re-rendered from parsed numbers, so only digits, minus
                    // signs and commas reach the IN list; if nothing parses, the clause becomes IN
                    // (NULL), which matches no rows.
                    filterCondition = filterCondition + " AND PB.PIServiceTypeID IN (" + ToSqlIdList(filters.productID) + ")";
                }

                if (!string.IsNullOrEmpty(filters.checklistID))
                {
                    filterCondition = filterCondition + " AND PS.ServiceId IN (" + ToSqlIdList(filters.checklistID) + ")";
                }

                // Zero or a negative id means no entity filter; the id is a long, so concatenation
                // only ever adds digits.
                if (EntityID > 0)
                {
                    filterCondition = filterCondition + " AND PB.EntityId_PI_Entity = " + EntityID;
                }

                if (EstablishmentID > 0)
                {
                    // Same rule as the entity id: a positive establishment id narrows the result,
                    // anything else leaves it out.
                    filterCondition = filterCondition + " AND PO.EstablishmentId = " + EstablishmentID;
                }

                #endregion

                // Inspection status and the closed-inspection flag come straight from filters
                // without defaults, and the flag after them is fixed to false for this dashboard.
                return objDLADOConnection.GetDashboardDetails(clientId, languageId, verticalId, UserID, InspectorID, myInspections, filterCondition, commonFilter, additionalJoin, exAtrFilter, filters.inspectionStatus, filters.isShowClosedInspection, false, pageSize, pageIndex, businessVerticalId, attributesFamilyId, ref recordCount);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex1)
            {
                // Faults already shaped as WebFaultException<ExceptionContainer> are rethrown as
                // they are so they are not wrapped a second time by the general catch below.
                throw ex1;
            }
            catch (System.Exception ex)
            {
                // The enterprise-configuration message is swapped for its translated text, with
                // the English sentence as fallback; the fault is tagged "GetAllInspectionsList"
                // rather than this method's name.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                // Any other message is wrapped under this method's name; an exception with an
                // empty message is rethrown unchanged.
                if (!String.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetDashboardDetails");
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Gets the activity dashboard details.
        /// </summary>
        /// <returns>The activity dashboard details.</returns>
        /// <param name="clientId">Client identifier.</param>
        /// <param name="languageId">Language identifier.</param>
        /// <param name="verticalId">Vertical identifier.</param>
        /// <param name="UserID">User I.</param>
        /// <param name="InspectorID">Inspector I.</param>
        /// <param name="EntityID">Entity I.</param>
        /// <param name="EstablishmentID">Establishment I.</param>
        /// <param name="myInspections">If set to <c>true</c> my inspections.</param>
        /// <param name="filters">Filters.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="pageIndex">Page index.</param>
        /// <param name="recordCount">Record count.</param>
        public DataTable GetActivityDashboardDetails(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, bool myInspections, BaseFilters filters, int pageSize, int pageIndex, ref long recordCount)
        {
            // Same filter building as GetDashboardDetails, but for the activity dashboard and
            // without an attributes family id.
            try
            {
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                string filterCondition = string.Empty;
                // Unlike GetDashboardDetails, commonFilter and the inspection status start as
                // empty strings and are only replaced by non-empty filter values, so the data
                // layer never receives null for either.
                string commonFilter = string.Empty;
                string additionalJoin = string.Empty;
                string exAtrFilter = string.Empty;
                string strInspectionStatus = string.Empty;
                DLADOConnection objDLADOConnection = new DLADOConnection();
                #region filter Seetingsbuild

                // A null or empty commonFilter leaves the empty default in place.
                if (!string.IsNullOrEmpty(filters.commonFilter))
                {
                    commonFilter = filters.commonFilter;
                }

                // Null and empty status both become an empty string here.
                if (!string.IsNullOrEmpty(filters.inspectionStatus))
                {
                    strInspectionStatus = filters.inspectionStatus;
                }

                if (!String.IsNullOrEmpty(filters.StartDate))
                {
                    // Reformats in place to dd/MM/yyyy for style 103, exactly as in
                    // GetDashboardDetails; unparseable text ends in the general catch.
                    filters.StartDate = String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    // Inclusive lower bound on the first non-null of the four date columns.
                    filterCondition = filterCondition + " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, '" + filters.StartDate + "' , 103)";
                }

                if (!String.IsNullOrEmpty(filters.EndDate))
                {
                    filters.EndDate = String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    // Inclusive upper bound on the same date expression.
                    filterCondition = filterCondition + " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, '" + filters.EndDate + "' , 103)";
                }

                if (!String.IsNullOrEmpty(filters.objectIds))
                {
                    // Quote-doubled substring match on ParentsIDs.
                    filterCondition = filterCondition + " AND ES.ParentsIDs Like '%" + EscapeSqlLiteral(filters.objectIds) + "%'";
                }

                if (!String.IsNullOrEmpty(filters.productID))
                {
                    // Non-numeric parts are dropped; an all-invalid list yields IN (NULL) and so
                    // no rows.
                    filterCondition = filterCondition + " AND PB.PIServiceTypeID IN (" + ToSqlIdList(filters.productID) + ")";
                }

                if (!String.IsNullOrEmpty(filters.checklistID))
                {
                    // Same id-list handling as for products, applied to the checklist service id.
                    filterCondition = filterCondition + " AND PS.ServiceId IN (" + ToSqlIdList(filters.checklistID) + ")";
                }

                // Only positive ids add a condition.
                if (EntityID > 0)
                {
                    filterCondition = filterCondition + " AND PB.EntityId_PI_Entity = " + EntityID;
                }

                if (EstablishmentID > 0)
                {
                    filterCondition = filterCondition + " AND PO.EstablishmentId = " + EstablishmentID;
                }

                #endregion

                // The normalized status is passed instead of filters.inspectionStatus, and the
                // flag after the closed-inspection setting is again fixed to false.
                return objDLADOConnection.GetActivityDashboardDetails(clientId, languageId, verticalId, UserID,
                                                                      InspectorID, myInspections, filterCondition, commonFilter,
                                                                      additionalJoin, exAtrFilter,
                                                                      strInspectionStatus,
                                                                      filters.isShowClosedInspection, false,
                                                                      pageSize, pageIndex, businessVerticalId,
                                                                      ref recordCount);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex1)
            {
                // Passes an already-shaped fault through unchanged.
                throw ex1;
            }
            catch (System.Exception ex)
            {
                // Translated configuration message, tagged with "GetAllInspectionsList" as in the
                // dashboard method above.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                // Other messages are wrapped under "GetActivityDashboardDetails"; empty ones are
                // rethrown as they are.
                if (!String.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetActivityDashboardDetails");
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Returns the string produced by the data layer's GetMailData; every filter is nullable
        /// and passed on as is, so leaving one null is up to the data layer to interpret.
        /// </summary>
        public string MailData(int? clientId, int? verticalId, int? productId, int? userId, DateTime? startDate, DateTime? endDate
          , int? checklistId)
        {
            try
            {

                DLADOConnection objDLADOConnection = new DLADOConnection();
                // No filter building happens here, unlike the dashboard methods.
                return objDLADOConnection.GetMailData(clientId, verticalId, productId, userId, startDate, endDate, checklistId);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex1)
            {
                throw ex1;
            }
            catch (System.Exception ex)
            {
                // Null client or vertical ids become 0 through GetValueOrDefault, and language 0
                // is used for the translation because this method receives no language id.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                    throw ExceptionContainer.PIException(GetTranslationString(clientId.GetValueOrDefault(), verticalId.GetValueOrDefault(), 0, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                // Other messages are wrapped under "MailData"; an empty message rethrows the
                // original.
                if (!String.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "MailData");
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Gets the bulk schedule details.
        /// </summary>
        /// <returns>The bulk schedule details.</returns>
        /// <param name="jobScheduleId">Job schedule identifier.</param>
        public DataSet GetJobScheduleDetails(long jobScheduleId)
        {
            // Delegates to the data layer's GetBulkScheduleDetails with the job schedule id and
            // returns its DataSet unchanged.
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                return objDLADOConnection.GetBulkScheduleDetails(jobScheduleId);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex1)
            {
                throw ex1;
            }
            catch (System.Exception ex)
            {
                // The wrapped fault is tagged "GetJobSchedlueDetails", spelled as it stands.
                if (!String.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetJobSchedlueDetails");
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Gets the user checklist look up.
        /// </summary>
        /// <returns>The user checklist look up.</returns>
        /// <param name="clientID">Client I.</param>
        /// <param name="userId">User identifier.</param>
        public DataTable GetUserChecklistLookUp(int clientID, int userId)
        {
            // Direct pass-through; any exception is rethrown without translation or wrapping.
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                return objDLADOConnection.GetUserChecklistLookUp(clientID, userId);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the data layer's table for the client unchanged; exceptions are rethrown without
        /// wrapping.
        /// </summary>
        public DataTable GetUserEntityProductLookUp(int clientID)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                return objDLADOConnection.GetUserEntityProductLookUp(clientID);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps each row from the data layer to an FOSyncTable, replacing null ClientID and
        /// ReferenceId with 0 and null TableCode and RefreshValue with an empty string. An empty
        /// table gives an empty list, not null.
        /// </summary>
        public List<FOSyncTable> GetSyncListByTableCode(int clientID, int verticalId, int userId, string tableCode)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                return objDLADOConnection.GetSyncListByTableCode(clientID, verticalId, userId, tableCode)
                    .AsEnumerable().Select(x => new FOSyncTable
                    {
                        dbClientID = x.Field<int?>("ClientID") ?? 0,
                        dbTableName = x.Field<string>("TableCode") ?? "",
                        dbReferenceId = x.Field<Int64?>("ReferenceId") ?? 0,
                        dbRefreshValue = x.Field<string>("RefreshValue") ?? ""
                    }).ToList();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #region BulkInspection

        /// <summary>
        /// Counts the user's inspections, optionally narrowed to one entity; the only filter built
        /// here is the entity clause, and only for a positive id.
        /// </summary>
        public long GetMyInspectionDetailsCount(int clientId, int languageId, int verticalId, int userID, int entityID)
        {
            try
            {

                // The business vertical id is resolved first and passed to the count along with
                // the plain vertical id.
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection objDLADOConnection = new DLADOConnection();

                string filterCondition = string.Empty;
                if (entityID > 0)
                {
                    // The entity id is an int, so the clause only ever adds digits after the
                    // equals sign.
                    filterCondition = filterCondition + " AND PB.EntityId_PI_Entity = " + entityID;
                }

                return objDLADOConnection.GetMyInspectionDetailsCount(clientId, languageId, verticalId, userID, businessVerticalId, filterCondition);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex1)
            {
                throw ex1;
            }
            catch (System.Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetMyInspectionDetailsCount");
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Converts the log table to ExecutionDetailsLog objects and sorts them by CreationDate
        /// ascending; OrderBy is stable, so entries with equal dates keep the data layer's order.
        /// </summary>
        public List<ExecutionDetailsLog> GetChecklistExecutionDetailsLog(int projectId, long executionID, int checklistID)
        {
            try
            {
                DLADOConnection dbConnection = new DLADOConnection();
                return DatatableToList.DataTableToList<ExecutionDetailsLog>(dbConnection.GetChecklistExecutionDetailsLog(projectId, executionID, checklistID)).OrderBy(a => a.CreationDate).ToList();
            }
            catch (Exception ex)
            {
                // Every exception here, including an already-shaped fault, is wrapped again under
                // this method's name.
                throw ExceptionContainer.PIException(ex.Message, "GetChecklistExecutionDetailsLog");
            }
        }
        #endregion BulkInspection

        /// <summary>
        /// Passes the user, activity execution id and file name to the data layer and returns its
        /// boolean result; errors are wrapped under this method's name.
        /// </summary>
        public bool UploadBPMActivitySignatureImages(int userId,long activityExecutionID, string filename)
        {
            try
            {
                DLADOConnection dbConnection = new DLADOConnection();
                return dbConnection.UploadBPMActivitySignatureImages(userId,activityExecutionID, filename);
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex.Message, "UploadBPMActivitySignatureImages");
            }
        }

        /// <summary>
        /// Unlike the dashboard methods, filterCondition arrives already built from the caller and
        /// is passed through untouched.
        /// </summary>
        public System.Data.DataTable GetAllNotificationDefinitionPaging(int clientId, int languageId, int verticalId, int UserID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                // Resolved after the connection object is created, but any failure still goes
                // through the catches below.
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

                return objDLADOConnection.GetAllNotificationDefinitionPaging(clientId, languageId, verticalId, businessVerticalId, UserID, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Non-empty messages are wrapped under "GetAllNotificationDefinitionPaging"; empty
                // ones are rethrown as they are.
                if (!string.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetAllNotificationDefinitionPaging");
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Gets the TaskWorkFlow attributes.
        /// </summary>
        /// <returns>The TaskWorkFlow attributes.</returns>
        /// <param name="clientId">Client identifier.</param>
        /// <param name="languageId">Language identifier.</param>
        /// <param name="verticalId">Vertical identifier.</param>
        /// <param name="productId">Product identifier.</param>
        public LORLARIA.Entity.AttributeList GetTaskAttributeList(int clientId, int languageId, int verticalId, int taskTypeID, int productId, string attrFamily
                                                                    , bool isApplyTranslation = true)
        {
            // Loads the task workflow attributes for a task type, product and attribute family,
            // maps each row to an Entity.Attribute and, by default, fills DisplayText from the
            // translation layer.
            try
            {
                AttributeList attList = new AttributeList();
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtAttributes = objDLADOConnection.GetTaskWorkFlowAttributes(clientId, languageId, verticalId, taskTypeID, productId, attrFamily);

                List<Entity.Attribute> listofAttribute = new List<Entity.Attribute>();

                // Columns read with non-nullable types such as ID, ATT_MANDATORY and
                // ATT_PRESENT_BO must not be DBNull, or Field throws and the catch wraps the
                // error; the nullable ones pass null through.
                listofAttribute = (from item in dtAttributes.AsEnumerable()
                                   select new Entity.Attribute
                                   {
                                       // ColumnName joins the id and description, for example ID
                                       // 15 with ATT_DESC "Name" gives "15_Name";
                                       // ValidateBaseParameters finds attributes by comparing this
                                       // value with each CustomDictionary key.
                                       ID = item.Field<long>("ID"),
                                       ColumnName = item.Field<long>("ID").ToString() + "_" + item.Field<string>("ATT_DESC"),
                                       ColumnName_Text = item.Field<string>("ATT_DESC"),
                                       ColumnType = item.Field<string>("ATT_TYPE"),
                                       TranslationKey = item.Field<string>("TRANSLATIONS_KEY"),
                                       DataType = item.Field<string>("ATT_DATATYPE").Trim(),
                                       Mandatory = item.Field<bool>("ATT_MANDATORY"),
                                       ID_Parent = item.Field<long?>("ID_ATTRIBUTES"),
                                       Id_Internaltable = item.Field<System.Nullable<long>>("ID_INTERNALTABLE"),
                                       Column_Type = item.Field<string>("COLUMN_TYPE"),
                                       Static_LookUpCode = item.Field<System.Nullable<int>>("STATIC_LOOKUPCODE"),
                                       Order = item.Field<System.Nullable<int>>("ATT_ORDER"),
                                       MaxLength = item.Field<System.Nullable<int>>("MaxLength"),
                                       ATT_PRESENT_BO = item.Field<bool>("ATT_PRESENT_BO"),
                                       UniqueValue = item.Field<System.Nullable<bool>>("UNIQUEVALUE"),
                                       WebUrl = item.Field<System.Nullable<bool>>("WebUrl"),
                                       ReadOnly = item.Field<System.Nullable<bool>>("ReadOnly"),
                                       Class = item.Field<string>("Class")

                                   }).ToList();

                // The list is attached before translation, but both refer to the same objects, so
                // DisplayText set in the loop below is visible through attList.
                attList.lstAttribute = listofAttribute;
                // With translation turned off, DisplayText is not set here, so validation messages
                // built from it lack the attribute name unless it is filled elsewhere.
                if (isApplyTranslation == true)
                {
                    foreach (Entity.Attribute att in listofAttribute)
                    {
                        // The translation key is passed both as key and as fallback text, so a
                        // missing translation shows the raw key.
                        att.DisplayText = LORLARIA.TranslationLayer.Translation.GetString(clientId, verticalId, languageId, att.TranslationKey, att.TranslationKey);
                    }
                }
                return attList;
            }
            catch (System.Exception ex)
            {
                // Non-empty messages are wrapped under "GetTaskAttributeList"; an empty one
                // rethrows the original.
                if (!string.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetTaskAttributeList");
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Gets the entity task list BackOffice.
        /// </summary>
        /// <returns>The entity task list BackOffice.</returns>
        /// <param name="businessVerticalId">Business vertical identifier.</param>
        /// <param name="entityId">Entity identifier.</param>
        /// <param name="productId">Product identifier.</param>
        /// <param name="filterCondition">Filter condition.</param>
        /// <param name="pageIndex">Page index.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="sortorder">Sortorder.</param>
        /// <param name="recordCount">Record count.</param>
        /// <param name="userId">User identifier.</param>
        public System.Data.DataTable GetEntityTaskListPagingBO(int businessVerticalId, long entityId, long productId, string filterCondition, int pageIndex, int pageSize, string sortorder, ref long recordCount, int userId)
        {
            // Returns only the first table of the data layer's DataSet, or a new empty DataTable
            // when the set holds no tables, so callers never get null from this path.
            try
            {
                DLADOConnection dbConnection = new DLADOConnection();
                DataSet ds;
                DataTable dtResult = new DataTable();
                // The sort order argument is not passed on; the data layer receives user,
                // vertical, entity, product, filter and paging values and fills recordCount.
                ds = dbConnection.GetEntityTaskListBO(userId, businessVerticalId, entityId, productId, filterCondition, pageSize, pageIndex, ref recordCount);
                if (ds.Tables.Count > 0)
                {
                    dtResult = ds.Tables[0];
                    return dtResult;
                }
                else
                    return dtResult;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks each submitted value against its attribute definition and throws on the first
        /// duplicate or missing mandatory value. It returns true only when every check passes and
        /// never returns false; failure is always an exception.
        /// </summary>
        public bool ValidateBaseParameters(int clientId, int languageId, int verticalId, LORLARIA.Data.BaseData.AttributeFamily attFamily, List<CustomDictionary> lstBaseAttributeValues, LORLARIA.Entity.AttributeList lstAttbuit)
        {
            bool result;
            try
            {
                // The uniqueness check runs through a separate new BLADOConnection instance rather
                // than this one.
                BLADOConnection objDl = new BLADOConnection();

                foreach (CustomDictionary attValue in lstBaseAttributeValues)
                {
                    // Values are matched by ColumnName (the "id_description" form built in
                    // GetTaskAttributeList); a value whose key matches no attribute is skipped
                    // without error, and with duplicate names the first match is used.
                    LORLARIA.Entity.Attribute att = lstAttbuit.lstAttribute.Find(a => a.ColumnName == attValue.Key);
                    if (att != null)
                    {
                        if (att.UniqueValue != null)
                        {
                            // Uniqueness is only enforced when UniqueValue is explicitly true and
                            // the value is not marked AutoMerge; a null UniqueValue skips the
                            // check.
                            if (att.UniqueValue == true && !attValue.AutoMerge)
                            {
                                // Any positive count of existing rows with this column text and
                                // value counts as a duplicate; attValue.Value.ToString() requires
                                // a non-null value at this point.
                                if (objDl.CheckStaticAttributeUniqueValue(clientId, languageId, verticalId, attFamily, lstBaseAttributeValues, att.ColumnName_Text, attValue.Value.ToString()) > 0)
                                {
                                    // The message starts with the translated attribute name, so it
                                    // depends on DisplayText having been filled.
                                    throw ExceptionContainer.PIException(att.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_DuplicateEntry", " is duplicate. Please introduce new value."), "SaveAttributeValues");
                                }
                            }
                        }
                        // Mandatory checks depend on the data type code; a mandatory attribute
                        // with any code other than T, D, N or L passes without a check.
                        if (att.Mandatory)
                        {
                            // Text counts as missing when it is null or empty; Convert.ToString
                            // turns null into an empty string, so one test covers both cases.
                            if (att.DataType == "T" && string.IsNullOrEmpty(Convert.ToString(attValue.Value)))
                            {
                                throw ExceptionContainer.PIException(att.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "ValidateBaseEntity");
                            }
                            else if (att.DataType == "D" && attValue.Value == null)
                            {
                                throw ExceptionContainer.PIException(att.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "ValidateBaseEntity");
                            }
                            else if (att.DataType == "N")
                            {
                                // Zero counts as missing for numbers, so 0 or "0.00" fails a
                                // mandatory check. The empty-string test comes first, so
                                // Convert.ToDecimal only sees non-empty text, and text that is not
                                // numeric raises a FormatException that the general catch wraps.
                                if (string.IsNullOrEmpty(Convert.ToString(attValue.Value)) || attValue.Value == null || Convert.ToDecimal(attValue.Value) == 0)
                                {
                                    throw ExceptionContainer.PIException(att.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "ValidateBaseEntity");
                                }
                            }
                            else if (att.DataType == "L")
                            {
                                // Lookup values are treated as ids: null, empty or 0 fails, and
                                // non-integer text makes Convert.ToInt64 throw, which is then
                                // wrapped.
                                if (attValue.Value == null || string.IsNullOrEmpty(Convert.ToString(attValue.Value)) || Convert.ToInt64(attValue.Value) == 0)
                                {
                                    throw ExceptionContainer.PIException(att.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "ValidateBaseEntity");
                                }
                            }
                        }
                    }
                }
                // Reached only after every submitted value has passed its checks.
                result = true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // If PIException produces a WebFaultException<ExceptionContainer>, the validation
                // faults thrown above leave through here unchanged; any other exception goes to
                // the general catch.
                throw ex;
            }
            catch (System.Exception ex)
            {
                // The whole exception object, not only its message, is wrapped under
                // "ValidateBaseParameters".
                throw ExceptionContainer.PIException(ex, "ValidateBaseParameters");
            }
            return result;
        }

        /// <summary>
        /// Loads one project's details and maps each row to a CancelProjectDetails, attaching the
        /// cancellation group and cancellation lookup lists for that row's service type. An empty
        /// table gives an empty list.
        /// </summary>
        public List<CancelProjectDetails> GetCancelProjectDetailsbyId(int projectId, int clientId, int verticalId, int languageId, int userId)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                DataTable details = new DataTable();
                // The DataTable created just above is replaced by the data layer's result.
                details = objDLADOConnection.GetProjectDetailsbyId(projectId, clientId, verticalId, businessVerticalId);

                List<CancelProjectDetails> lstTask = new List<CancelProjectDetails>();

                if (details.Rows.Count > 0)
                {
                    // One BLLookup and one shared record counter serve every row; the counter is
                    // overwritten by each lookup call and its value is not used afterwards.
                    BLLookup objService = new BLLookup();
                    long recordcount = 0;

                    lstTask = (from item in details.AsEnumerable()
                               select new Entity.CancelProjectDetails
                               {
                                   // ProjectId, CreatorUserId and PIServiceTypeID are read as
                                   // non-nullable ints, so DBNull in these columns throws; the
                                   // optional text columns are turned from null into an empty
                                   // string.
                                   ProjectId = item.Field<int>("ProjectId"),
                                   ProjectName = item.Field<string>("SPB_ProjectCode"),
                                   EntityName = item.Field<string>("SEN_Name"),
                                   ProductName = item.Field<string>("SPB_Product") == null ? "" : item.Field<string>("SPB_Product"),
                                   ChecklistName = item.Field<string>("SCST_ServiceType") == null ? "" : item.Field<string>("SCST_ServiceType"),
                                   EstablishmentName = item.Field<string>("SOB_NameofEstablishment") == null ? "" : item.Field<string>("SOB_NameofEstablishment"),
                                   ActivityProgress = item.Field<string>("ActivityProgress") == null ? "" : item.Field<string>("ActivityProgress"),
                                   CreatorUserId = item.Field<int>("CreatorUserId"),
                                   PIServiceTypeID = item.Field<int>("PIServiceTypeID"),
                                   GroupCode = item.Field<string>("GroupCode") == null ? "" : item.Field<string>("GroupCode"),
                                   GroupDescription = item.Field<string>("GroupDescription") == null ? "" : item.Field<string>("GroupDescription"),
                                   CorrectiveActionsGroup = objService.GetAllLookUpItems(clientId, languageId, verticalId, userId, LORLARIA.Entity.Lookup.LookupTypes.CANCELLATIONGROUP, item.Field<int>("PIServiceTypeID"), 0, "", 0, 0, ref recordcount, "", ""),
                                   CorrectiveActions = objService.GetAllLookUpItems(clientId, languageId, verticalId, userId, LORLARIA.Entity.Lookup.LookupTypes.CANCELLATION, item.Field<int>("PIServiceTypeID"), 0, "", 0, 0, ref recordcount, "", ""),
                               }).ToList();

                }

                return lstTask;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex1)
            {
                // Already-shaped faults pass through, including any raised by the lookup calls.
                throw ex1;
            }
            catch (System.Exception ex)
            {
                // Non-empty messages are wrapped under this method's name; empty ones rethrow the
                // original.
                if (!String.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetCancelProjectDetailsbyId");
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Thin pass-through with no try block, so data-layer exceptions reach the caller
        /// unwrapped.
        /// </summary>
        public int getMaxLevelOrder(long LevelId, long ProjectId, int ScheduleId)
        {
            return new DLADOConnection().GetMaxLevelOrder(LevelId, ProjectId, ScheduleId);
        }

        /// <summary>
        /// Same direct delegation as getMaxLevelOrder; nothing is caught or translated.
        /// </summary>
        public DataTable GetLevelGuid(long LevelId, int ScheduleId, int RepeatLevelOrder)
        {
            return new DLADOConnection().GetLevelGuid(LevelId, ScheduleId, RepeatLevelOrder);
        }

        /// <summary>
        /// Gets the answer description.
        /// </summary>
        /// <returns>The answer description.</returns>
        /// <param name="AgendamentorId">Agendamentor identifier.</param>
        /// <param name="checklistId">Checklist identifier.</param>
        /// <param name="IsTemplate">If set to <c>true</c> is template.</param>
        /// <param name="IsProInspectorFormate">If set to <c>true</c> is pro inspector formate.</param>
        public DataSet GetAnswerDescription(int AgendamentorId, int checklistId, bool IsTemplate, bool IsProInspectorFormate)
        {
            // Calls the data layer's ExportAnswerDescritpion, named as it stands, and returns its
            // DataSet directly without exception handling.
            return new DLADOConnection().ExportAnswerDescritpion(AgendamentorId, checklistId, IsTemplate, IsProInspectorFormate);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as long after trimming and rewrites them
        /// from the parsed values, so "4, 9,x" becomes "4,9" and " 07" becomes "7".
        /// </summary>
        private static string ToSqlIdList(string ids)
        {
            List<string> values = new List<string>();
            // Split throws on a null argument; the dashboard callers only reach here after an
            // IsNullOrEmpty check.
            foreach (string part in ids.Split(','))
            {
                long value;
                if (long.TryParse(part.Trim(), out value))
                    values.Add(value.ToString());
            }
            // "NULL" stands in for an empty list so the caller's IN (...) clause stays valid SQL
            // and matches nothing.
            return values.Count > 0 ? string.Join(",", values) : "NULL";
        }
    }
}
