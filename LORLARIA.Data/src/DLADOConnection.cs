/*
 * Reads, pages, saves, deletes and checks uniqueness of attribute records in SQL Server. It does
 * this through stored procedures whose names are mostly built from the attribute family, client id
 * and vertical id, plus a few fixed procedures and plain text commands. Each public data method
 * follows the same order: OpenConnection builds a fresh SqlConnection from appSettings and stores
 * it in m_dbConnection, the method works on that shared field, and a finally block calls
 * CloseConnection. Execute and Executes fill a DataTable or DataSet through m_daAdapt on whatever
 * connection is current. The two private procedure-existence checks query SYSOBJECTS on that same
 * connection, so they must run between OpenConnection and CloseConnection.
 */
#region Namespace Declaration
using PI.TranslationLayer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
#endregion

namespace LORLARIA.Data
{
    /// <summary>
    /// Class to Connect with Database
    /// </summary>
    public partial class DLADOConnection : Data.BaseData
    {
        /// <summary>
        /// Method to Get Object List by Object Id
        /// </summary>
        public DataTable GetAttributeValuesbyId(int clientId, int languageId, int verticalId, string id)
        {
            // Runs the fixed object list procedure for one object id given as text. Unlike the
            // family-based lookups below, a missing procedure does not become an empty table here,
            // because CheckEnterpriceConfiguration throws instead.
            try
            {
                // OpenConnection assigns a new opened connection to m_dbConnection on every call,
                // so everything below uses the connection created here and closed by the finally
                // block.
                if (OpenConnection() == true)
                {
                    string strProceture = "";

                    
                   strProceture = "usp_OBJECT_IPAD_LIST" ;

                   // Must run after OpenConnection because it queries SYSOBJECTS on
                   // m_dbConnection. If the procedure is absent it throws, nothing below executes,
                   // and the finally block still closes the connection.
                   CheckEnterpriceConfiguration(strProceture);

                    // The command is not wrapped in using; Execute disposes it once the table has
                    // been filled.
                    SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    sqlComm.Parameters.Add("@VerticalId", SqlDbType.BigInt).Value = verticalId;
                    sqlComm.Parameters.Add("@ObjectId", SqlDbType.VarChar).Value = id;
                    // Execute returns the procedure's first result set as a DataTable; the table
                    // is complete before the finally block closes the connection, so callers can
                    // use it after the connection is gone.
                    return Execute(sqlComm);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on the normal return, on the null return and on exceptions alike, so the
                // connection opened above is closed on every exit path that reached the try.
                CloseConnection();
            }

        }
        /// <summary>
        /// Reads one record of the given attribute family by its numeric id through a per-client,
        /// per-vertical select procedure, returning an empty DataTable rather than throwing when
        /// that procedure has not been created.
        /// </summary>
        public DataTable GetAttributeValuesbyId(int clientId, int languageId, int verticalId, AttributeFamily attFamily, long attributesFamilyId, long id)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "";

                    // Builds the select procedure name from the family; for example, Object with
                    // clientId 3 and verticalId 7 gives udp_OBJECT_3_7_sel. A family not listed
                    // here leaves the name empty.
                    switch (attFamily)
                    {
                        case AttributeFamily.Entity:
                            strProceture = string.Format("udp_ENTITY_{0}_{1}_sel", clientId, verticalId);
                            break;
                        case AttributeFamily.Object:
                            strProceture = string.Format("udp_OBJECT_{0}_{1}_sel", clientId, verticalId);
                            break;
                        case AttributeFamily.Project:
                            // Project records can be split by attribute family: attributesFamilyId
                            // 12 gives udp_PROJECT_3_7_12_sel, while 0 or a negative value gives
                            // udp_PROJECT_3_7_sel.
                            if (attributesFamilyId > 0)
                                strProceture = string.Format("udp_PROJECT_{0}_{1}_{2}_sel", clientId, verticalId, attributesFamilyId);
                            else
                                strProceture = string.Format("udp_PROJECT_{0}_{1}_sel", clientId, verticalId);
                            break;
                        case AttributeFamily.Contracts:
                            strProceture = string.Format("udp_CONTRACT_{0}_{1}_sel", clientId, verticalId);
                            break;
                        case AttributeFamily.Assets:
                            strProceture = string.Format("udp_ASSET_{0}_{1}_sel", clientId, verticalId);
                            break;
                        case AttributeFamily.ContractAssets:
                            strProceture = string.Format("udp_CONTRACTASSET_{0}_{1}_sel", clientId, verticalId);
                            break;
                    }

                    // Unlike CheckEnterpriceConfiguration, this check only reports, so a client or
                    // vertical without this procedure gets an empty table instead of an exception.
                    if (CheckEnterpriceSPExits(strProceture))
                    {
                        SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                        // Each family's procedure takes its key under a different parameter name,
                        // so this switch has to stay in step with the naming switch above when a
                        // family is added or renamed.
                        switch (attFamily)
                        {
                            case AttributeFamily.Entity:
                                sqlComm.Parameters.Add("@ID_PI_ENTITY", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Object:
                                sqlComm.Parameters.Add("@ID_PI_ESTABLISHMENT", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Project:
                                sqlComm.Parameters.Add("@ID_CH_TBLPROJECTBASICS", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Contracts:
                                sqlComm.Parameters.Add("@ID_PI_CONTRACTMASTER", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Assets:
                                sqlComm.Parameters.Add("@ID_PI_ASSETMASTER", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.ContractAssets:
                                sqlComm.Parameters.Add("@ID_PI_CONTRACTASSETS", SqlDbType.BigInt).Value = id;
                                break;
                        }
                        return Execute(sqlComm);
                    }
                    else
                    {
                        // An empty table with no columns and no rows, so callers see zero rows
                        // rather than null; null comes only from the branch where the connection
                        // did not open.
                        return new DataTable();
                    }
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
        /// Method to Get Attribute List with pagination
        /// </summary>
        public DataTable GetAttributeValuesPaging(int clientId, int languageId, int verticalId, string filterCondition, AttributeFamily attFamily, int pageSize, int pageIndex, ref long recordCount)
        {
            // Returns one page of records for an attribute family and passes the total match count
            // reported by the procedure back through recordCount.
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "";

                    // Same family-to-name mapping as the single-record select, with a _sel_paging
                    // suffix. Here Project has no attributesFamilyId split, so it pages through
                    // udp_PROJECT_{client}_{vertical}_sel_paging.
                    switch (attFamily)
                    {
                        case AttributeFamily.Entity:
                            strProceture = string.Format("udp_ENTITY_{0}_{1}_sel_paging", clientId, verticalId);
                            break;
                        case AttributeFamily.Object:
                            strProceture = string.Format("udp_OBJECT_{0}_{1}_sel_paging", clientId, verticalId);
                            break;
                        case AttributeFamily.Project:
                            strProceture = string.Format("udp_PROJECT_{0}_{1}_sel_paging", clientId, verticalId);
                            break;
                        case AttributeFamily.Contracts:
                            strProceture = string.Format("udp_CONTRACT_{0}_{1}_sel_paging", clientId, verticalId);
                            break;
                        case AttributeFamily.Assets:
                            strProceture = string.Format("udp_ASSET_{0}_{1}_sel_paging", clientId, verticalId);
                            break;
                        case AttributeFamily.ContractAssets:
                            strProceture = string.Format("udp_CONTRACTASSET_{0}_{1}_sel_paging", clientId, verticalId);
                            break;
                    }

                    // Here a missing procedure is an error: CheckEnterpriceConfiguration throws
                    // with the configured message instead of returning an empty page.
                    CheckEnterpriceConfiguration(strProceture);

                    SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                    sqlComm.CommandType = CommandType.StoredProcedure;

                    sqlComm.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlComm.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    sqlComm.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // The filter condition is sent unchanged as a text parameter; how it narrows
                    // the rows is decided inside the procedure.
                    sqlComm.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    // Output parameter for the total row count across all pages. Its value is set
                    // only after the command has run and its reader has closed, which is why it is
                    // read after Execute.
                    SqlParameter parameterRecordCount = new SqlParameter();
                    parameterRecordCount.ParameterName = "@recordCount";
                    parameterRecordCount.Direction = ParameterDirection.Output;
                    parameterRecordCount.DbType = System.Data.DbType.Int64;
                    sqlComm.Parameters.Add(parameterRecordCount);
                    DataTable dt = Execute(sqlComm);
                    // recordCount is assigned only on this path, so when an exception is thrown
                    // the caller's variable keeps the value it had before the call.
                    recordCount = Convert.ToInt64(parameterRecordCount.Value);
                    return dt;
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
        /// Pages supervisor mapping rows through a fixed procedure, using the same output-parameter
        /// pattern as the attribute paging: rows come back as a table and the total count through
        /// recordCount. No existence check runs first, so a missing procedure surfaces as a
        /// SqlException from Execute.
        /// </summary>
        public DataTable GetSupervisorMappingPaging(int clientId, int languageId, int verticalId, int userId, string filterCondition, int pageSize, int pageIndex, int EntityId, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "Udp_GetSupervisorMappingdetails";
                    SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                    sqlComm.CommandType = CommandType.StoredProcedure;

                    // AddWithValue infers each SQL type from the .NET value, so the integers go as
                    // int and filterCondition as nvarchar sized to the string.
                    sqlComm.Parameters.AddWithValue("@clientId", clientId);
                    sqlComm.Parameters.AddWithValue("@languageId", languageId);
                    sqlComm.Parameters.AddWithValue("@verticalId", verticalId);
                    sqlComm.Parameters.AddWithValue("@userId", userId);
                    sqlComm.Parameters.AddWithValue("@filterCondition", filterCondition);
                    sqlComm.Parameters.AddWithValue("@pageSize", pageSize);
                    sqlComm.Parameters.AddWithValue("@pageIndex", pageIndex);
                    sqlComm.Parameters.AddWithValue("@EntityId", EntityId);
                    SqlParameter parameterRecordCount = new SqlParameter();
                    parameterRecordCount.ParameterName = "@recordCount";
                    parameterRecordCount.Direction = ParameterDirection.Output;
                    parameterRecordCount.DbType = System.Data.DbType.Int64;
                    sqlComm.Parameters.Add(parameterRecordCount);
                    DataTable dtAdvance = Execute(sqlComm);
                    recordCount = Convert.ToInt64(parameterRecordCount.Value);
                    return dtAdvance;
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
        /// Method to Save Attribute Values
        /// </summary>
        public long SaveAttributeValues(int clientId, int languageId, int verticalId, AttributeFamily attFamily, long attributesFamilyId, List<SqlParameter> lstParams)
        {
            // Inserts or updates one attribute-family record through its _ups procedure. Results:
            // the procedure's scalar result as a long when the procedure exists, 1 when it does
            // not, and 0 when the connection does not open.
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "";

                    switch (attFamily)
                    {
                        case AttributeFamily.Entity:
                            strProceture = string.Format("udp_ENTITY_{0}_{1}_ups", clientId, verticalId);
                            break;
                        case AttributeFamily.Object:
                            strProceture = string.Format("udp_OBJECT_{0}_{1}_ups", clientId, verticalId);
                            break;
                        case AttributeFamily.Project:
                            // Same Project split as the select: an attributesFamilyId above zero
                            // becomes a third name part, as in udp_PROJECT_3_7_12_ups.
                            if (attributesFamilyId > 0)
                                strProceture = string.Format("udp_PROJECT_{0}_{1}_{2}_ups", clientId, verticalId, attributesFamilyId);
                            else
                                strProceture = string.Format("udp_PROJECT_{0}_{1}_ups", clientId, verticalId);
                            break;
                        case AttributeFamily.Contracts:
                            strProceture = string.Format("udp_CONTRACT_{0}_{1}_ups", clientId, verticalId);
                            break;
                        case AttributeFamily.Assets:
                            strProceture = string.Format("udp_ASSET_{0}_{1}_ups", clientId, verticalId);
                            break;
                        case AttributeFamily.ContractAssets:
                            strProceture = string.Format("udp_CONTRACTASSET_{0}_{1}_ups", clientId, verticalId);
                            break;
                    }

                    // A missing save procedure is not an error; the method skips the write and
                    // returns 1 below.
                    if (CheckEnterpriceSPExits(strProceture))
                    {
                        DataTable dtParameters = new DataTable();
                        // Reads the declared parameter names of the procedure from
                        // INFORMATION_SCHEMA.PARAMETERS. The names come back with their leading @,
                        // so caller-supplied names must include it for the comparison below to
                        // match.
                        using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT parameter_name FROM INFORMATION_SCHEMA.parameters WHERE SPECIFIC_NAME = @SpecificName", m_dbConnection))
                        {
                            adapter.SelectCommand.Parameters.AddWithValue("@SpecificName", strProceture);
                            adapter.Fill(dtParameters);
                        }

                        List<string> lstDBParams = new List<string>();
                        foreach (DataRow rowData in dtParameters.Rows)
                        {
                            // Column 0 is parameter_name, the only column the query selects.
                            lstDBParams.Add(rowData[0].ToString());
                        }

                        // Keeps only the declared parameters the caller did not supply, using
                        // exact, case-sensitive string equality. For example, if the procedure
                        // declares @A, @B and @C and lstParams holds only @A, the list becomes @B
                        // and @C. Names in lstParams must therefore match the declared casing.
                        lstDBParams = lstDBParams.Where(a => lstParams.Any(b => b.ParameterName == a) == false).Select(oc => oc).ToList<string>();

                        foreach (var item in lstDBParams)
                        {
                            // Appends each missing parameter with DBNull so that every declared
                            // parameter is sent. The entries are added to the caller's own
                            // lstParams, so that list also holds them after the call.
                            lstParams.Add(new SqlParameter() { ParameterName = item, Value = System.DBNull.Value });
                        }

                        SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                        // The SqlParameter objects from lstParams are attached to this command as
                        // they are, together with any DBNull entries just appended.
                        foreach (SqlParameter item in lstParams)
                        {
                            sqlComm.Parameters.Add(item);
                        }
                        // ExecuteScalar returns the first column of the first row. Convert.ToInt64
                        // turns a null result, which occurs when the procedure selects nothing,
                        // into 0.
                        return Convert.ToInt64(sqlComm.ExecuteScalar());
                    }
                    else
                    {
                        // Returned when the save procedure does not exist for this client and
                        // vertical. Callers cannot tell this apart from a procedure whose scalar
                        // result is 1.
                        return 1;
                    }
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
        /// Method to Check Dynamic Attribute Unique Value
        /// </summary>
        public long CheckDynamicAttributeUniqueValue(int clientId, int languageId, int verticalId, AttributeFamily attFamily, long attributesFamilyId, int? ObjectTypeId, List<LORLARIA.Entity.CustomDictionary> lstAttributeValues, string columnName, string columnValue)
        {
            // Asks a shared procedure about columnValue in columnName of a client-specific table.
            // It passes the table name together with the record's id column and id value, and
            // returns the procedure's scalar result as a long.
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "udp_CheckDynamicAttributeUniqueValue";
                    string TableName = "";
                    string idColumnName = "";
                    Int64 idColumnValue = 0;

                    // Maps the family to a table name and id column; for example, Contracts with
                    // clientId 3 and verticalId 7 gives table CONTRACT_3_7 and id column
                    // ID_PI_CONTRACTMASTER. Each case reads the id value from lstAttributeValues,
                    // so that list must contain an entry keyed by exactly that column name.
                    switch (attFamily)
                    {
                        case AttributeFamily.Entity:
                            TableName = string.Format("ENTITY_{0}_{1}", clientId, verticalId);
                            idColumnName = "ID_PI_ENTITY";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Object:
                            TableName = string.Format("OBJECT_{0}_{1}", clientId, verticalId);
                            idColumnName = "ID_PI_ESTABLISHMENT";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Project:
                            // Project tables follow the same attributesFamilyId split as the
                            // procedure names, for example PROJECT_3_7_12 against PROJECT_3_7 when
                            // the id is 0.
                            if (attributesFamilyId > 0)
                                TableName = string.Format("PROJECT_{0}_{1}_{2}", clientId, verticalId, attributesFamilyId);
                            else
                                TableName = string.Format("PROJECT_{0}_{1}", clientId, verticalId);
                            idColumnName = "ID_CH_TBLPROJECTBASICS";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Contracts:
                            TableName = string.Format("CONTRACT_{0}_{1}", clientId, verticalId);
                            idColumnName = "ID_PI_CONTRACTMASTER";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Assets:
                            TableName = string.Format("ASSET_{0}_{1}", clientId, verticalId);
                            idColumnName = "ID_PI_ASSETMASTER";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.ContractAssets:
                            TableName = string.Format("CONTRACTASSET_{0}_{1}", clientId, verticalId);
                            idColumnName = "ID_PI_CONTRACTASSETS";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        // Of the two uniqueness checks, only this one handles DynamicAttribute.
                        // The table is named with ObjectTypeId, for example ObjectType_3_7_5 for
                        // object type 5, and the id comes from the ID_PI_ESTABLISHMENT entry.
                        case AttributeFamily.DynamicAttribute:
                            TableName = string.Format("ObjectType_{0}_{1}_{2}", clientId, verticalId, ObjectTypeId);
                            idColumnName = "ID_PI_ESTABLISHMENT";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                    }

                    // For a family that none of the cases matches, TableName and idColumnName keep
                    // their initial empty values and idColumnValue stays 0 when the procedure is
                    // called.
                    SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.AddWithValue("@TableName", TableName);
                    sqlComm.Parameters.AddWithValue("@ColumnName", columnName);
                    sqlComm.Parameters.AddWithValue("@ColumnValue", columnValue);
                    sqlComm.Parameters.AddWithValue("@IdColumnName", idColumnName);
                    sqlComm.Parameters.AddWithValue("@IdColumnValue", idColumnValue);

                    // A null scalar becomes 0 through Convert.ToInt64; any other meaning of the
                    // number is defined by the procedure.
                    return Convert.ToInt64(sqlComm.ExecuteScalar());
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
        /// Method to Check Static Attribute Unique Value
        /// </summary>
        public long CheckStaticAttributeUniqueValue(int clientId, int languageId, int verticalId, AttributeFamily attFamily, List<LORLARIA.Entity.CustomDictionary> lstAttributeValues, string columnName, string columnValue)
        {
            // Asks the same uniqueness question for the fixed tables. Instead of a table name, the
            // procedure receives the client, language and vertical ids plus a short type code per
            // family. There is no DynamicAttribute case.
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "udp_CheckStaticAttributeUniqueValue";
                    string TableType = "";
                    string idColumnName = "";
                    Int64 idColumnValue = 0;
                    // Type codes are E, O, P, C, A and CA. Project looks up its id under ProjectId
                    // and the other five families under ID, so lstAttributeValues must carry the
                    // matching key.
                    switch (attFamily)
                    {
                        case AttributeFamily.Entity:
                            TableType = "E";
                            idColumnName = "ID";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Object:
                            TableType = "O";
                            idColumnName = "ID";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Project:
                            TableType = "P";
                            idColumnName = "ProjectId";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Contracts:
                            TableType = "C";
                            idColumnName = "ID";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.Assets:
                            TableType = "A";
                            idColumnName = "ID";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                        case AttributeFamily.ContractAssets:
                            TableType = "CA";
                            idColumnName = "ID";
                            idColumnValue = Convert.ToInt64(lstAttributeValues.Find(a => a.Key == idColumnName).Value);
                            break;
                    }

                    SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.AddWithValue("@ClientId", clientId);
                    sqlComm.Parameters.AddWithValue("@LanguageId", languageId);
                    sqlComm.Parameters.AddWithValue("@VerticalId", verticalId);
                    sqlComm.Parameters.AddWithValue("@TableType", TableType);
                    sqlComm.Parameters.AddWithValue("@ColumnName", columnName);
                    sqlComm.Parameters.AddWithValue("@ColumnValue", columnValue);
                    sqlComm.Parameters.AddWithValue("@IdColumnName", idColumnName);
                    sqlComm.Parameters.AddWithValue("@IdColumnValue", idColumnValue);

                    // As in the dynamic check, a null scalar comes back as 0.
                    return Convert.ToInt64(sqlComm.ExecuteScalar());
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
        /// Method to Delete Attribute Values
        /// </summary>
        public bool DeleteAttributeValue(int clientId, int languageId, int verticalId, AttributeFamily attFamily, long attributesFamilyId, long id)
        {
            // Deletes one attribute-family record by id through its _del procedure. Returns true
            // both after the delete runs and when no such procedure exists, and false only when
            // the connection does not open.
            try
            {
                if (OpenConnection() == true)
                {
                    string strProceture = "";

                    // Name mapping mirrors the select and save methods with a _del suffix,
                    // including the Project attributesFamilyId split.
                    switch (attFamily)
                    {
                        case AttributeFamily.Entity:
                            strProceture = string.Format("udp_ENTITY_{0}_{1}_del", clientId, verticalId);
                            break;
                        case AttributeFamily.Object:
                            strProceture = string.Format("udp_OBJECT_{0}_{1}_del", clientId, verticalId);
                            break;
                        case AttributeFamily.Project:
                            if (attributesFamilyId > 0)
                                strProceture = string.Format("udp_PROJECT_{0}_{1}_{2}_del", clientId, verticalId, attributesFamilyId);
                            else
                                strProceture = string.Format("udp_PROJECT_{0}_{1}_del", clientId, verticalId);
                            break;
                        case AttributeFamily.Contracts:
                            strProceture = string.Format("udp_CONTRACT_{0}_{1}_del", clientId, verticalId);
                            break;
                        case AttributeFamily.Assets:
                            strProceture = string.Format("udp_ASSET_{0}_{1}_del", clientId, verticalId);
                            break;
                        case AttributeFamily.ContractAssets:
                            strProceture = string.Format("udp_CONTRACTASSET_{0}_{1}_del", clientId, verticalId);
                            break;
                    }

                    if (CheckEnterpriceSPExits(strProceture))
                    {
                        SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                        // Key parameter names are the same ones the single-record select uses, one
                        // per family.
                        switch (attFamily)
                        {
                            case AttributeFamily.Entity:
                                sqlComm.Parameters.Add("@ID_PI_ENTITY", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Object:
                                sqlComm.Parameters.Add("@ID_PI_ESTABLISHMENT", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Project:
                                sqlComm.Parameters.Add("@ID_CH_TBLPROJECTBASICS", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Contracts:
                                sqlComm.Parameters.Add("@ID_PI_CONTRACTMASTER", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.Assets:
                                sqlComm.Parameters.Add("@ID_PI_ASSETMASTER", SqlDbType.BigInt).Value = id;
                                break;
                            case AttributeFamily.ContractAssets:
                                sqlComm.Parameters.Add("@ID_PI_CONTRACTASSETS", SqlDbType.BigInt).Value = id;
                                break;
                        }
                        // The affected row count from ExecuteNonQuery is not inspected, so an id
                        // that matches no row still leads to true.
                        sqlComm.ExecuteNonQuery();
                        return true;
                    }
                    else
                    {
                        return true;
                    }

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
        /// Search object based on query sent
        /// </summary>
        public DataTable ExecuteQuery(int clientId, int languageId, int verticalId, string strQuery)
        {
            // Runs strQuery as a plain text command, exactly as passed, and returns its first
            // result set as a table.
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand sqlComm = new SqlCommand(strQuery, m_dbConnection);
                    return Execute(sqlComm);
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
        /// Method to Execute Command and Return Scalar Value
        /// </summary>
        public long ExecuteScalar(string CommandText)
        {
            // Runs CommandText as text and converts the first column of the first row to long. A
            // command that returns no rows yields 0, because Convert.ToInt64 maps null to 0.
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand command = new SqlCommand(CommandText, m_dbConnection);
                    return Convert.ToInt64(command.ExecuteScalar());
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
        /// Method to Open Connection with Database
        /// </summary>
        public bool OpenConnection()
        {
            // Reads the SQL Server login, database name and server name from appSettings on every
            // call and formats them into a connection string that uses SQL authentication.
            try
            {
                string strUserName = Convert.ToString(ConfigurationManager.AppSettings["SQLUSERNAME"]);
                string strPassword = Convert.ToString(ConfigurationManager.AppSettings["SQLPASSWORD"]);
                string strDatabaseName = Convert.ToString(ConfigurationManager.AppSettings["SQLDATABASENAME"]);
                string strMachineName = Convert.ToString(ConfigurationManager.AppSettings["SQLMACHINENAME"]);
                string strConn = string.Format("user id={0};password={1};initial catalog={2};data source={3}", strUserName, strPassword, strDatabaseName, strMachineName);
                // Each call assigns a new SqlConnection to m_dbConnection and leaves the earlier
                // object alone here. That is why every data method pairs OpenConnection with
                // CloseConnection in its finally block.
                m_dbConnection = new SqlConnection(strConn);
                if (m_dbConnection.State != ConnectionState.Open)
                {
                    m_dbConnection.Open();
                }
                // The method either returns true or throws. When Open fails, the exception reaches
                // the caller, whose finally block then runs CloseConnection on the unopened
                // connection.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to Close Connection with Database
        /// </summary>
        public void CloseConnection()
        {
            // Checks the state first, so calling this on a connection that never opened, or one
            // already closed, does nothing. It closes m_dbConnection but does not dispose it.
            if (m_dbConnection.State != ConnectionState.Closed)
            {
                m_dbConnection.Close();
            }
        }

        /// <summary>
        /// Method to Get Data using SQL Command
        /// </summary>
        public DataTable Execute(SqlCommand dbCommand)
        {
            try
            {
                DataTable dtData = new DataTable();
                // Rebinds the command to the current m_dbConnection, so the command runs on the
                // connection OpenConnection made. Fill leaves an already open connection open.
                dbCommand.Connection = m_dbConnection;
                m_daAdapt = new SqlDataAdapter(dbCommand);
                m_daAdapt.Fill(dtData);
                // The command and adapter are disposed once the table is filled. Output parameter
                // values remain on the SqlParameter objects, which is how the paging methods read
                // recordCount afterwards.
                dbCommand.Dispose();
                m_daAdapt.Dispose();
                return dtData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same as Execute but fills a DataSet, so a procedure that returns several result sets
        /// gives one table per set, named Table, Table1 and so on.
        /// </summary>
        public DataSet Executes(SqlCommand dbCommand)
        {
            try
            {
                DataSet dtData = new DataSet();
                dbCommand.Connection = m_dbConnection;
                m_daAdapt = new SqlDataAdapter(dbCommand);
                m_daAdapt.Fill(dtData);
                dbCommand.Dispose();
                m_daAdapt.Dispose();
                return dtData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to Check SP Exits in Database
        /// </summary>
        private bool CheckEnterpriceSPExits(string strProceture)
        {
            // Returns true when SYSOBJECTS has a row of type P, a stored procedure, with exactly
            // the given name. The reader stops after the first row, and the connection must
            // already be open.
            try
            {
                bool result = false;

                // The procedure name is passed as a parameter, not formatted into the query text.
                string strSP = "SELECT * FROM SYSOBJECTS WHERE TYPE='P' AND NAME = @ProcedureName ";

                using (SqlCommand sqlCommand = new SqlCommand(strSP, m_dbConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@ProcedureName", strProceture);
                    using (SqlDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            result = true;
                            break;
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to Check SP Exits in Database, throws when it is missing
        /// </summary>
        private bool CheckEnterpriceConfiguration(string strProceture)
        {
            // Same lookup as CheckEnterpriceSPExits, but a missing procedure raises an Exception
            // carrying Constants.CommonConstants.MsgEnterpriceConfigurationIssue, so whenever it
            // returns, the result is true.
            try
            {
                bool result = false;

                string strSP = "SELECT * FROM SYSOBJECTS WHERE TYPE='P' AND NAME = @ProcedureName ";

                using (SqlCommand sqlCommand = new SqlCommand(strSP, m_dbConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@ProcedureName", strProceture);
                    using (SqlDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            result = true;
                            break;
                        }
                    }
                }

                if (!result)
                    throw new Exception(Constants.CommonConstants.MsgEnterpriceConfigurationIssue);

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetAttributeValuesbyEntityId(int clientId, int languageId, int verticalId, long id)
        {
            // Selects every column of one row from the client-specific ENTITY table with a text
            // query, for example ENTITY_3_7 for clientId 3 and verticalId 7. The table name is
            // formatted in from the two integers, while the id goes through the @Id parameter.
            try
            {
                if (OpenConnection() == true)
                {
                    string strCommandText;
                    strCommandText = string.Format("SELECT * FROM ENTITY_{0}_{1} WHERE ID_PI_ENTITY = @Id", clientId, verticalId);
                    SqlCommand sqlComm = new SqlCommand(strCommandText, m_dbConnection);
                    sqlComm.CommandType = CommandType.Text;
                    sqlComm.Parameters.Add("@Id", SqlDbType.BigInt).Value = id;
                    return Execute(sqlComm);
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

        public DataTable GetAllEntity(int clientId, int languageId, int verticalId, int IsUserEntity, int UserID, string filterCondition, int pageSize, int pageIndex, long orgHierarchyId, ref long recordCount)
        {
            // Pages entities through the client-specific paging procedure when it exists,
            // otherwise through the generic one. It sends user, hierarchy and filter values along
            // with the page settings, and returns the total count through recordCount.
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable dataTable;
                    string strProceture = "";

                    strProceture = string.Format("udp_ENTITY_{0}_{1}_sel_paging", clientId, verticalId);
                    // Fallback order: for clientId 3 and verticalId 7, udp_ENTITY_3_7_sel_paging
                    // is tried first, then udp_ENTITY_sel_paging. CheckEnterpriceConfiguration
                    // throws only when neither exists.
                    if (!CheckEnterpriceSPExits(strProceture))
                    {
                        strProceture = string.Format("udp_ENTITY_sel_paging");
                        CheckEnterpriceConfiguration(strProceture);
                    }

                    SqlCommand sqlComm = new SqlCommand(strProceture, m_dbConnection);
                    sqlComm.CommandType = CommandType.StoredProcedure;

                    sqlComm.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlComm.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    sqlComm.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    sqlComm.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    sqlComm.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // IsUserEntity is an int on the method but is sent to the procedure as a bit.
                    sqlComm.Parameters.Add("@IsUserEntity", SqlDbType.Bit).Value = IsUserEntity;
                    sqlComm.Parameters.Add("@OrgHierarchyId", SqlDbType.BigInt).Value = orgHierarchyId;
                    SqlParameter parameterRecordCount = new SqlParameter();
                    parameterRecordCount.ParameterName = "@recordCount";
                    parameterRecordCount.Direction = ParameterDirection.Output;
                    parameterRecordCount.DbType = System.Data.DbType.Int64;
                    sqlComm.Parameters.Add(parameterRecordCount);

                    dataTable = Execute(sqlComm);
                    recordCount = Convert.ToInt64(parameterRecordCount.Value);
                    // An empty page gets one added row with every column DBNull, so this path
                    // never returns a table with zero rows. Rows.Count alone therefore cannot show
                    // that nothing matched; recordCount carries the count the procedure reported.
                    if (dataTable.Rows.Count == 0)
                    {
                        dataTable.Rows.Add();
                    }
                    return dataTable;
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

    }
}
