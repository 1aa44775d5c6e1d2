/*
 * Provides ERP job code operations as a thin layer over DLADOConnection. Most methods create a new
 * data object, make one call, and either return its result as is or turn DataTable rows into
 * entity lists. The two listing methods run the same paged job code query and map the rows into
 * different types. Null columns become default values. ValidateJobCodes turns a nonzero count into
 * a translated fault. Most methods share one error pattern: WebFaultException<ExceptionContainer>
 * passes through, and other exceptions are wrapped with the method name. No state is kept between
 * calls.
 */
using CH.Business;
using LORLARIA.Entity;
using OfficeOpenXml;

using OfficeOpenXml.Style;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Net.Http;
using System.ServiceModel.Web;


using System.Linq.Expressions;


using LORLARIA.Data;



namespace LORLARIA.Business
{
    /// <summary>
    /// Lists, validates and saves ERP job codes and their users, wrapping unexpected exceptions in
    /// the service fault type.
    /// </summary>
    public class BLProjectDownloads : BaseBusiness
    {
        /// <summary>
        /// recordCount is passed by ref, so the total set by the data layer reaches the caller.
        /// Null dates become DateTime.MinValue and other null columns become 0 or "".
        /// </summary>
        public List<BLEntityERPCode> GetAllJobCodes(long Id, string type, int clientId, int languageId, int verticalId, int userId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {

            try
            {
                // The data call receives verticalId before languageId, which reverses this
                // method's own parameter order. recordCount is filled in by this call.
                DataTable dt = new DLADOConnection().GetallJobCodes(Id, type, clientId, verticalId, languageId, userId, filterCondition, pageSize, pageIndex, ref recordCount);

                List<BLEntityERPCode> jobCodes = new List<BLEntityERPCode>();
                // With no rows, the empty list created above is returned rather than null, so
                // callers can iterate without a null check.
                if (dt.Rows.Count > 0)
                {
                    // ID has no DBNull guard. A null ID makes Convert.ToInt64 throw, and that
                    // exception is then wrapped as a fault by the general catch.
                    jobCodes = dt.AsEnumerable().Select(row => new BLEntityERPCode
                    {
                        dbID = Convert.ToInt64(row["ID"]),
                        dbCreationDate = row["CreationDate"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(row["CreationDate"]),
                        dbCreatedUserId = row["CreatedUserId"] != DBNull.Value ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                        dbClientId_CH_tblClientBasic = row["ClientId_CH_tblClientBasic"] != DBNull.Value ? Convert.ToInt32(row["ClientId_CH_tblClientBasic"]) : 0,
                        dbModifiedDate = row["ModifiedDate"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(row["ModifiedDate"]),
                        dbModifiedUserId = row["ModifiedUserId"] != DBNull.Value ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                        dbEntityId_PI_Entity = row["EntityId_PI_Entity"] != DBNull.Value ? Convert.ToInt32(row["EntityId_PI_Entity"]) : 0,
                        dbERPCode = row["ERPCode"] != DBNull.Value ? Convert.ToString(row["ERPCode"]) : "",
                        dbUsercount = row["Usercount"] != DBNull.Value ? Convert.ToInt32(row["Usercount"]) : 0

                    }).ToList();


                }

                return jobCodes;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already in service form, such as those raised by PIException further
                // down, are rethrown as they are so they are not wrapped a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception becomes a service fault tagged with "GetAllJobCodes", so
                // callers see one fault type whatever failed underneath.
                throw ExceptionContainer.PIException(ex, "GetAllJobCodes");
            }
        }
        /// <summary>
        /// Returns 0 when the code is unused. Otherwise it throws a translated "already exists"
        /// fault, which the WebFaultException catch rethrows unchanged.
        /// </summary>
        public long ValidateJobCodes(long Id, string jobCode, string type, int clientId, int verticalId, int languageId)
        {

            try
            {

                // languageId and verticalId are not sent to the data layer; they are used only to
                // translate the error text. For example, a count of 0 returns 0, while a count of
                // 2 throws the "exists" fault.
                long count = new DLADOConnection().ValidateJobCodes(Id, jobCode, type, clientId);

                if (count == 0)
                {
                    return count;
                }
                else
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_JobCodeExists", "job Code is Already Exists"), "ValidateJobCodes");
                }

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ValidateJobCodes");
            }
        }
        public long ValidateAddJobCodes(BLEntityERPCode objData, int clientId)
        {

            try
            {
                // Unlike ValidateJobCodes, this returns the count from the data layer unchanged
                // and raises no fault for a nonzero value. Deciding what the number means is left
                // to the caller.
                return new DLADOConnection().ValidateAddJobCodes(objData, clientId);       

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ValidateAddJobCodes");
            }
        }
        public DataTable GetallJobCodesUsers(string JobCode, string type)
        {

            try
            {
                // The DataTable is returned without mapping, so callers must read its columns by
                // name themselves.
                return new DLADOConnection().GetallJobCodesUsers(JobCode, type);
              

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetallJobCodesUsers");
            }
        }

        public DataTable GetUsersByErpUserId(List<JobCodeUsersResponse> objData)
        {

            try
            {
                // The whole list is handed to the data layer in one call, and that call's table is
                // returned unchanged.
                return new DLADOConnection().GetUsersByErpUserId(objData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUsersByErpUserId");
            }
        }

        public long SaveUsers(UserDetails objData)
        {

            try
            {
                // The long returned by the data layer is passed straight back to the caller.
                return new DLADOConnection().SaveUsers(objData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUsers");
            }
        }
        /// <summary>
        /// Reads the same job code query as GetAllJobCodes but maps it to OrgHierarchy. The null
        /// check uses "ClientID_CH_tblClientBasic" while the read uses
        /// "ClientId_CH_tblClientBasic"; DataRow column lookup ignores case, so both name the same
        /// column.
        /// </summary>
        public List<OrgHierarchy> GetAllJobCode(long Id, string type, int clientId, int languageId, int verticalId, int userId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {

            try
            {
                // This uses the same data call and argument order as GetAllJobCodes, so both
                // listing methods read the same rows and fill recordCount the same way.
                DataTable dt = new DLADOConnection().GetallJobCodes(Id, type, clientId, verticalId, languageId, userId, filterCondition, pageSize, pageIndex, ref recordCount);

                List<OrgHierarchy> jobCodes = new List<OrgHierarchy>();
                if (dt.Rows.Count > 0)
                {
                    // This mapping reads "PI_EntityERPCode" instead of "ERPCode" and has no entity
                    // id field. The query must therefore return that column, or the row lookup
                    // throws and the error is wrapped as a fault.
                    jobCodes = dt.AsEnumerable().Select(row => new OrgHierarchy
                    {
                        ID = Convert.ToInt64(row["ID"]),
                        CreationDate = row["CreationDate"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(row["CreationDate"]),
                        CreatedUserId = row["CreatedUserId"] != DBNull.Value ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                        ClientID_CH_tblClientBasic = row["ClientID_CH_tblClientBasic"] != DBNull.Value ? Convert.ToInt32(row["ClientId_CH_tblClientBasic"]) : 0,
                        ModifiedDate = row["ModifiedDate"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(row["ModifiedDate"]),
                        ModifiedUserId = row["ModifiedUserId"] != DBNull.Value ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                        PI_EntityERPCode = row["PI_EntityERPCode"] != DBNull.Value ? Convert.ToString(row["PI_EntityERPCode"]) : "",
                        userCount = row["Usercount"] != DBNull.Value ? Convert.ToInt32(row["Usercount"]) : 0
                    }).ToList();
                }

                return jobCodes;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllJobCode");
            }
        }


        public BASWebService GetWebService(string serviceURL)
        {
            // A new BASWebService is built from the URL on every call. Nothing is cached, and no
            // try/catch wraps the construction.
            BASWebService basWebservice = new BASWebService(serviceURL);
            return basWebservice;
        }

        
        public long UpdateEntity(Entity.Entity loData, int clientId, int verticalId)
        {

            // No try/catch surrounds this call, so exceptions from UpdateEntity reach the caller
            // unwrapped rather than as an ExceptionContainer fault.
            return new DLADOConnection().UpdateEntity(loData, clientId, verticalId);
        }

    }
}
