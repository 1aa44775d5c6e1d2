using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Stored procedure calls for schedule acceptance, invoice report, entity users and products,
    /// job history and the paged lookups of score severity and corrective actions. The stored
    /// procedures called here are named after their methods.
    /// </summary>
    public partial class DLADOConnection : BaseData
    {
        /// <summary>
        /// Adds the paging parameters and the @recordCount output to the command, runs it and
        /// returns the page; recordCount is read once the command has finished.
        /// </summary>
        private DataTable ExecutePaged(SqlCommand cmd, int pageSize, int pageIndex, ref long recordCount)
        {
            cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
            cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
            SqlParameter recordCountParameter = new SqlParameter();
            recordCountParameter.ParameterName = "@recordCount";
            recordCountParameter.Direction = ParameterDirection.Output;
            recordCountParameter.DbType = DbType.Int64;
            cmd.Parameters.Add(recordCountParameter);
            DataTable dtResult = Execute(cmd);
            recordCount = Convert.ToInt64(recordCountParameter.Value);
            return dtResult;
        }

        /// <summary>
        /// A lookup page as a table with the columns ID (of idType), Description and ParentId (int).
        /// </summary>
        private static DataTable LookupTable(Type idType, IEnumerable<object[]> rows)
        {
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("ID", idType);
            dtResult.Columns.Add("Description", typeof(string));
            dtResult.Columns.Add("ParentId", typeof(int));
            foreach (object[] row in rows)
                dtResult.Rows.Add(row[0], row[1], row[2] ?? DBNull.Value);
            return dtResult;
        }

        /// <summary>
        /// Writes the schedule acceptance state (status code and status id) of a project with the
        /// comments. Returns the project id once the procedure has run, 0 when the connection
        /// cannot be opened.
        /// </summary>
        public int SendForScheduleAcceptance(long businessVerticalId, int userId, int projectId, string statusCode, int statusId, string comments)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_SendForScheduleAcceptance", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@businessVerticalId", SqlDbType.BigInt).Value = businessVerticalId;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectId;
                    cmd.Parameters.Add("@statusCode", SqlDbType.NVarChar).Value = statusCode;
                    cmd.Parameters.Add("@statusId", SqlDbType.Int).Value = statusId;
                    cmd.Parameters.Add("@comments", SqlDbType.NVarChar, -1).Value = (object)comments ?? DBNull.Value;
                    cmd.ExecuteNonQuery();
                    return projectId;
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds the invoice report of an entity or object for a period. Item1 is the main HTML,
        /// Item2 the insurance sections, Item3 the summary.
        /// </summary>
        public Tuple<string, string, string> ViewInvoiceReport(int clientId, int userId, int productId, long invoiceEntityId, long invoiceObjectId, DateTime fromDate, DateTime toDate, string SiteUrl, string entityName)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand("udp_InvoiceReport", m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandTimeout = 120;
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    sqlcmd.Parameters.Add("@productId", SqlDbType.Int).Value = productId;
                    sqlcmd.Parameters.Add("@invoiceEntityId", SqlDbType.BigInt).Value = invoiceEntityId;
                    sqlcmd.Parameters.Add("@invoiceObjectId", SqlDbType.BigInt).Value = invoiceObjectId;
                    sqlcmd.Parameters.Add("@fromDate", SqlDbType.DateTime).Value = fromDate;
                    sqlcmd.Parameters.Add("@toDate", SqlDbType.DateTime).Value = toDate;
                    sqlcmd.Parameters.Add("@siteURL", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    sqlcmd.Parameters.Add("@entityName", SqlDbType.NVarChar).Value = (object)entityName ?? DBNull.Value;
                    sqlcmd.Parameters.Add("@mainHtmlContent", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@insuranceContent", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@summaryContent", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.ExecuteNonQuery();
                    return new Tuple<string, string, string>(Convert.ToString(sqlcmd.Parameters["@mainHtmlContent"].Value),
                        Convert.ToString(sqlcmd.Parameters["@insuranceContent"].Value),
                        Convert.ToString(sqlcmd.Parameters["@summaryContent"].Value));
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Clears one signature image (ImageType names which) of an execution.
        /// </summary>
        public bool DeleteSignatureImage(long executionID, string ImageType)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_DeleteSignatureImage", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ExecutionId", SqlDbType.BigInt).Value = executionID;
                    cmd.Parameters.Add("@ImageType", SqlDbType.NVarChar).Value = ImageType;
                    cmd.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// One page of the history of a completed job for a schedule and object.
        /// </summary>
        public DataTable GetJobHistorySubPage(long jobCompletedId, long scheduleId, long objectId, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_GetJobHistorySubPage", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@jobCompletedId", SqlDbType.BigInt).Value = jobCompletedId;
                    cmd.Parameters.Add("@scheduleId", SqlDbType.BigInt).Value = scheduleId;
                    cmd.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    return ExecutePaged(cmd, pageSize, pageIndex, ref recordCount);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// The values the complete screen of an activity of a schedule shows.
        /// </summary>
        public DataTable GetCompleteScreenParameters(int UserId, int ClientId, int VerticalId, int LanguageId, long ScheduleId, long ActivityId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_GetCompleteScreenParameters", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = ClientId;
                    cmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = VerticalId;
                    cmd.Parameters.Add("@languageId", SqlDbType.Int).Value = LanguageId;
                    cmd.Parameters.Add("@scheduleId", SqlDbType.BigInt).Value = ScheduleId;
                    cmd.Parameters.Add("@activityId", SqlDbType.BigInt).Value = ActivityId;
                    return Execute(cmd);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Links a product to an entity through DLEntity.InsertEntityProduct and returns the new
        /// row's id.
        /// </summary>
        public long InsertEntityProduct(int UserId, int? ProductId, long EntityId)
        {
            return new DLEntity().InsertEntityProduct(new PI_EntityProduct { PIServiceTypeId_PI_TblMasterServiceType = ProductId, ID_PI_Entity = EntityId, CreatedUserId = UserId, CreatedDate = DateTime.Now });
        }

        /// <summary>
        /// One page of the objects of an entity, optionally of one object type.
        /// </summary>
        public DataTable GetEntityObjectsList(int clientId, int languageId, int verticalId, int userId, long? entityId, long? objectTypeId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_GetEntityObjectsList", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    cmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@entityId", SqlDbType.BigInt).Value = (object)entityId ?? DBNull.Value;
                    cmd.Parameters.Add("@objectTypeId", SqlDbType.BigInt).Value = (object)objectTypeId ?? DBNull.Value;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = (object)filterCondition ?? DBNull.Value;
                    return ExecutePaged(cmd, pageSize, pageIndex, ref recordCount);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// The entity's technician (columns EmployeeId and EmployeeName); no row when none is set.
        /// </summary>
        public DataTable GetEntityUserDetails(int EntityId)
        {
            var user = new DLEntity().GetUserDetails(EntityId);
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("EmployeeId", typeof(int));
            dtResult.Columns.Add("EmployeeName", typeof(string));
            if (user != null)
                dtResult.Rows.Add(user.EmployeeId, user.EmployeeName);
            return dtResult;
        }

        /// <summary>
        /// Sets the technician (employee) of an entity; a null EmployeeId clears it. False when
        /// no entity has that id.
        /// </summary>
        public bool UpdateEntityUserDetails(long EntityId, long? EmployeeId, int UserId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                PI_Entity entity = db.PI_Entity.Where(a => a.ID == EntityId).FirstOrDefault();
                if (entity == null)
                    return false;
                entity.EmployeeId_CH_tblEmployeeBasics_Technico = (int?)EmployeeId;
                entity.ModifiedUserId = UserId;
                entity.ModifiedDate = DateTime.Now;
                db.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// One page of the equipments of a user in a business vertical. Throws
        /// msg_EnterpriceConfigurationIssue when the procedure is missing.
        /// </summary>
        public DataTable GetUserEquipmentsList(long businessVerticalId, int languageId, int userId, string commonFilter, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "udp_GetUserEquipmentsList";
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@businessVerticalId", SqlDbType.BigInt).Value = businessVerticalId;
                    cmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = (object)commonFilter ?? DBNull.Value;
                    return ExecutePaged(cmd, pageSize, pageIndex, ref recordCount);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Lookup page of the score severities (pass cut-off configurations) of a business
        /// vertical, of the product parentId when it is above zero, in their sort order: columns
        /// ID (bigint), Description, ParentId (int, the product).
        /// </summary>
        public DataTable GetPassCutoffConfiguration(long businessVerticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var query = db.PI_PassCutoffConfiguration.Where(a => a.ID_BusinessVerticals == businessVerticalId && (parentId <= 0 || a.Id_Product == parentId));
                if (!string.IsNullOrEmpty(filterCondition))
                    query = query.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                recordCount = query.Count();
                return LookupTable(typeof(long), query.OrderBy(a => a.SortOrder).ThenBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList()
                    .Select(a => new object[] { a.ID, a.Description, a.Id_Product }));
            }
        }

        /// <summary>
        /// Lookup page of the corrective action groups, of the product parentId when it is above
        /// zero, by description: columns ID (int), Description, ParentId (int, the product).
        /// </summary>
        public DataTable GetCorrectiveActionsGroup(long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var query = db.PI_CorrectiveActionsGroup.Where(a => parentId <= 0 || a.Id_Product == parentId);
                if (!string.IsNullOrEmpty(filterCondition))
                    query = query.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                recordCount = query.Count();
                return LookupTable(typeof(int), query.OrderBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList()
                    .Select(a => new object[] { a.ID, a.Description, a.Id_Product }));
            }
        }

        /// <summary>
        /// Lookup page of the corrective actions of a group (parentId), by description: columns
        /// ID (int), Description, ParentId (int, the group).
        /// </summary>
        public DataTable GetCorrectiveActions(long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var query = db.PI_TblCorrectiveActions.Where(a => a.ID_PI_CorrectiveActionsGroup == parentId);
                if (!string.IsNullOrEmpty(filterCondition))
                    query = query.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                recordCount = query.Count();
                return LookupTable(typeof(int), query.OrderBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList()
                    .Select(a => new object[] { a.Id, a.Description, a.ID_PI_CorrectiveActionsGroup }));
            }
        }
    }
}
