/*
 * Reads paged lists of objects, projects, project objects and inspections, plus schedule and
 * inspection details, from SQL Server stored procedures through the connection held by the partial
 * DLADOConnection class. Most list methods first build a procedure name specific to clientId and
 * verticalId, and sometimes attributesFamilyId. They ask CheckEnterpriceSPExits whether that name
 * exists, and otherwise switch to a generic procedure name. Each method opens the instance's
 * shared m_dbConnection with OpenConnection, binds its arguments as named parameters and runs the
 * command through Execute. Where one is declared, it reads a total count from an @recordCount
 * output parameter. CloseConnection runs in every finally block, so each call opens and closes the
 * shared connection by itself.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CH.Business.Entities;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        /// <summary>
        /// Returns one page of object rows for a client and vertical, with the total match count
        /// across all pages in recordCount. Filters, dates and paging values are passed straight
        /// through to the procedure.
        /// </summary>
        public DataTable GetAllObject(int clientId, int languageId, int verticalId, int IsUserEstablishment, int UserID, long entityId, long ObjectId, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, out long recordCount)
        {
            try
            {
                // When OpenConnection returns false nothing is queried: recordCount becomes 0 and
                // the method returns null, the default of a reference type.
                if (OpenConnection())
                {
                    string storeProcedureName = "";
                    DataTable dtTable;

                    // Example: clientId 12 and verticalId 3 give udp_OBJECT_12_3_sel_paging, a
                    // per-client, per-vertical name that is tried before the generic one.
                    storeProcedureName = string.Format("udp_OBJECT_{0}_{1}_sel_paging", clientId, verticalId);

                    // If CheckEnterpriceSPExits reports the specific name missing, the generic
                    // udp_OBJECT_sel_paging is used and passed to CheckEnterpriceConfiguration.
                    // When the specific procedure exists, CheckEnterpriceConfiguration is not
                    // called at all.
                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        storeProcedureName = "udp_OBJECT_sel_paging";
                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }               

                    // The command runs on the instance's shared m_dbConnection, which
                    // OpenConnection has just opened and the finally block closes.
                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@IsUserEstablishment", SqlDbType.Int).Value = IsUserEstablishment;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@entityId", SqlDbType.BigInt).Value = entityId;
                    cmd.Parameters.Add("@objectId", SqlDbType.BigInt).Value = ObjectId;
                    // The dates travel as NVarChar text, so their accepted format is whatever the
                    // procedure parses.
                    cmd.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate;
                    // filterCondition is bound as a Text parameter value rather than joined into
                    // the command text, so how it is applied is decided inside the procedure.
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;

                    // pageSize and pageIndex are passed unchanged; whether pageIndex counts from 0
                    // or 1 is up to the procedure.
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    // The output parameter carries the total number of matching rows across all
                    // pages, separate from the rows on the returned page. Its name must match the
                    // procedure's @recordCount.
                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    // recCount.Value holds the procedure's output only after Execute has run the
                    // command, so it is read after this line and not before.
                    dtTable = this.Execute(cmd);
                    // If the procedure leaves @recordCount unset, Value is DBNull and
                    // Convert.ToInt64 throws InvalidCastException, which reaches the caller after
                    // the finally block has run.
                    recordCount = Convert.ToInt64(recCount.Value);

                    // An empty page is returned as a single row holding each column's default
                    // value (DBNull unless the column defines one), so callers always get at least
                    // one row. recordCount, not Rows.Count, tells whether anything matched.
                    if (dtTable.Rows.Count == 0)
                    {
                        dtTable.Rows.Add();
                    }

                    return dtTable;
                }
                // Reached only when OpenConnection returned false. The out parameter must still be
                // assigned before returning.
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on every exit path: normal return, the null return after a failed open, and
                // exceptions. CloseConnection is therefore called even when OpenConnection
                // returned false.
                this.CloseConnection();
            }
        }


        /// <summary>
        /// Returns one page of projects for a client and vertical, with the total count in
        /// recordCount. It follows the same name fallback, paging and empty-page rules as
        /// GetAllObject, and adds ScheduleID and the myProjects flag.
        /// </summary>
        public DataTable GetAllProject(int clientId, int languageId, int verticalId, int UserID, int ScheduleID, bool myProjects, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, out long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";
                    DataTable dtTable;

                    // Example: clientId 5 and verticalId 2 give udp_PROJECT_5_2_sel_paging. The
                    // generic udp_PROJECT_sel_paging is used only when that name is reported
                    // missing.
                    storeProcedureName = string.Format("udp_PROJECT_{0}_{1}_sel_paging", clientId, verticalId);

                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        storeProcedureName = "udp_PROJECT_sel_paging";
                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserId", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = ScheduleID;
                    cmd.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;

                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // myProjects is sent as the @MyProject bit. SqlClient binds stored procedure
                    // parameters by name, so adding it after the paging values does not matter.
                    cmd.Parameters.Add("@MyProject", SqlDbType.Bit).Value = myProjects;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    dtTable = this.Execute(cmd);
                    recordCount = Convert.ToInt64(recCount.Value);

                    // Same single placeholder row as GetAllObject when the page is empty, so a
                    // caller checks recordCount for an empty result.
                    if (dtTable.Rows.Count == 0)
                    {
                        dtTable.Rows.Add();
                    }
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Pages the project list for a product through the PROJECTLIST procedures, with the same
        /// fallback and empty-page handling as GetAllProject.
        /// </summary>
        public DataTable GetAllProjectList(int clientId, int languageId, int verticalId, int UserID, int ProductID, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, out long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";
                    DataTable dtTable;

                    // Example: clientId 12 and verticalId 3 give udp_PROJECTLIST_12_3_sel_paging,
                    // with udp_PROJECTLIST_sel_paging as the generic fallback.
                    storeProcedureName = string.Format("udp_PROJECTLIST_{0}_{1}_sel_paging", clientId, verticalId);

                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        storeProcedureName = "udp_PROJECTLIST_sel_paging";
                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserId", SqlDbType.Int).Value = UserID;
                    // @ScheduleId is fixed at 0 here, so the procedure always receives that value.
                    // GetAllProject is the method that passes a caller-supplied ScheduleID.
                    cmd.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = 0;
                    cmd.Parameters.Add("@ProductID", SqlDbType.Int).Value = ProductID;
                    cmd.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;

                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    dtTable = this.Execute(cmd);
                    recordCount = Convert.ToInt64(recCount.Value);

                    // An empty page again becomes one placeholder row.
                    if (dtTable.Rows.Count == 0)
                    {
                        dtTable.Rows.Add();
                    }
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Pages the objects within a project, optionally narrowed to a checklist. It can target a
        /// procedure specific to one attributes family, and reports the total count in recordCount.
        /// </summary>
        public DataTable GetAllProjectObject(int clientId, int languageId, int verticalId, int UserID, int projectId, int ScheduleID, bool myInspections, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, long ID_BusinessVerticals, out long recordCount, long attributesFamilyId = 0, int checklistID = 0)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";
                    DataTable dtTable;

                    // A positive attributesFamilyId adds a third name segment: clientId 12,
                    // verticalId 3 and attributesFamilyId 7 give
                    // udp_PROJECTOBJECT_12_3_7_sel_paging. A value of 0 or below gives
                    // udp_PROJECTOBJECT_12_3_sel_paging.
                    if (attributesFamilyId > 0)
                    {
                        storeProcedureName = string.Format("udp_PROJECTOBJECT_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                    }
                    else
                    {
                        storeProcedureName = string.Format("udp_PROJECTOBJECT_{0}_{1}_sel_paging", clientId, verticalId);
                    }

                    // Whichever specific name was built, the fallback is the single generic
                    // udp_PROJECTOBJECT_sel_paging, which has no attributes-family form.
                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        storeProcedureName = "udp_PROJECTOBJECT_sel_paging";
                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }
                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectId;
                    cmd.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = ScheduleID;
                    // checklistID defaults to 0 when the caller omits it, and that 0 is still sent
                    // as @ChecklistId.
                    cmd.Parameters.Add("@ChecklistId", SqlDbType.Int).Value = checklistID;
                    cmd.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;

                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // myInspections is sent as the @MyInspections bit. Unlike
                    // GetAllInspectionsList, here it does not change which procedure is chosen.
                    cmd.Parameters.Add("@MyInspections", SqlDbType.Bit).Value = myInspections;

                    // The business vertical id is sent as a BigInt. verticalId only shapes the
                    // procedure name and is not bound as a parameter.
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    dtTable = this.Execute(cmd);
                    recordCount = Convert.ToInt64(recCount.Value);

                    // An empty page becomes one placeholder row, as in the other project and
                    // object lists.
                    if (dtTable.Rows.Count == 0)
                    {
                        dtTable.Rows.Add();
                    }
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Pages inspections from one of two procedure families. myInspections picks the IPAD-named
        /// procedures, and false picks the plain INSPECTIONSLIST ones. Each family can be
        /// specialised by attributesFamilyId, and the total count comes back in recordCount.
        /// </summary>
        public DataTable GetAllInspectionsList(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, int productId, int ChecklistID, int ObjectTypeId, bool myInspections, string StartDate, string EndDate, bool IsShowClosedInspection, string filterCondition, int pageSize, int pageIndex, bool ShowDownloadedInspection, string inspectionStatus, long ID_BusinessVerticals, long attributesFamilyId, out long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";
                    DataTable dtTable;

                    // Four specific names are possible. With clientId 12 and verticalId 3,
                    // myInspections true and attributesFamilyId 7 give
                    // udp_INSPECTIONSLIST_IPAD_12_3_7_sel_paging. myInspections false and
                    // attributesFamilyId 0 give udp_INSPECTIONSLIST_12_3_sel_paging.
                    if (myInspections)
                    {
                        if (attributesFamilyId > 0)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_IPAD_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                        }
                        else
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_IPAD_{0}_{1}_sel_paging", clientId, verticalId);
                        }

                    }
                    else
                    {
                        if (attributesFamilyId > 0)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                        }
                        else
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                    }

                    // The fallback keeps the myInspections split but drops the client, vertical
                    // and family segments, so it is one of two generic names.
                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        if (myInspections)
                        {
                            storeProcedureName = "udp_INSPECTIONSLIST_IPAD_sel_paging";
                        }
                        else
                        {
                            storeProcedureName = "udp_INSPECTIONSLIST_sel_paging";
                        }

                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;

                    // @InspectorID is added only for the IPAD procedures. When myInspections is
                    // false the InspectorID argument is not sent.
                    if (myInspections)
                    {
                        cmd.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    }

                    // @EntityID is always sent to the plain procedures, but to the IPAD ones only
                    // when EntityID is 0 or more. With myInspections true, EntityID -1 omits the
                    // parameter and the procedure runs without @EntityID, while EntityID 0 sends
                    // 0.
                    if (!myInspections)
                    {
                        cmd.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = EntityID;
                    }
                    else if (EntityID >= 0)
                    {
                        cmd.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = EntityID;
                    }

                    // EstablishmentID and the values below are sent on every call, whichever
                    // family was chosen.
                    cmd.Parameters.Add("@EstablishmentID", SqlDbType.BigInt).Value = EstablishmentID;

                    cmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;
                    cmd.Parameters.Add("@ChecklistID", SqlDbType.Int).Value = ChecklistID;
                    cmd.Parameters.Add("@ObjectTypeId", SqlDbType.Int).Value = ObjectTypeId;
                    cmd.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate;
                    cmd.Parameters.Add("@IsShowClosedInspection", SqlDbType.NVarChar).Value = IsShowClosedInspection;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;

                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    cmd.Parameters.Add("@ShowDownloadedInspection", SqlDbType.Int).Value = ShowDownloadedInspection;

                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;
                    // inspectionStatus is passed as the text @StatusId, so any list or format it
                    // carries is interpreted by the procedure.
                    cmd.Parameters.Add("@StatusId", SqlDbType.NVarChar).Value = inspectionStatus;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    dtTable = this.Execute(cmd);
                    recordCount = Convert.ToInt64(recCount.Value);

                    // As in the other non-string-filter lists, an empty page becomes one
                    // placeholder row.
                    if (dtTable.Rows.Count == 0)
                    {
                        dtTable.Rows.Add();
                    }
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }



        /// <summary>
        /// Pages inspections using caller-built where, sort and group-by strings, a status string
        /// and a bulk schedule id. Unlike GetAllInspectionsList, it returns an empty page as an
        /// empty table with no placeholder row.
        /// </summary>
        public DataTable GetAllInspectionsListPaging(int clientId, int languageId, int verticalId, int UserID, int InspectorID, bool myInspections, string strWhere, string commonFilter, string strSort, string strGroupBy, string status, bool IsShowClosedInspection, bool ShowDownloadedInspection, int pageSize, int pageIndex, long ID_BusinessVerticals, long attributesFamilyId, out long recordCount, bool IsBO = false, bool IsAudit = false, long? BulkScheduleId = 0)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";


                    // For myInspections calls the checks run in order: attributes family, then
                    // IsAudit, then IsBO, then the IPAD default. With clientId 12, verticalId 3,
                    // attributesFamilyId 0 and both flags true, the name is
                    // udp_INSPECTIONSLIST_AuditBO_12_3_sel_paging. IsAudit and IsBO have no effect
                    // when myInspections is false.
                    if (myInspections)
                    {
                        if (attributesFamilyId > 0)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_IPAD_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                        }
                        else if (IsAudit)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_AuditBO_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                        else if (IsBO)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_BO_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                        else
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_IPAD_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                    }
                    else
                    {
                        if (attributesFamilyId > 0)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                        }
                        else
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                    }

                    // A missing specific procedure maps to the generic AuditBO, BO or IPAD
                    // procedure in the same precedence order used for the specific name.
                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        // Example: with attributesFamilyId 7 and IsAudit true, the specific name
                        // was the IPAD family one, so the fallback is the generic IPAD procedure,
                        // not AuditBO.
                        if (myInspections)
                        {
                            if (attributesFamilyId > 0)
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_IPAD_sel_paging";
                            }
                            else if (IsAudit)
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_AuditBO_sel_paging";
                            }
                            else if (IsBO)
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_BO_sel_paging";
                            }
                            else
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_IPAD_sel_paging";
                            }
                        }
                        else
                        {
                            storeProcedureName = "udp_INSPECTIONSLIST_sel_paging";
                        }

                        // Only a fallback name is passed to CheckEnterpriceConfiguration. A
                        // specific procedure that exists goes straight to execution.
                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    // @InspectorID is sent on every call here, whatever myInspections is, unlike
                    // GetAllInspectionsList.
                    cmd.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    // commonFilter, strWhere, strSort and strGroupBy are bound as NVarChar values,
                    // and how they shape the query is decided inside the procedure.
                    cmd.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    cmd.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    cmd.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    cmd.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    cmd.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // BulkScheduleId is a nullable long defaulting to 0, and its value goes to
                    // @BulkInsepction. That spelling must match the procedure's parameter name.
                    cmd.Parameters.Add("@BulkInsepction", SqlDbType.BigInt).Value = BulkScheduleId;
                    cmd.Parameters.Add("@IsShowClosedInspection", SqlDbType.Int).Value = IsShowClosedInspection;
                    cmd.Parameters.Add("@ShowDownloadedInspection", SqlDbType.Int).Value = ShowDownloadedInspection;
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    DataTable dtTable = this.Execute(cmd);
                    // The total count is read the same way as in the other list methods and fails
                    // the same way if the procedure leaves it unset.
                    recordCount = Convert.ToInt64(recCount.Value);



                    // The table is returned exactly as Execute produced it. An empty page stays
                    // empty here, so callers must handle Rows.Count of 0.
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Pages inspections for bulk approval through a BulkApproval procedure whose name depends
        /// only on clientId and verticalId. The total count comes back in recordCount.
        /// </summary>
        public DataTable GetAllBulkInspectionsListsPaging(int clientId, int languageId, int verticalId, int UserID, int InspectorID, string strWhere, string commonFilter, string strSort, string strGroupBy, string status, bool IsShowClosedInspection, bool ShowDownloadedInspection, int pageSize, int pageIndex, long ID_BusinessVerticals, out long recordCount, bool IsBO = false, bool IsAudit = false, long? BulkScheduleId = 0)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";

                    // Example: clientId 12 and verticalId 3 give
                    // udp_GetMyInspections_12_3_sel_paging_BulkApproval, and
                    // udp_GetMyInspections_sel_paging_BulkApproval is the fallback.
                    storeProcedureName = string.Format("udp_GetMyInspections_{0}_{1}_sel_paging_BulkApproval", clientId, verticalId);

                    // Unlike the other list methods, the fallback name here is not passed to
                    // CheckEnterpriceConfiguration.
                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        storeProcedureName = "udp_GetMyInspections_sel_paging_BulkApproval";
                    }

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);


                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    cmd.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    cmd.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    cmd.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    cmd.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    cmd.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    cmd.Parameters.Add("@IsShowClosedInspection", SqlDbType.Int).Value = IsShowClosedInspection;
                    cmd.Parameters.Add("@ShowDownloadedInspection", SqlDbType.Int).Value = ShowDownloadedInspection;
                    // The parameter set matches GetAllInspectionsListPaging except that no
                    // @BulkInsepction value is sent.
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    DataTable dtTable = this.Execute(cmd);
                    recordCount = Convert.ToInt64(recCount.Value);

                    // No placeholder row is added, so an empty page comes back empty.
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Pages the rows of udp_GetAllagendamentor for a parent id and activity. It also returns
        /// three output values through recordcount, enableflag and status.
        /// </summary>
        public DataTable GetScheduleDetailsByID(int clientId, int userID, int ParentScheduleId, long activityID, bool reviewAll, int Pagesize, int Pageindex, out long recordcount, out bool enableflag, out string status, string commonfilter = "", string filter = "")
        {
            try
            {
                if (OpenConnection())
                {
                    // The procedure name is fixed: string.Format with no arguments returns it
                    // unchanged. There is no client-specific lookup and no
                    // CheckEnterpriceConfiguration call.
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllagendamentor"), this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ParentAgendamentorId", SqlDbType.Int).Value = ParentScheduleId;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@userID ", SqlDbType.Int).Value = userID;
                    cmd.Parameters.Add("@ActivityId", SqlDbType.BigInt).Value = activityID;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = Pagesize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = Pageindex;
                    // reviewAll is sent as the @ViewAll bit, and the two filter strings as VarChar
                    // values.
                    cmd.Parameters.Add("@ViewAll", SqlDbType.Bit).Value = reviewAll;
                    cmd.Parameters.Add("@commonFilter", SqlDbType.VarChar).Value = commonfilter;
                    cmd.Parameters.Add("@strWhere", SqlDbType.VarChar).Value = filter;

                    // Size -1 makes the VarChar @status a varchar(max) output, so a status string
                    // of any length can come back.
                    cmd.Parameters.Add("@recordcount", SqlDbType.BigInt, -1).Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters.Add("@enableflag", SqlDbType.Bit, -1).Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters.Add("@status", SqlDbType.VarChar, -1).Direction = System.Data.ParameterDirection.Output;

                    // ExecuteNonQuery runs the procedure once, which fills the three output
                    // parameters before they are read below.
                    cmd.ExecuteNonQuery();

                    // The direct casts need the procedure to set all three outputs. A DBNull left
                    // in any of them makes the cast throw InvalidCastException, and the out values
                    // are then never assigned for the caller.
                    recordcount = (long)cmd.Parameters["@recordcount"].Value;
                    enableflag = (bool)cmd.Parameters["@enableflag"].Value;
                    status = (string)cmd.Parameters["@status"].Value;

                    // Execute then runs the same command again, with the same parameters, to fetch
                    // the rows. The out values already assigned come from the earlier
                    // ExecuteNonQuery run, and the result is taken before the finally block closes
                    // the connection.
                    return this.Execute(cmd);

                }
                // After a failed open, the out parameters get 0, false and null, and the method
                // returns null.
                recordcount = 0;
                enableflag = false;
                status = null;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        public DataTable GetAllInspectionsListPaging(int clientId, int languageId, int verticalId, int UserID, int InspectorID, bool myInspections, string strWhere, string commonFilter, string strSort, string strGroupBy, string status, bool IsShowClosedInspection, bool ShowDownloadedInspection, int pageSize, int pageIndex, long ID_BusinessVerticals, long attributesFamilyId, out long recordCount, bool IsBO = false, bool IsAudit = false)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";


                    // Name precedence matches the other overload: attributes family, then IsAudit,
                    // then IsBO, then the IPAD default. The flags matter only when myInspections
                    // is true.
                    if (myInspections)
                    {
                        if (attributesFamilyId > 0)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_IPAD_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                        }
                        else if (IsAudit)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_AuditBO_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                        else if (IsBO)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_BO_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                        else
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_IPAD_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                    }
                    else
                    {
                        if (attributesFamilyId > 0)
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_{0}_{1}_{2}_sel_paging", clientId, verticalId, attributesFamilyId);
                        }
                        else
                        {
                            storeProcedureName = string.Format("udp_INSPECTIONSLIST_{0}_{1}_sel_paging", clientId, verticalId);
                        }
                    }

                    // The fallback mirrors the specific choice without the client, vertical and
                    // family segments. Only then is CheckEnterpriceConfiguration called.
                    if (!this.CheckEnterpriceSPExits(storeProcedureName))
                    {
                        if (myInspections)
                        {
                            if (attributesFamilyId > 0)
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_IPAD_sel_paging";
                            }
                            else if (IsAudit)
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_AuditBO_sel_paging";
                            }
                            else if (IsBO)
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_BO_sel_paging";
                            }
                            else
                            {
                                storeProcedureName = "udp_INSPECTIONSLIST_IPAD_sel_paging";
                            }
                        }
                        else
                        {
                            storeProcedureName = "udp_INSPECTIONSLIST_sel_paging";
                        }

                        this.CheckEnterpriceConfiguration(storeProcedureName);
                    }

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    // @InspectorID is sent regardless of myInspections, as in the other paging
                    // overload.
                    cmd.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    cmd.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    cmd.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    cmd.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    cmd.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    cmd.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    cmd.Parameters.Add("@IsShowClosedInspection", SqlDbType.Int).Value = IsShowClosedInspection;
                    cmd.Parameters.Add("@ShowDownloadedInspection", SqlDbType.Int).Value = ShowDownloadedInspection;
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter recCount = new SqlParameter();

                    recCount.ParameterName = "@recordCount";
                    recCount.Direction = ParameterDirection.Output;
                    recCount.DbType = DbType.Int64;
                    cmd.Parameters.Add(recCount);

                    DataTable dtTable = this.Execute(cmd);
                    recordCount = Convert.ToInt64(recCount.Value);

                    // As in the other overload, an empty page is returned without a placeholder
                    // row.
                    return dtTable;
                }
                recordCount = 0;
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Fetches the detail rows for one inspection and activity from the fixed
        /// udp_GetInspectionsByID procedure, with no paging and no out values.
        /// </summary>
        public DataTable GetInspectionDetailsByID(int clientId, long businessVerticalId, int userID, long inspectionID, long bpmActivityID)
        {
            try
            {
                if (OpenConnection())
                {
                    string storeProcedureName = "";

                    storeProcedureName = string.Format("udp_GetInspectionsByID");


                    // The fixed name is passed to CheckEnterpriceConfiguration on every successful
                    // open, before the command is built.
                    this.CheckEnterpriceConfiguration(storeProcedureName);

                    SqlCommand cmd = new SqlCommand(storeProcedureName, this.m_dbConnection);

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = businessVerticalId;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@userID ", SqlDbType.BigInt).Value = userID;
                    cmd.Parameters.Add("@inspectionID", SqlDbType.NVarChar).Value = inspectionID;
                    cmd.Parameters.Add("@activityID", SqlDbType.NVarChar).Value = bpmActivityID;

                    // The table is returned as Execute produced it, with no placeholder row for an
                    // empty result.
                    DataTable dtTable = this.Execute(cmd);

                    return dtTable;
                }
                // Returns null when OpenConnection reports failure. The finally block still calls
                // CloseConnection.
                return default(DataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }
    }
}
