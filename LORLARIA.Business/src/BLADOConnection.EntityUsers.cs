/*
 * Business-layer operations for supervisor mappings, entity users, email schedules, inspection
 * execution details, product objects, branch locations, job history and user equipment lists. Most
 * methods create a new DLADOConnection for the call, pass their arguments through, and either
 * return the DataTable it gives back or map its rows into entity objects. The paging methods pass
 * recordCount by ref, so the data layer sets the total count the caller sees. ApprovalActivity
 * queries through an Entity Framework context instead of DLADOConnection. Where a method has a try
 * block, a WebFaultException<ExceptionContainer> is rethrown as is, and other exceptions are
 * wrapped with ExceptionContainer.PIException or rethrown.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;
using TaskManager;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using LORLARIA.Entity.Task;
using static LORLARIA.Data.BaseData.Constants;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        /// <summary>
        /// Retrives the Immediate Supervisor detail with paging
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="userId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="EntityId"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<ImmediateSupervisors> GetSupervisorMappingPaging(int clientId, int languageId, int verticalId, int userId, string filterCondition, int pageSize, int pageIndex, int EntityId, ref long recordCount)
        {
            List<ImmediateSupervisors> lstImmediateSupervisor = new List<ImmediateSupervisors>();
            try
            {
                // A fresh data-layer object is created for each call, so no connection state is
                // kept on this class between calls.
                DLADOConnection PIADOConnection = new DLADOConnection();
                DataTable dtDepartment = new DataTable();

                // Field<int> throws InvalidCastException if one of the int columns holds DBNull,
                // and that ends up wrapped by the general catch below. Field<string> returns null
                // for DBNull, so the name and auditor text may be null.
                return PIADOConnection.GetSupervisorMappingPaging(clientId, languageId, verticalId, userId, filterCondition, pageSize, pageIndex, EntityId, ref recordCount).AsEnumerable().Select(item => new ImmediateSupervisors
                {
                    ImmediateSupervisorID = item.Field<int>("ImmediateSupervisorID"),
                    ID_PI_Entity = item.Field<int>("ID_PI_Entity"),
                    ImmediateSupervisorName = item.Field<string>("ImmediateSupervisorName"),
                    EntityName = item.Field<string>("EntityName"),
                    NoofAuditors = item.Field<int>("NoofAuditors"),
                    Auditors = item.Field<string>("Auditors")
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                // This catch comes before the general one so that an already-formed web fault
                // passes through unchanged instead of being wrapped a second time.
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                // Any other failure, including a column mapping error in the projection above, is
                // wrapped and tagged with this method's name.
                throw ExceptionContainer.PIException(ex, "GetSupervisorMappingPaging");
            }
        }

        /// <summary>
        /// Save the Supervisor Mapping
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public int SaveSupervisorMapping(ImmediateSupervisors objData)
        {
            
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                // The existing rows for this supervisor and entity pair are deleted first, so the
                // saved mapping replaces the old set of users rather than adding to it. With an
                // empty Users list the mapping is simply cleared and 0 is returned.
                objDLADOConnection.DeleteSupervisorRecord(objData.ImmediateSupervisorID, objData.ID_PI_Entity);

                // Only the result of the last save is kept. For example, if three users return 5,
                // 6 and 7, the method returns 7.
                long _executeResult = 0;
                // If Users is null, the foreach throws after the delete above has already run, and
                // the exception is wrapped by the general catch.
                foreach (var Empdata in objData.Users)
                {
                    _executeResult = objDLADOConnection.SaveSupervisorMapping(objData, Empdata);
                }
                // Convert.ToInt32 throws OverflowException when the long falls outside the int
                // range, and that is wrapped like any other error.
                return Convert.ToInt32(_executeResult);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveSupervisorMapping");
            }
        }

        /// <summary>
        /// Get the Users
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="LanguageID"></param>
        /// <param name="VerticalId"></param>
        /// <param name="LoginUserId"></param>
        /// <param name="ID_PI_Entity"></param>
        /// <returns></returns>
        public object GetMultipleEntityUsers(object ClientID, object LanguageID, object VerticalId, object LoginUserId, int ID_PI_Entity, int ImmediateSupervisorID)
        {
            try
            {
               
                BPMEntityUsers objUsers = new BPMEntityUsers();
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dt = new DataTable();

                // The DataTable is assigned straight from the data layer, so the table created on
                // the line above is not the one that gets read.
                dt = objDLADOConnection.GetMultipleEntityUsers(ClientID, LanguageID, VerticalId, LoginUserId, ID_PI_Entity, ImmediateSupervisorID);

                // Each row contributes its employee id column to an int array. An empty table
                // yields an empty array rather than null. The result is returned as object, so
                // callers must cast it to BPMEntityUsers.
                objUsers.EntityUsers = dt.AsEnumerable().Select(r => r.Field<int>("EmployeeId_CH_tblEmployeeBasics")).ToArray();
                return objUsers;
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMultipleEntityUsers");
            }
        }
        /// <summary>
        /// Returns true when at least one activity execution row belongs to this project and user
        /// with ActivityType "I" or "A", and the joined project row has ApproverStatus "PL".
        /// Otherwise it returns false.
        /// </summary>
        public  bool ApprovalActivity(int? UserId, int? ProjectId)
        {
            try
            {
                bool result = false;
                // The using block disposes the context once the count has been taken, which
                // happens before the result is returned.
                using (pidevEntities entity = new pidevEntities())
                {
                    // The join, filter and Count compose into one query that runs in the database,
                    // so only the count comes back. The Select before Count does not change the
                    // number counted.
                    var activities = entity.PI_BPMActivitiesExecution
                   .Join(entity.CH_tblProjectBasics, a => a.ProjectId_CH_tblProjectBasics, b => b.ProjectId, (a, b) => new { a, b }).Where(h => h.a.ProjectId_CH_tblProjectBasics == ProjectId && h.a.EmployeeId_CH_tblEmployeeBasics == UserId && (h.a.ActivityType == "I" || h.a.ActivityType == "A") && h.b.ApproverStatus == "PL").Select(h => h.a).Count();

                    if (activities > 0)
                    { result= true;
                        }               
                }
                return result;                
            }              
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUsersEntity");
            }
        }

        /// <summary>
        /// Gets the Users of the product
        /// </summary>
        /// <param name="ID_PI_Entity"></param>
        /// <returns></returns>
        public List<EntityProductUsers> GetUsersEntity(int ID_PI_Entity)
        {
            List<EntityProductUsers> lstSupervisorUsers = new List<EntityProductUsers>();
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                DataTable dtDepartment = new DataTable();

                // Each row becomes an EmployeeId and EmployeeName pair. An empty table gives an
                // empty list.
                return PIADOConnection.GetUsersEntity(ID_PI_Entity).AsEnumerable().Select(item => new EntityProductUsers
                {
                    EmployeeId = item.Field<int>("EmployeeId"),
                    EmployeeName = item.Field<string>("EmployeeName")
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUsersEntity");
            }
        }

        /// <summary>
        /// Saves the email schedule
        /// </summary>
        /// <param name="bulkSchedule"></param>
        /// <returns></returns>
        public long SaveEmailSchedule(Entity.BulkSchedule bulkSchedule)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // The long that the data layer returns for the saved schedule is passed back
                // unchanged.
                return PIADOConnection.SaveEmailSchedule(bulkSchedule);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveEmailSchedule");
            }
        }

        /// <summary>
        /// Save Execution Details Pagination
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectId"></param>
        /// <param name="projectServiceId"></param>
        /// <param name="executionId"></param>
        /// <param name="exeDetailsId"></param>
        /// <param name="checklistId"></param>
        /// <param name="responseId"></param>
        /// <param name="freeText"></param>
        /// <param name="observations"></param>
        public long SaveExecutionDetails(int userId, int projectId, int projectServiceId, long executionId, long exeDetailsId, int checklistId, long responseId, string freeText, string observations, string bookMarkName)
        {
            try
            {

                DLADOConnection PIADOConnection = new DLADOConnection();
                // All arguments go to the data layer unchanged, including the free text, the
                // observations and the bookmark name. Its long result is the return value.
                return PIADOConnection.SaveExecutionDetails(userId, projectId, projectServiceId, executionId, exeDetailsId, checklistId, responseId, freeText, observations, bookMarkName);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveExecutionDetails");
            }
        }

        /// <summary>
        /// Deletes the signature image of an execution
        /// </summary>
        /// <param name="executionID"></param>
        /// <param name="ImageType"></param>
        public bool DeleteSignatureImage(long executionID, string ImageType)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // ImageType is passed through as given, and the data layer's bool result is
                // returned directly.
                return PIADOConnection.DeleteSignatureImage(executionID, ImageType);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteSignatureImages");
            }
        }

        /// <summary>
        /// Gets all the product Objects
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataTable GetAllProductObjectsMapping(int clientID, int userId)
        {
            // There is no try block here, so data-layer exceptions reach the caller unwrapped.
            DLADOConnection objDLADOConnection = new DLADOConnection();
            return objDLADOConnection.GetAllProductObjectsMapping(clientID, userId);
        }


        #region GetProductObjects
        /// <summary>
        /// Reads only the NaturezaId of the first row as a string. With no rows the result is an
        /// empty string. A DBNull cell also gives an empty string, because DBNull.ToString returns
        /// "". Exceptions are not caught here.
        /// </summary>
        public string GetProductObjects(int ProductId)
        {
            DLADOConnection objData = new DLADOConnection();
            DataTable dtProductObjects = new DataTable();
            dtProductObjects = objData.GetProductObjects(ProductId);
            string productObjects = "";
            if (dtProductObjects.Rows.Count > 0)
            {
                productObjects = dtProductObjects.Rows[0]["NaturezaId"].ToString();
            }
            return productObjects;
        }
        #endregion
        public bool UpdateHoldCloneInspection(int userId, string agendamentorIds, int onHold)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // The id list string and the onHold flag are forwarded as they are. Any
                // non-web-fault exception is rethrown without wrapping.
                return PIADOConnection.UpdateHoldCloneInspection(userId, agendamentorIds, onHold);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the Email Schedule List data
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="userID"></param>
        /// <param name="filters"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public DataTable GetEmailScheduleList(int clientId, int languageId, int verticalId, int userID, BaseFilters filters, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                // The client and vertical are resolved to a business vertical id, and that id is
                // passed to the data layer together with the raw ids.
                BLBusinessVerticals objBusinessVertical = new BLBusinessVerticals();
                long businessVertical = objBusinessVertical.GetBusinessVerticalId(clientId, verticalId);
                string whereConditions = string.Empty;
                // The common filter goes to the data layer separately and is not merged into
                // whereConditions.
                string commonFilterCondition = filters.commonFilter;
                DLADOConnection PIADOConnection = new DLADOConnection();

                // With both dates a BETWEEN range is built, and with only one date an open-ended
                // comparison is built. Each date is first parsed with the current culture and
                // rewritten as yyyy/MM/dd, which matches CONVERT style 111. Because both sides are
                // fixed-width year-month-day text, comparing them as strings orders them like
                // dates. The reformatted values are also written back into the caller's filters
                // object.
                if (!string.IsNullOrEmpty(filters.StartDate) && !string.IsNullOrEmpty(filters.EndDate))
                {
                    // An unparseable date makes Convert.ToDateTime throw FormatException, which
                    // the general catch turns into a PIException built from its message.
                    filters.StartDate = string.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(filters.StartDate));
                    filters.EndDate = string.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(filters.EndDate));
                    whereConditions = whereConditions + " AND CONVERT(varchar(50),T.CreatedDate,111) between '" + filters.StartDate + "' and '" + filters.EndDate + "'";
                }

                else if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    filters.StartDate = string.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(filters.StartDate));
                    whereConditions = whereConditions + " AND CONVERT(varchar(50),T.CreatedDate,111) >= '" + filters.StartDate + "'";
                }
                else if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    filters.EndDate = string.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(filters.EndDate));
                    whereConditions = whereConditions + " AND CONVERT(varchar(50),T.CreatedDate,111) <= '" + filters.EndDate + "'";
                }

                // Product ids are reduced to list-safe characters before being put into the IN
                // clause. For example, "3, 7;x" becomes "3, 7".
                if (!string.IsNullOrEmpty(filters.productID))
                {
                    whereConditions = whereConditions + " AND T.PIServiceTypeId_PI_tblMasterServiceType IN (" + KeepIdListCharacters(filters.productID) + ")";
                }

                // The checklist ids are cleaned the same way and filter on a different service
                // type column.
                if (!string.IsNullOrEmpty(filters.checklistID))
                {
                    whereConditions = whereConditions + " AND T.ServiceTypeId_CH_TblMastServiceType IN (" + KeepIdListCharacters(filters.checklistID) + ")";
                }
                

                // Every fragment starts with " AND", so whereConditions is either empty or a chain
                // of AND clauses.
                return PIADOConnection.GetEmailScheduleList(clientId, languageId, verticalId, userID, whereConditions, commonFilterCondition, pageSize, pageIndex, businessVertical, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                // Exceptions with a message are wrapped from the message text alone, and
                // exceptions with an empty message are rethrown as they are.
                if (!string.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetMyInspectionDetails");
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Keeps only digits, commas, quotes and spaces of an id list used in an IN clause
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private static string KeepIdListCharacters(string idList)
        {
            // Removes every character that is not a digit, comma, single quote or whitespace. Note
            // that \s also keeps tabs and line breaks.
            return Regex.Replace(idList, "[^0-9,'\\s]", string.Empty);
        }


        public List<OrgHierarchy> GetBranchLocation(int clientId, int languageId, int verticalId, int UserID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                List<OrgHierarchy> lstOrgHierarchy = new List<OrgHierarchy>();
                BLBusinessVerticals objBusinessVertical = new BLBusinessVerticals();
                long businessVerticalId = objBusinessVertical.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection dlConnection = new DLADOConnection();
                DataTable dt = new DataTable();
                // The paging call fills recordCount through the ref parameter, and the returned
                // rows are for the requested page.
                dt = dlConnection.GetAllOrgHierarchyPaging(clientId, languageId, verticalId, businessVerticalId, UserID, filterCondition, pageSize, pageIndex, ref recordCount);

                // Only the location column is mapped, and every other column of the table is
                // ignored. With no rows the list created above is returned empty, not null.
                if (dt.Rows.Count > 0)
                {
                    lstOrgHierarchy = dt.AsEnumerable().Select(item => new OrgHierarchy
                    {
                        Localidade = item.Field<string>("SOH_Localidade")
                    }).ToList();
                }
                return lstOrgHierarchy;
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                // Non-web-fault exceptions are rethrown here without being wrapped in a
                // PIException.
                throw ex;
            }
        }

        /// <summary>
        /// Gets the History of the Job
        /// </summary>
        /// <param name="jobCompletedId"></param>
        /// <param name="scheduleId"></param>
        /// <param name="objectId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public DataTable GetJobHistorySubPage(long jobCompletedId, long scheduleId, long objectId, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // The paging arguments and recordCount go straight through. The data layer decides
                // the rows and the total for the requested page.
                return PIADOConnection.GetJobHistorySubPage(jobCompletedId, scheduleId, objectId, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the Complete Screen Information
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="ClientId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="LanguageId"></param>
        /// <param name="ScheduleId"></param>
        /// <param name="ActivityId"></param>
        /// <returns></returns>
        public DataTable GetCompleteScreenParameters(int UserId, int ClientId, int VerticalId, int LanguageId, long ScheduleId, long ActivityId)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // The data layer's DataTable is returned as is, without any mapping of columns.
                return PIADOConnection.GetCompleteScreenParameters(UserId, ClientId, VerticalId, LanguageId, ScheduleId, ActivityId);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public long InsertEntityProduct(int UserId, int? ProductId, long EntityId)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // A null ProductId is forwarded as null, and the long returned by the data layer
                // is passed back.
                return PIADOConnection.InsertEntityProduct(UserId, ProductId, EntityId);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Entity Objects 
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="userId"></param>
        /// <param name="entityId"></param>
        /// <param name="objectTypeId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public DataTable GetEntityObjectsList(int clientId, int languageId, int verticalId, int userId, long? entityId, long? objectTypeId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // Nullable entity and object type ids are forwarded unchanged. The filter text
                // goes through without the cleaning that GetEmailScheduleList applies.
                return PIADOConnection.GetEntityObjectsList(clientId, languageId, verticalId, userId, entityId, objectTypeId, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public List<EntityProductUsers> GetEntityUserDetails(int EntityId, string FilterCondition)
        {
            try
            {
                List<EntityProductUsers> entityUserDetails = new List<EntityProductUsers>();
                // All of the entity's users are fetched first, and FilterCondition is never sent
                // to the data layer.
                entityUserDetails = DatatableToList.DataTableToList<EntityProductUsers>(new DLADOConnection().GetEntityUserDetails(EntityId));
                if (!string.IsNullOrEmpty(FilterCondition))
                {
                    // Filtering happens in memory as a case-insensitive substring match on the
                    // name. For example, "ann" matches "Joanna". An empty or null filter keeps
                    // every row.
                    entityUserDetails = entityUserDetails.Where(a => a.EmployeeName.ToLower().Contains(FilterCondition.ToLower())).ToList();
                }
                return entityUserDetails;
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool UpdateEntityUserDetails(long EntityId, long? EmployeeId, int UserId)
        {
            try
            {
                DLADOConnection PIADOConnection = new DLADOConnection();
                // An EmployeeId of 0 is turned into null before the call, while null and other
                // values pass as they are. For example, 0 becomes null and 15 stays 15.
                return PIADOConnection.UpdateEntityUserDetails(EntityId, EmployeeId != 0 ? EmployeeId : null, UserId);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetUserEquipmentsList(int clientId, int languageId, int verticalId, int userId, string commonFilter, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                // The business vertical id takes the place of clientId and verticalId in the data
                // call that follows.
                BLBusinessVerticals objBusinessVertical = new BLBusinessVerticals();
                long businessVertical = objBusinessVertical.GetBusinessVerticalId(clientId, verticalId);
                DLADOConnection PIADOConnection = new DLADOConnection();

                return PIADOConnection.GetUserEquipmentsList(businessVertical, languageId, userId, commonFilter, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> webFaultEx)
            {
                throw webFaultEx;
            }
            catch (Exception ex)
            {
                // When the message equals the configuration-issue constant, a translated message
                // is thrown instead, with the English text passed as the default. Other non-empty
                // messages are wrapped as they are, and exceptions with an empty message are
                // rethrown unchanged.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetUserEquipmentsList");
                else if (!string.IsNullOrEmpty(ex.Message))
                    throw ExceptionContainer.PIException(ex.Message, "GetUserEquipmentsList");
                else
                    throw ex;
            }
        }
    }
}
