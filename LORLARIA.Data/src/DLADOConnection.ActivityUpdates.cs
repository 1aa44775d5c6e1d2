/*
 * Every method here is a thin SQL Server data-access call: it opens the shared connection through
 * OpenConnection, builds a stored-procedure SqlCommand on m_dbConnection, binds scalar arguments
 * or a DataTable sent as a table-valued parameter, executes, and returns an id or a DataTable.
 * Most methods read back a single Int64 output parameter; a few return an argument or a constant
 * instead. When OpenConnection reports false, the long-returning methods return 0 and
 * GetUsersByErpUserId returns an empty DataTable. Each method ends in a finally block that calls
 * CloseConnection, so the connection is not left open between calls, whether the call succeeded,
 * failed or never opened.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Resources;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        /// <summary>
        /// Used to Cancel Activity
        /// </summary>
        /// <param name="ActivityID"></param>
        /// <param name="userID"></param>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public long CancelActivity(long ActivityID, int userID, int clientID)
        {
            // The try wraps the whole call so the finally block below can close the connection
            // even when binding or execution throws.
            try
            {
                // A false result skips all database work and the method returns 0, which callers
                // cannot tell apart from an output id of 0.
                if (OpenConnection())
                {
                    // The command uses the connection field shared by every method in this class,
                    // so these calls rely on OpenConnection having set it up just before.
                    SqlCommand myCommand = new SqlCommand("udp_Cancelactivity", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    
                    myCommand.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = userID;
                    myCommand.Parameters.Add("@ActivityExecutionId", SqlDbType.BigInt).Value = ActivityID;
                    myCommand.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
                    // The timestamp comes from the application host's local clock at the moment of
                    // the call, not from the database server.
                    myCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = DateTime.Now;
                    // The output parameter has no value when sent; the stored procedure fills it
                    // during execution and it is read back after ExecuteNonQuery returns.
                    SqlParameter actvityid = new SqlParameter();
                    actvityid.ParameterName = "@ActivityID";
                    actvityid.Direction = ParameterDirection.Output;
                    actvityid.DbType = DbType.Int64;
                    myCommand.Parameters.Add(actvityid);
                    myCommand.ExecuteNonQuery();
                    // Unboxing to long requires the procedure to set @ActivityID to a non-null
                    // Int64; a DBNull output would raise InvalidCastException here, which the
                    // catch block passes on to the caller.
                    return (long)myCommand.Parameters["@ActivityID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                // The exception reaches the caller only after the finally block has closed the
                // connection.
                throw exp;
            }
            finally
            {
                // Runs on success, on exception and when OpenConnection returned false, so
                // CloseConnection is called even when no connection was opened.
                CloseConnection();
            }
        }

        /// <summary>
        /// use to cancel Bulk Schedule
        /// </summary>
        /// <param name="BulkId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public long CancelBulkSchedule(long BulkId, int UserId)
        {
            try
            {
                if (OpenConnection())
                {
                    // Unlike CancelActivity, this procedure receives no output parameter, so
                    // nothing is read back after execution.
                    SqlCommand myCommand = new SqlCommand("udp_cancelBulkSchedule", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    myCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = UserId;
                    myCommand.Parameters.Add("@BulkScheduleId", SqlDbType.BigInt).Value = BulkId;
                    myCommand.ExecuteNonQuery();
                    // The returned value is the BulkId argument itself, so a non-zero result means
                    // only that execution did not throw, not that any row changed.
                    return BulkId;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// use to update notification status
        /// </summary>
        /// <param name="NotificationID"></param>
        /// <param name="Status"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public long SaveNotificationStatus(long NotificationID, string Status, int UserID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand myCommand = new SqlCommand("udp_updateNotificationStatus", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    myCommand.Parameters.Add("@NotificationID", SqlDbType.BigInt).Value = NotificationID;
                    // VarChar is a non-Unicode type, so the status text is sent as single-byte
                    // characters rather than NVarChar.
                    myCommand.Parameters.Add("@status", SqlDbType.VarChar).Value = Status;
                    myCommand.Parameters.Add("@userID", SqlDbType.Int).Value = UserID;
                    SqlParameter notificationid = new SqlParameter();
                    notificationid.ParameterName = "@UpdatedNotificationID";
                    notificationid.Direction = ParameterDirection.Output;
                    notificationid.DbType = DbType.Int64;
                    myCommand.Parameters.Add(notificationid);
                    myCommand.ExecuteNonQuery();
                    // The result is the id the procedure writes to @UpdatedNotificationID, which
                    // may differ from the NotificationID that was passed in.
                    return (long)myCommand.Parameters["@UpdatedNotificationID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// use to SavePhaseCancelActivity
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public long SavePhaseCancelActivity(int ProjectID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand myCommand = new SqlCommand("udp_IsDeletedPhase", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    // The int ProjectID is widened to a BigInt parameter, so every int value fits.
                    myCommand.Parameters.Add("@ProjectId", SqlDbType.BigInt).Value = ProjectID;
                    myCommand.ExecuteNonQuery();
                    // Like CancelBulkSchedule, the result echoes the argument, widened to long;
                    // for example ProjectID 42 returns 42 once execution completes without an
                    // exception.
                    return ProjectID;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Links an agendamentor record to a parent through udp_updateparentAgendamentor and
        /// returns the AgendamentorId argument, or 0 when the connection could not be opened.
        /// </summary>
        public long SaveParentAgendamentorId(int ParentAgendamentorId, int AgendamentorId, string Description, bool allowToCopyResponse)
        {

            try
            {
                if (OpenConnection())
                {
                    SqlCommand myCommand = new SqlCommand("udp_updateparentAgendamentor", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    myCommand.Parameters.Add("@ParentAgendamentorId", SqlDbType.Int).Value = ParentAgendamentorId;
                    myCommand.Parameters.Add("@AgendamentorId", SqlDbType.Int).Value = AgendamentorId;
                    // A null Description leaves the parameter without a value, so SqlClient does
                    // not send it and the procedure's own default or error applies.
                    myCommand.Parameters.Add("@Description", SqlDbType.NVarChar).Value = Description;
                    // The bool is turned into 1 or 0 explicitly before being bound to the Bit
                    // parameter.
                    myCommand.Parameters.Add("@allowToCopyResponse", SqlDbType.Bit).Value = allowToCopyResponse == true ? 1 : 0;
                    myCommand.ExecuteNonQuery();
                    // No output parameter is read; the method reports success by returning the
                    // AgendamentorId it was given.
                    return AgendamentorId;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }


        public long SaveActivity(LORLARIA.Entity.BPMDefinitionActivites objData)
        {
            try
            {
                if (OpenConnection())
                {
                    string str = "udp_InsertBPMDefinitionActivites";

                    // The single-column table carries the user-group ids; SQL Server matches
                    // table-valued parameter columns by position, so the column order must follow
                    // the table type the procedure expects.
                    DataTable roleBaseAccess = new DataTable();
                    // No type is given, so the column defaults to string and each group id is
                    // stored as text before being sent.
                    roleBaseAccess.Columns.Add("ID_PI_UserGroup");
                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@IDBPM", SqlDbType.BigInt).Value = objData.ID_PI_BPMDefinition;
                    myCommand.Parameters.Add("@ActivityName", SqlDbType.NVarChar).Value = objData.ActivityName;
                    myCommand.Parameters.Add("@BPMDescription", SqlDbType.NVarChar).Value = objData.ActivityDescription;
                    myCommand.Parameters.Add("@durationType", SqlDbType.Char).Value = objData.DurationType;
                    myCommand.Parameters.Add("@DurationInterval", SqlDbType.Int).Value = objData.DurationInterval;
                    myCommand.Parameters.Add("@CheckListId", SqlDbType.Int).Value = objData.ServiceTypeId_CH_TblMastServiceType;
                    myCommand.Parameters.Add("@GOTO", SqlDbType.BigInt).Value = objData.ID_PI_BPMDefinitionActivites_GoTo;
                    // A null flag is replaced with false so a value is always supplied; the same
                    // substitution is made for TaskNotRequired, SignNotRequired, IsParallel and
                    // IsCommentsMandatory.
                    myCommand.Parameters.Add("@ReInspection", SqlDbType.NVarChar).Value = objData.ReInspectionRequired == null ? false : objData.ReInspectionRequired;
                    myCommand.Parameters.Add("@TaskHistory", SqlDbType.NVarChar).Value = objData.TaskNotRequired == null ? false : objData.TaskNotRequired;
                    myCommand.Parameters.Add("@signature", SqlDbType.NVarChar).Value = objData.SignNotRequired == null ? false : objData.SignNotRequired;
                    myCommand.Parameters.Add("@IsParallel", SqlDbType.NVarChar).Value = objData.IsParallel == null ? false : objData.IsParallel;
                    myCommand.Parameters.Add("@ActivityType", SqlDbType.NVarChar).Value = objData.ActivityType;
                    // ParentId is bound as SmallInt, a SQL Server type holding only -32768 to
                    // 32767.
                    myCommand.Parameters.Add("@ParentID", SqlDbType.SmallInt).Value = objData.ParentId;
                    myCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objData.CreationDate;
                    myCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    myCommand.Parameters.Add("@PhaseID", SqlDbType.Int).Value = objData.PhaseID;
                    myCommand.Parameters.Add("@Type", SqlDbType.Char).Value = objData.Type;
                    myCommand.Parameters.Add("@Notification", SqlDbType.BigInt).Value = objData.Notification;
                    myCommand.Parameters.Add("@NotificationFailed", SqlDbType.BigInt).Value = objData.NotificationFailed;
                    myCommand.Parameters.Add("@ID", SqlDbType.BigInt).Value = objData.ID;
                    myCommand.Parameters.Add("@RevisionRequired", SqlDbType.Bit).Value = objData.RevisionRequired;
                    myCommand.Parameters.Add("@Separator", SqlDbType.NVarChar).Value = objData.Separator;
                    myCommand.Parameters.Add("@StartNo", SqlDbType.Int).Value = objData.StartNo;
                    myCommand.Parameters.Add("@ReviewAll", SqlDbType.Int).Value = objData.ReviewAll;
                    myCommand.Parameters.Add("@IsAllowMultipleUsers", SqlDbType.Bit).Value = objData.IsAllowMultipleUsers;
                    myCommand.Parameters.Add("@IsAllUserEditAccess", SqlDbType.Bit).Value = objData.IsAllUserEditAccess;
                    myCommand.Parameters.Add("@AllowChangeResponse", SqlDbType.Bit).Value = objData.AllowChangeResponse;
                    myCommand.Parameters.Add("@AcceptLabelDescription", SqlDbType.VarChar).Value = objData.AcceptLabelDescription;
                    myCommand.Parameters.Add("@RejectLabelDescription", SqlDbType.VarChar).Value = objData.RejectLabelDescription;
                    myCommand.Parameters.Add("@ID_PI_EscalationWorkflow", SqlDbType.BigInt).Value = objData.ID_PI_EscalationWorkflow;
                    myCommand.Parameters.Add("@EscalationNotRequired", SqlDbType.Bit).Value = objData.EscalationNotRequired;
                    myCommand.Parameters.Add("@IsCommentsMandatory", SqlDbType.NVarChar).Value = objData.IsCommentsMandatory == null ? false : objData.IsCommentsMandatory;

                    // One row is added per group id in array order; an empty array sends an empty
                    // table, and a null array throws before execution and reaches the caller
                    // through the catch block.
                    for (int i = 0; i < objData.ID_PI_UserGroup.Length; i++)
                    {
                        roleBaseAccess.Rows.Add(objData.ID_PI_UserGroup[i]);
                    }
                    // AddWithValue given a DataTable makes SqlClient infer a structured
                    // (table-valued) parameter; no TypeName is set, which a stored-procedure call
                    // does not need.
                    myCommand.Parameters.AddWithValue("@GroupArray", roleBaseAccess);

                    SqlParameter activityid = new SqlParameter();
                    activityid.ParameterName = "@ActivityID";
                    activityid.Direction = ParameterDirection.Output;
                    activityid.DbType = DbType.Int64;
                    myCommand.Parameters.Add(activityid);

                    myCommand.ExecuteNonQuery();
                    // The id comes from the @ActivityID output, which the procedure must set to a
                    // non-null value for the unboxing to long to succeed.
                    return (long)myCommand.Parameters["@ActivityID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        public long SaveNotification(LORLARIA.Entity.Notification objData)
        {
            try
            {
                if (OpenConnection())
                {
                    string str = "udp_InsertNotification";

                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    // Parameters bind by name: @Title receives the entity's Message property, and
                    // the next line gives @Message the NotficationMessage property.
                    myCommand.Parameters.Add("@Title", SqlDbType.NVarChar).Value = objData.Message;
                    myCommand.Parameters.Add("@Message", SqlDbType.NVarChar).Value = objData.NotficationMessage;
                    myCommand.Parameters.Add("@VerticalID", SqlDbType.BigInt).Value = objData.ID_BusinessVerticals;
                    myCommand.Parameters.Add("@IsDelete", SqlDbType.Bit).Value = objData.IsDelete;
                    myCommand.Parameters.Add("@IsSystemNotification", SqlDbType.Bit).Value = objData.IsSystemNotification;
                    myCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    myCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objData.CreationDate;
                    myCommand.Parameters.Add("@status", SqlDbType.Char).Value = objData.status;
                    myCommand.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = objData.EntityID;
                    myCommand.Parameters.Add("@ProjectID", SqlDbType.Int).Value = objData.ProjectID;
                    myCommand.Parameters.Add("@NotificationCode", SqlDbType.NVarChar).Value = objData.NotificationCode;
                    myCommand.Parameters.Add("@InspectionType", SqlDbType.NVarChar).Value = objData.InspectionType;
                    myCommand.Parameters.Add("@AgendamentorID", SqlDbType.Int).Value = objData.AgendamentorID;
                    // The parameter name keeps the spelling Initaitor on both sides, so it must
                    // match the procedure's declared parameter name exactly.
                    myCommand.Parameters.Add("@Initaitor", SqlDbType.Int).Value = objData.Initaitor;
                    myCommand.Parameters.Add("@ID_PI_BPMDefinitionActivites", SqlDbType.BigInt).Value = objData.ID_PI_BPMDefinitionActivites;
                    myCommand.Parameters.Add("@ID_PI_BPMActivitiesExecution", SqlDbType.BigInt).Value = objData.ID_PI_BPMActivitiesExecution;
                    myCommand.Parameters.Add("@PIServiceTypeId_PI_TblMasterServiceType", SqlDbType.Int).Value = objData.PIServiceTypeId_PI_TblMasterServiceType;
                    myCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = objData.UserID;
                    SqlParameter notificationid = new SqlParameter();
                    notificationid.ParameterName = "@NotificationID";
                    notificationid.Direction = ParameterDirection.Output;
                    notificationid.DbType = DbType.Int64;
                    myCommand.Parameters.Add(notificationid);
                    myCommand.ExecuteNonQuery();
                    // Returns the new notification id from the output parameter, or 0 earlier when
                    // the connection could not be opened.
                    return (long)myCommand.Parameters["@NotificationID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }


        public long SaveUserToken(int UserID, String UserToken, String DeviceFamily, String IMEINumber)
        {
            try
            {
                if (OpenConnection())
                {
                    string str = "udp_InsertUserToken";
                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    // Parameters bind by name, so the order of the method arguments, with
                    // DeviceFamily before IMEINumber, need not match the order they are added
                    // here.
                    myCommand.Parameters.Add("@EmployeeId", SqlDbType.Int).Value = UserID;
                    myCommand.Parameters.Add("@UserToken", SqlDbType.NVarChar).Value = UserToken;
                    myCommand.Parameters.Add("@IMEINumber", SqlDbType.NVarChar).Value = IMEINumber;
                    myCommand.Parameters.Add("@DeviceFamily", SqlDbType.NVarChar).Value = DeviceFamily;
                    // The creation time is the application host's local time at the call.
                    myCommand.Parameters.Add("@createdDate", SqlDbType.DateTime).Value = DateTime.Now;
                    SqlParameter DeviceToken = new SqlParameter();
                    DeviceToken.ParameterName = "@DeviceID";
                    DeviceToken.Direction = ParameterDirection.Output;
                    DeviceToken.DbType = DbType.Int64;
                    myCommand.Parameters.Add(DeviceToken);
                    myCommand.ExecuteNonQuery();
                    // The result is the procedure's @DeviceID output, not the UserID argument.
                    return (long)myCommand.Parameters["@DeviceID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Runs udp_DeleteUserToken and returns 1 after execution completes, or 0 when the
        /// connection could not be opened.
        /// </summary>
        public long DeleteUserDeviceToken(String UserToken)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand myCommand = new SqlCommand("udp_DeleteUserToken", m_dbConnection);

                    myCommand.CommandType = CommandType.StoredProcedure;
                    // The method's single string argument is bound to @IMEINumber, so callers pass
                    // the value the procedure compares against that parameter.
                    myCommand.Parameters.Add("@IMEINumber", SqlDbType.NVarChar).Value = UserToken;

                    myCommand.ExecuteNonQuery();
                    // The constant 1 reports only that execution finished without an exception;
                    // the number of affected rows is not read.
                    return 1;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// use for bulk Reject
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long UpdateExecutionReject(List<PI_BPMActivitiesExecution> objData)
        {
            try
            {
                if (OpenConnection())
                {
                    // Sends a whole list of execution rows in one call as a table-valued parameter
                    // and returns the Int64 the procedure writes to @ActivityID.
                    string str = "udp_InsertBPMExcutionReject";

                    // The 41 typed columns are matched by position to the procedure's table type,
                    // so adding, removing or reordering a column here also requires the same
                    // change in the row-building loop below.
                    DataTable roleBaseAccess = new DataTable();
                    roleBaseAccess.Columns.Add("ProjectId_CH_tblProjectBasics", typeof(int));
                    roleBaseAccess.Columns.Add("AgendamentorId_CH_tblagendamentor", typeof(int));
                    roleBaseAccess.Columns.Add("EmployeeId_CH_tblEmployeeBasics", typeof(int));
                    roleBaseAccess.Columns.Add("ID_PI_BPMDefinitionActivites", typeof(long));
                    roleBaseAccess.Columns.Add("ID_PI_BPMActivityStatus", typeof(int));
                    roleBaseAccess.Columns.Add("Active", typeof(bool));
                    roleBaseAccess.Columns.Add("Observation", typeof(string));
                    roleBaseAccess.Columns.Add("SortOrder", typeof(int));
                    roleBaseAccess.Columns.Add("StartDate", typeof(DateTime));
                    roleBaseAccess.Columns.Add("CreatedUserId", typeof(int));
                    roleBaseAccess.Columns.Add("CreationDate", typeof(DateTime));
                    roleBaseAccess.Columns.Add("ActivityName", typeof(string));
                    roleBaseAccess.Columns.Add("DurationType", typeof(string));
                    roleBaseAccess.Columns.Add("DurationInterval", typeof(string));
                    roleBaseAccess.Columns.Add("ReInspectionRequired", typeof(bool));
                    roleBaseAccess.Columns.Add("SignNotRequired", typeof(bool));
                    roleBaseAccess.Columns.Add("TaskNotRequired", typeof(bool));
                    roleBaseAccess.Columns.Add("ActivityType", typeof(string));
                    roleBaseAccess.Columns.Add("ParentId", typeof(int));
                    roleBaseAccess.Columns.Add("PhaseID", typeof(long));
                    roleBaseAccess.Columns.Add("Type", typeof(string));
                    roleBaseAccess.Columns.Add("IsAllowParallel", typeof(bool));
                    roleBaseAccess.Columns.Add("RevisionRequired", typeof(bool));
                    roleBaseAccess.Columns.Add("Separator", typeof(string));
                    roleBaseAccess.Columns.Add("StartNo", typeof(int));
                    roleBaseAccess.Columns.Add("ReviewAll", typeof(bool));
                    roleBaseAccess.Columns.Add("IsDeleted", typeof(bool));
                    roleBaseAccess.Columns.Add("ModifiedUserId", typeof(int));
                    roleBaseAccess.Columns.Add("ModifiedDate", typeof(DateTime));
                    roleBaseAccess.Columns.Add("SignatureName", typeof(string));
                    roleBaseAccess.Columns.Add("Reviewer", typeof(long));
                    roleBaseAccess.Columns.Add("ActualCompletedDate", typeof(DateTime));
                    roleBaseAccess.Columns.Add("ApproverRequired", typeof(bool));
                    roleBaseAccess.Columns.Add("IsEnableResult", typeof(bool));
                    roleBaseAccess.Columns.Add("ReviewAllActivity", typeof(bool));
                    roleBaseAccess.Columns.Add("ReviewAllReport", typeof(bool));
                    roleBaseAccess.Columns.Add("IsAllowDisagree", typeof(bool));
                    roleBaseAccess.Columns.Add("ShowHiddenQuestions", typeof(bool));
                    roleBaseAccess.Columns.Add("CompleteWorkflow", typeof(bool));
                    roleBaseAccess.Columns.Add("SnagResult", typeof(string));
                    roleBaseAccess.Columns.Add("IsAllowToChangeResponse", typeof(bool));

                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;

                    // One row is added per list element in list order; an empty list sends an
                    // empty table, and a null list throws and reaches the caller through the catch
                    // block.
                    for (int i = 0; i < objData.Count; i++)
                    {
                        // Rows.Add assigns values by position to the 41 columns above, so the
                        // SignNotRequired column takes DigitalSignatureRequired and the
                        // TaskNotRequired column takes TaskHistoryRequired; each value must
                        // convert to its column's type or Rows.Add throws.
                        roleBaseAccess.Rows.Add(objData[i].ProjectId_CH_tblProjectBasics, objData[i].AgendamentorId_CH_tblagendamentor, objData[i].EmployeeId_CH_tblEmployeeBasics, objData[i].ID_PI_BPMDefinitionActivites, objData[i].ID_PI_BPMActivityStatus, objData[i].Active, objData[i].Observation,
                                objData[i].SortOrder, objData[i].StartDate, objData[i].CreatedUserId, objData[i].CreationDate, objData[i].ActivityName, objData[i].DurationType, objData[i].DurationInterval,
                                objData[i].ReInspectionRequired, objData[i].DigitalSignatureRequired, objData[i].TaskHistoryRequired, objData[i].ActivityType, objData[i].ParentId, objData[i].PhaseID, objData[i].Type,
                                objData[i].IsAllowParallel, objData[i].RevisionRequired, objData[i].Separator, objData[i].StartNo, objData[i].ReviewAll, objData[i].IsDeleted, objData[i].ModifiedUserId,
                                objData[i].ModifiedDate, objData[i].SignatureName, objData[i].Reviewer, objData[i].ActualCompletedDate, objData[i].ApproverRequired, objData[i].IsEnableResult, objData[i].ReviewAllActivity,
                                objData[i].ReviewAllReport, objData[i].IsAllowDisagree, objData[i].ShowHiddenQuestions, objData[i].CompleteWorkflow, objData[i].SnagResult, objData[i].IsAllowToChangeResponse);
                    }

                    // The table is sent as a structured parameter inferred by AddWithValue; it is
                    // bound after every row has been added.
                    myCommand.Parameters.AddWithValue("@BPMArray", roleBaseAccess);

                    SqlParameter activityid = new SqlParameter();
                    activityid.ParameterName = "@ActivityID";
                    activityid.Direction = ParameterDirection.Output;
                    activityid.DbType = DbType.Int64;
                    myCommand.Parameters.Add(activityid);

                    myCommand.ExecuteNonQuery();
                    // The @ActivityID output must come back as a non-null Int64 for this unboxing
                    // to succeed.
                    return (long)myCommand.Parameters["@ActivityID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// use for notification bulk Reject
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long UpdateRejectActivity(List<PI_BPMActivitiesExecution> objData)
        {
            try
            {
                if (OpenConnection())
                {
                    // Sends a reduced set of fields for each list element to
                    // udp_UpdateRejectActivity in one table-valued parameter.
                    string str = "udp_UpdateRejectActivity";

                    // The five untyped columns default to string, so ids, flags and status values
                    // are sent as text and must follow the procedure's table type by position.
                    DataTable roleBaseAccess = new DataTable();
                    roleBaseAccess.Columns.Add("ID");
                    roleBaseAccess.Columns.Add("Active");
                    roleBaseAccess.Columns.Add("ID_PI_BPMActivityStatus");
                    roleBaseAccess.Columns.Add("Observation");
                    roleBaseAccess.Columns.Add("AgendamentorId_CH_tblagendamentor");

                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;

                    for (int i = 0; i < objData.Count; i++)
                    {
                        // Rows.Add maps values to columns by position: ID, Active, status id,
                        // Observation, then the agendamentor id.
                        roleBaseAccess.Rows.Add(objData[i].ID, objData[i].Active, objData[i].ID_PI_BPMActivityStatus, objData[i].Observation, objData[i].AgendamentorId_CH_tblagendamentor);
                    }

                    myCommand.Parameters.AddWithValue("@UpdateArray", roleBaseAccess);

                    SqlParameter activityid = new SqlParameter();
                    activityid.ParameterName = "@ActivityID";
                    activityid.Direction = ParameterDirection.Output;
                    activityid.DbType = DbType.Int64;
                    myCommand.Parameters.Add(activityid);

                    myCommand.ExecuteNonQuery();
                    // The returned id comes from the procedure's @ActivityID output; the list
                    // itself is not changed by this call.
                    return (long)myCommand.Parameters["@ActivityID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Looks up users by a list of ERP user ids sent as a table-valued parameter and returns
        /// the result of Execute as a DataTable.
        /// </summary>
        public DataTable GetUsersByErpUserId(List<JobCodeUsersResponse> objData)
        {
            try
            {
                // Starts as an empty table with no columns, which is what the caller receives when
                // OpenConnection reports false.
                DataTable Users = new DataTable();

                if (OpenConnection())
                {
                    // string.Format with no arguments returns the text unchanged because it
                    // contains no placeholders.
                    string str = string.Format("udp_GetUsersByErpUserId");

                    DataTable roleBaseAccess = new DataTable();
                    // The single untyped column stores each intUID as a string before it is sent.
                    roleBaseAccess.Columns.Add("ErpUserId");

                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection);

                    myCommand.CommandType = CommandType.StoredProcedure;

                    for (int i = 0; i < objData.Count; i++)
                    {
                        // One row per response object in list order; an empty list sends an empty
                        // table and a null list throws.
                        roleBaseAccess.Rows.Add(objData[i].intUID);
                    }
                    myCommand.Parameters.AddWithValue("@ErpUserIdArray", roleBaseAccess);

                    // The connection is still open here; it is closed by the finally block only
                    // after Execute has returned its table.
                    Users = Execute(myCommand);
                }
                // Returned from inside the try, so the finally block runs CloseConnection before
                // the caller receives the table.
                return Users;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }



        public long SaveBPMdefintiion(LORLARIA.Entity.BPMDefintion objData)
        {
            try
            {
                if (OpenConnection())
                {
                    string str = "udp_InsertBPMDefintion";

                    SqlCommand myCommand = new SqlCommand(str, m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    myCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = objData.ClientID_CH_tblclientBasic;
                    // The definition id is bound as Int, so only values in the 32-bit range can be
                    // sent.
                    myCommand.Parameters.Add("@ID", SqlDbType.Int).Value = objData.ID;
                    myCommand.Parameters.Add("@BPMName", SqlDbType.NVarChar).Value = objData.BPMName;
                    myCommand.Parameters.Add("@BPMDescription", SqlDbType.NVarChar).Value = objData.BPMDescription;
                    myCommand.Parameters.Add("@ParallelExecution", SqlDbType.Bit).Value = objData.ParallelExecution;
                    myCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objData.CreationDate;
                    // The user group is a single BigInt value here, unlike SaveActivity, which
                    // sends a list of group ids as a table.
                    myCommand.Parameters.Add("@userGroup", SqlDbType.BigInt).Value = objData.ID_PI_UserGroup;
                    myCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    myCommand.Parameters.Add("@Notification", SqlDbType.BigInt).Value = objData.Notification;
                    myCommand.Parameters.Add("@Separator", SqlDbType.NVarChar).Value = objData.Separator;
                    myCommand.Parameters.Add("@StartNo", SqlDbType.Int).Value = objData.StartNo;
                    // @ProductId receives the entity's PIServiceTypeId_PI_TblMasterServiceType
                    // value; binding is by parameter name only.
                    myCommand.Parameters.Add("@ProductId", SqlDbType.Int).Value = objData.PIServiceTypeId_PI_TblMasterServiceType;
                    myCommand.Parameters.Add("@ScheduleApproval", SqlDbType.Bit).Value = objData.ScheduleApproval;
                    myCommand.Parameters.Add("@SnagFlow", SqlDbType.Bit).Value = objData.SnagFlow;

                    // Declared as Int64 output so the procedure can report the id of the
                    // definition it saved.
                    SqlParameter BPMID = new SqlParameter();
                    BPMID.ParameterName = "@BPMID";
                    BPMID.Direction = ParameterDirection.Output;
                    BPMID.DbType = DbType.Int64;
                    myCommand.Parameters.Add(BPMID);

                    myCommand.ExecuteNonQuery();
                    // A DBNull in @BPMID would fail this unboxing and pass an InvalidCastException
                    // to the caller after the connection is closed.
                    return (long)myCommand.Parameters["@BPMID"].Value;
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
