/*
 * Maps rows returned by DLADOConnection into entity objects for task workflows, audit schedules,
 * activity summaries and user registration, and builds SQL filter text for paged inspection lists
 * and dashboard data. Most methods create a new DLADOConnection per call, take the first table of
 * the result and project its rows with Field<T>, so column names and null handling must match what
 * the data layer returns. Registration runs in order: CheckRegistrationMailExists must return 0,
 * then the user is saved under a new GUID, then a link carrying that GUID is mailed.
 * AccountActivation later takes that GUID, reads the enterprise settings and the registration,
 * creates the employee, address, password and defaults, and mails a success notice. Several
 * methods re-throw WebFaultException<ExceptionContainer> unchanged and wrap other exceptions in
 * ExceptionContainer.PIException.
 */
using System;
using LORLARIA.Business.Log;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Configuration;
using System.Net.Http;
using System.ServiceModel.Web;

using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using static LORLARIA.Data.BaseData.Constants;

namespace LORLARIA.Business
{
    public partial class BLADOConnection:BaseBusiness
    {
        public TaskWorkflowExecution GetTaskWorflowExecution(int taskTypeId, int productId)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            // Starts as an empty object, so a result with no tables gives a blank
            // TaskWorkflowExecution rather than null.
            TaskWorkflowExecution taskWorkflow = new TaskWorkflowExecution();
            DataSet dsTaskWorkflow=  dlConnection.GetTaskWorflowExecution(taskTypeId, productId);
            // Only a missing table is guarded: if table 0 exists but has no rows, FirstOrDefault
            // sets taskWorkflow to null, and only the first row is kept when several match.
            if(dsTaskWorkflow.Tables.Count>0)
                taskWorkflow = dsTaskWorkflow.Tables[0].AsEnumerable().Select(item => new TaskWorkflowExecution
                {
                    WorkflowId = item.Field<long>("WorkflowId"),
                    WorkflowName = item.Field<string>("WorkflowName"),
                    IsAllUser = item.Field<bool>("IsAllUser"),
                    IsInspectionInitiator = item.Field<bool>("IsInspectionInitiator"),
                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                    IsAllowToEditHorizontalDeployment = (bool?)false,
                    DuedateInterval = item.Field<int?>("DuedateInterval"),
                    IsShowAttachments = item.Field<bool?>("IsShowAttachments")
                }).FirstOrDefault();
                // Runs whether or not the if branch ran, so the caller gets either the projected
                // row, null, or the blank default.
                return taskWorkflow;
        }
        public List<TaskWorkflowExecutionDetails> GetTaskWorflowExecutionByUserId(long taskId, int userId)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            List<TaskWorkflowExecutionDetails> lstTaskWorkflowExecution = new List<TaskWorkflowExecutionDetails>();

            DataSet dsTaskWorflowExecution = dlConnection.GetTaskWorflowExecutionByUserId(taskId, userId);
            // Assumes table 0 exists; rows are sorted by ID descending, so higher IDs come first
            // in the list. Field<bool> and Field<long> throw on a DBNull cell, so those columns
            // must never be null, while the bool?/long? ones may be.
            lstTaskWorkflowExecution = dsTaskWorflowExecution.Tables[0].AsEnumerable().OrderByDescending(item => item.Field<long>("ID"))
                    .Select(item => new TaskWorkflowExecutionDetails
                    {
                        ID = item.Field<long>("ID"),
                        Name = item.Field<string>("Name"),
                        IsAllowToChangeUser = item.Field<bool>("IsAllowChangeUser"),
                        IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                        IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                        IsAllocator = item.Field<bool>("IsAllocator"),
                        TaskDescription = item.Field<string>("Description"),
                        ID_PI_Task = item.Field<long>("ID_TM_Task"),
                        ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                        ID_PI_TaskWorkFlowDetails = item.Field<long>("ID_PI_TaskWorkFlowDetails"),

                        StatusType = item.Field<string>("StatusType"),
                        StatusId = item.Field<long>("StatusId"),
                        Description = item.Field<string>("StatusDescription"),

                        ID_PI_UserGroup=item.Field<long?>("ID_PI_UserGroup"),
                        IsAllowToAddSubTask =item.Field<bool?>("IsAllowToAddSubTask"),
                        IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                        IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                        IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                        IsResponsible = item.Field<bool?>("IsResponsible")
                    }).ToList();
            // Empty when the table has no rows; never null.
            return lstTaskWorkflowExecution;
        }

        /// <summary>
        /// Builds a WHERE fragment from the filters, resolves the business vertical ID, and passes
        /// both to the paged query; recordCount is filled by the data layer through an out
        /// argument.
        /// </summary>
        public DataTable GetAllInspectionsListsPaging(int clientId, int languageId, int verticalId, int UserID, int InspectorID, long EntityID, long EstablishmentID, bool myInspections, BaseFilters filters, int pageSize, int pageIndex, long attributesFamilyId, 
            ref long recordCount, bool IsBO = false, bool IsAudit = false)
        {
            try
            {
                BLBusinessVerticals blBusinessVertical = new BLBusinessVerticals();
                // The data layer needs the business vertical ID rather than the vertical ID, so it
                // is looked up first from client and vertical.
                long businessVerticalId = blBusinessVertical.GetBusinessVerticalId(clientId, verticalId);

                string _filter = string.Empty;
                string _commonFilter = filters.commonFilter;
                // _historyFilter and _divisionFilter stay empty in this method; they are passed
                // only to fill the data layer's signature.
                string _historyFilter = string.Empty;
                string _divisionFilter = string.Empty;
                DLADOConnection dlConnection = new DLADOConnection();
                // Every fragment below begins with " AND ", so the combined string only works when
                // appended after an existing condition; an empty string means no extra filtering.
                if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    // Parses the incoming text with Convert.ToDateTime (current culture) and
                    // rewrites it day-first, matching SQL Server CONVERT style 103 (dd/mm/yyyy).
                    // Note that this overwrites filters.StartDate on the passed object.
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    // The nested ISNULL picks the first non-null of inspection date, start date,
                    // schedule date and creation date; casting both sides to DATE drops the time,
                    // so the bound is inclusive for the whole start day.
                    _filter += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, '" + filters.StartDate + "' , 103)";
                }

                if (!string.IsNullOrEmpty(filters.objectIds))
                {
                    // Matches inspections whose ParentsIDs text contains the objectIds text
                    // anywhere, as a substring match.
                    _filter += " AND ES.ParentsIDs Like '%"+ EscapeSqlLiteral(filters.objectIds) + "%'";
                }
                if (!string.IsNullOrEmpty(filters.branchIds))
                {
                    _filter += " AND OH.ParentIds Like '%" + EscapeSqlLiteral(filters.branchIds) + "%'";
                }
                if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    // Same day-first rewrite as the start date, feeding style 103 below.
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    // Inclusive upper bound on the same date chain; comparing as DATE keeps the
                    // whole end day.
                    _filter += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, '" + filters.EndDate + "' , 103)";
                }
                if (!string.IsNullOrEmpty(filters.productID))
                {
                    // productID and checklistID are comma-style ID lists turned into SQL IN lists
                    // by ToSqlIdList.
                    _filter += " AND PB.PIServiceTypeID IN (" + ToSqlIdList(filters.productID) + ")";
                }
                if (!string.IsNullOrEmpty(filters.checklistID))
                {
                    _filter += " AND PS.ServiceId IN (" + ToSqlIdList(filters.checklistID) + ")";
                }
                // Zero or negative IDs mean no entity filter; the long is appended as a number, so
                // no quoting is involved.
                if (EntityID > 0)
                {
                    _filter += " AND PB.EntityId_PI_Entity = " + EntityID;
                }

                if (EstablishmentID > 0)
                {
                    _filter += " AND PO.EstablishmentId = " + EstablishmentID;
                }

                // false fills a flag parameter between isShowClosedInspection and pageSize;
                // inspectionStatus and isShowClosedInspection pass through from the filters
                // unchanged.
                return dlConnection.GetAllInspectionsListPaging(clientId, languageId, verticalId, UserID, InspectorID, myInspections, _filter, _commonFilter, _historyFilter, _divisionFilter, filters.inspectionStatus, filters.isShowClosedInspection, false, pageSize, pageIndex, businessVerticalId, attributesFamilyId, out recordCount, IsBO,IsAudit);
            }
            catch (WebFaultException<ExceptionContainer> weEx)
            {
                // Already in the service fault format, so it is passed up as it is.
                throw weEx;
            }
            catch (Exception ex)
            {
                // Compares the message text exactly with the configuration constant; when equal,
                // the user gets a translated message, falling back to the English text given here.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllInspectionsList");
                }
                else if (!string.IsNullOrEmpty(ex.Message))
                {
                    // Any other non-empty message is wrapped with this method's name; only an
                    // exception with an empty message reaches the bare re-throw below.
                    throw ExceptionContainer.PIException(ex.Message, "GetAllInspectionsListsPaging");
                }

                throw ex;
            }
        }


        /// <summary>
        /// Same projection and descending-ID order as GetTaskWorflowExecutionByUserId, but the rows
        /// are chosen by workflow activity, task and the isDefault flag.
        /// </summary>
        public List<TaskWorkflowExecutionDetails> GetTaskWorflowExecution(long workflowActivityId, long taskId,bool isDefault)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            List<TaskWorkflowExecutionDetails> lstTaskWorkflowExecution = new List<TaskWorkflowExecutionDetails>();

            DataSet dsTaskWorflowExecution = dlConnection.GetTaskWorflowExecution(workflowActivityId, taskId,isDefault);
            // Same null rules as the user-based overload: non-nullable columns must hold values or
            // Field<T> throws.
            lstTaskWorkflowExecution = dsTaskWorflowExecution.Tables[0].AsEnumerable().OrderByDescending(item => item.Field<long>("ID"))
                    .Select(item => new TaskWorkflowExecutionDetails
                    {
                        ID = item.Field<long>("ID"),
                        Name = item.Field<string>("Name"),
                        IsAllowToChangeUser = item.Field<bool>("IsAllowChangeUser"),
                        IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                        IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                        IsAllocator = item.Field<bool>("IsAllocator"),
                        TaskDescription = item.Field<string>("Description"),
                        ID_PI_Task = item.Field<long>("ID_TM_Task"),
                        ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                        ID_PI_TaskWorkFlowDetails = item.Field<long>("ID_PI_TaskWorkFlowDetails"),

                        StatusType = item.Field<string>("StatusType"),
                        StatusId = item.Field<long>("StatusId"),
                        Description = item.Field<string>("StatusDescription"),

                        ID_PI_UserGroup = item.Field<long?>("ID_PI_UserGroup"),
                        IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                        IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                        IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                        IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                        IsResponsible = item.Field<bool?>("IsResponsible")
                    }).ToList();
            return lstTaskWorkflowExecution;
        }

        public ProjectBasics GetAuditScheduleDetails(int projectId)
        {
            try
            {
                DLADOConnection _dlConnection = new DLADOConnection();
                DataSet ds = _dlConnection.GetAuditScheduleDetails(projectId);
                ProjectBasics project = new ProjectBasics();

                // Keeps only the first row; with no rows project is null, replacing the object
                // created above.
                project = ds.Tables[0].AsEnumerable().Select(item => new ProjectBasics
                    {
                        ProjectId = item.Field<int>("ProjectId"),
                        EntityName = item.Field<string>("Name"),
                        ProductName = item.Field<string>("Description"),
                        Checklist = item.Field<string>("ServiceType"),
                        startDate = item.Field<DateTime?>("startDate"),
                    }).FirstOrDefault();
                return project;
            }
            catch (Exception ex)
            {
                // Re-throwing with throw ex resets the stack trace to this line.
                throw ex;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the code: "H" gives High, but "h", an unknown code or
        /// null all fall to default and give 0.
        /// </summary>
        public int GetPriorityValue(string code)
        {
            switch (code)
            {
                case "H": return (int)Entity.Task.Task.Priorities.High;
                case "M": return (int)Entity.Task.Task.Priorities.Medium;
                case "L": return (int)Entity.Task.Task.Priorities.Low;
                // 0 is the "no priority" result; callers must treat it as unmapped, not as one of
                // the enum values.
                default: return 0;
            }
        }
        /// <summary>
        /// Two-letter codes, matched exactly: "CR", "MA" and "MI" map to the severity enum;
        /// anything else, including null, gives 0.
        /// </summary>
        public int GetSeverityValue(string code)
        {
            switch (code)
            {
                case "CR": return (int)Entity.Task.Task.Severities.Critical;
                case "MA": return (int)Entity.Task.Task.Severities.Major;
                case "MI": return (int)Entity.Task.Task.Severities.Minor;
                default: return 0;
            }
        }
        /// <summary>
        /// Returns 0 whatever happens; success is signalled only by not throwing.
        /// </summary>
        public long SaveEnterpriseMenu(long clientID, long ID_WELMERIA_UI, long businessVerticalID)
        {
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                // A clientID of 0 or below skips the insert silently.
                if (clientID > 0)
                {
                    dlConnection.InsertEnterpriseMenu(clientID, ID_WELMERIA_UI, businessVerticalID);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// password and errorCode are ref parameters; errorCode is set by
        /// CheckRegistrationMailExists when the mail is already known.
        /// </summary>
        public long SaveRegisteredUsers(long ID, string fullName, string companyName, String email, String mobileNumber, ref string password, ref string errorCode)
        {

            try
            {
                long result = 0;
                DLADOConnection dlConnection = new DLADOConnection();
                // The GUID is both stored with the user and placed in the verification link, so it
                // is what ties the mail back to the registration.
                System.Guid VerificationGuid = System.Guid.NewGuid();
                // A status of 0 is the only case that registers; 1, 2 and 3 leave result at 0 and
                // set errorCode instead.
                if (CheckRegistrationMailExists(email, ref errorCode) == 0)
                {
                    result = SaveRegisteredUsers(ID, fullName, companyName, email, mobileNumber, password, VerificationGuid);
                    // The mail is sent only when the save reports at least 1; a save result of 0
                    // returns 0 with no mail sent.
                    if (result >= 1)
                    {
                        SendEmailVerification(ID, fullName, companyName, email, mobileNumber, VerificationGuid, ref password);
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
        /// Called by AccountActivation with an empty Email and the GUID, so the data layer is
        /// looked up by either key.
        /// </summary>
        public UserRegistration GetUserRegistrationDetails(string Email, string UniqueId)
        {
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                DataSet ds = dlConnection.GetUserRegistrationDetails(Email, UniqueId);
                UserRegistration objUser = new UserRegistration();
                // Keeps only the first row; no match gives null, which AccountActivation checks
                // for. Field<bool>, Field<long> and Field<Guid> throw if those cells are DBNull.
                objUser = ds.Tables[0].AsEnumerable().Select(item => new UserRegistration
                {
                    ID = item.Field<long>("ID"),

                    FullName = item.Field<string>("FullName"),
                    CompanyName = item.Field<string>("CompanyName"),
                    MailVerified = item.Field<bool>("MailVerified"),
                    LanguageId = item.Field<long>("LanguageId"),
                    UniqueGUID = item.Field<System.Guid>("GUID"),
                    Email = item.Field<string>("Email"),
                    PhoneNo = item.Field<string>("PhoneNo"),
                    Password = item.Field<string>("UserPassword"),
                }).FirstOrDefault();

                return objUser;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Plain pass-through to the data layer with the caller's GUID; it returns the data layer's
        /// result unchanged.
        /// </summary>
        public long SaveRegisteredUsers(long ID, String Fullname, string CompanyName, String Email, String PhoneNumber, string password, System.Guid VerificationGuid)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            return dlConnection.SaveRegisteredUsers(ID, Fullname, CompanyName, Email, PhoneNumber, password, VerificationGuid);
        }
        public bool SendEmailVerification(long ID, string FullName, string CompanyName, String Email, String PhoneNo, System.Guid verificationID, ref string password)
        {
            EmailBusiness emailBuiness = new EmailBusiness();
            string EmailName = FullName; string emailId = Email;
            // The link is the configured WEBUrl followed by the VerifyMail route and the GUID, so
            // WEBUrl must end with a slash or the route joins onto its last segment.
            string webUrl = ConfigurationManager.AppSettings["WEBUrl"] + "Registration/VerifyMail?UniqueId=" + verificationID;

            // With ID above 0 the record is saved again under the same GUID before the mail goes
            // out; with ID 0 or below nothing is saved here.
            if (ID > 0)
            {
                SaveRegisteredUsers(ID, FullName, CompanyName, Email, PhoneNo, password, verificationID);
            }

            // The user chose the password and knows it, so no mail carries it.
            return emailBuiness.SendEmailVerification(webUrl, EmailName, emailId, string.Empty);
        }

        /// <summary>
        /// Turns a verified registration into a working user: enterprise settings and registration
        /// are read by GUID, an employee is saved, and the remaining steps use the new user ID.
        /// </summary>
        public long AccountActivation(string UniqueGuid)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            UserRegistration enterpriceProperties = new UserRegistration();
            UserRegistration objUser = new UserRegistration();
            UserDetails userInfo = new UserDetails();
            BLUsers blUser = new BLUsers();
            EmailBusiness emailBuiness = new EmailBusiness();
            BLUserAddress blAddress = new BLUserAddress();
            long result = 0;
            // The enterprise settings come from EnterpriseCreation's first table, first row; no
            // row gives null.
            enterpriceProperties = dlConnection.EnterpriseCreation(UniqueGuid).Tables[0].AsEnumerable().Select(item => new UserRegistration
            {
                ClientId = item.Field<int>("ClientId"),
                VerticalId = item.Field<int>("VerticalId"),
                EntityId = item.Field<long>("EntityId"),
                ObjectId = item.Field<long>("ObjectId"),
                ProductId = item.Field<int>("ProductId"),
                RoleId = item.Field<int>("RoleId"),
                OrgHierarchyId = item.Field<long>("OrgHierarchyId"),
                DesignationId = item.Field<int>("DesignationId"),
                AccessLevelId = item.Field<int>("AccessLevelId"),
                ID_BusinessVertical = item.Field<long>("BusinessVerticalId")
            }).FirstOrDefault();
            objUser = GetUserRegistrationDetails(string.Empty, UniqueGuid);
            // Either lookup missing means activation stops here with 0, before any employee is
            // created.
            if (enterpriceProperties == null || objUser == null)
                return 0;

            // The single-item array passed to SaveEmployeeDetails holds the RoleId, the same value
            // used for ID_PI_UserGroup below.
            int?[] productIdList = { enterpriceProperties.RoleId };
            // UserID 0 marks a new employee for SaveEmployeeDetails; it is set to the real ID
            // after saving.
            userInfo.UserID = 0;
            userInfo.UserName = objUser.Email;
            userInfo.EmployeeName = objUser.FullName;
            // The GUID doubles as the employee code, making the code unique per registration.
            userInfo.EmployeeCode = UniqueGuid;
            userInfo.ShortName = objUser.FullName;
            userInfo.Sex = "True";
            userInfo.AccessLevelId = enterpriceProperties.AccessLevelId;
            userInfo.ClientPortalAccess = false;
            userInfo.DesignationId = enterpriceProperties.DesignationId;
            userInfo.EmailId = objUser.Email;
            userInfo.LanguageID = objUser.LanguageId;
            userInfo.ID_PI_UserGroup = Convert.ToInt64(enterpriceProperties.RoleId);
            userInfo.IsActive = true;
            userInfo.IsTecnico = true;
            userInfo.Telephone = objUser.PhoneNo;
            userInfo.ID_PI_OrgHierarchy = enterpriceProperties.OrgHierarchyId;
            userInfo.IsForceChangePassword = false;
            userInfo.ID_PI_Entity = enterpriceProperties.EntityId;
            // Address fields are blank strings, not null, because the same userInfo is saved as
            // the user's address below.
            userInfo.Address = string.Empty;
            userInfo.PostalCode = string.Empty;
            userInfo.County = string.Empty;
            userInfo.District = string.Empty;
            userInfo.Location = string.Empty;

            result = blUser.SaveEmployeeDetails(enterpriceProperties.ClientId, enterpriceProperties.VerticalId, userInfo, productIdList);
            // A result of 0 also passes this check and runs the follow-up steps, but then returns
            // 0, the same value as the failure path.
            if (result >= 0)
            {
                // The address save reads UserID from userInfo, so it must be set before
                // SaveUserAddress.
                userInfo.UserID = (int)result;
                blAddress.SaveUserAddress(userInfo);
                // Sets the password the user chose at registration, read back from the
                // registration row, and passes the language ID as int.
                blUser.GeneratePassword((int)result, enterpriceProperties.ClientId, enterpriceProperties.VerticalId, objUser.Password, (int)objUser.LanguageId, true, true);
                // Writes default product, entity, object and business vertical for the new user,
                // all taken from the enterprise settings.
                SetUserDefaultValues((int)result, enterpriceProperties.ProductId, enterpriceProperties.EntityId, enterpriceProperties.ObjectId, enterpriceProperties.ID_BusinessVertical);
                // As at registration, the mail does not carry the password.
                emailBuiness.SendEmailVerificationSuccess(objUser.FullName, objUser.Email, string.Empty);
                // The new user ID; the long result is cast to int for the calls above, so values
                // beyond the int range would not fit.
                return result;
            }
            return 0;
        }
        public List<ActivitySummary> GetActivitySummaryByProjectID(int ProjectID)
        {
            List<ActivitySummary> lstActivitySummary = new List<ActivitySummary>();
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                DataTable _dtAslReviewlst = new DataTable();


                // Returns a DataTable directly, so no table index is needed here.
                _dtAslReviewlst = dlConnection.GetActivitySummaryByProjectID(ProjectID);
                // Field<int> on ID_PI_BPMActivityStatus and DurationInterval throws if either is
                // DBNull; the date columns are nullable.
                lstActivitySummary = _dtAslReviewlst.AsEnumerable().Select(item => new ActivitySummary
                {
                    ActivityName = item.Field<string>("ActivityName"),
                    EmployeeName = item.Field<string>("EmployeeName"),
                    StartDate = item.Field<DateTime?>("StartDate"),
                    ActualStartDate = item.Field<DateTime?>("ActualStartDate"),
                    EndDate = item.Field<DateTime?>("EndDate"),
                    ActualCompletedDate = item.Field<DateTime?>("ActualCompletedDate"),
                    ActivityStatus = item.Field<string>("StatusDescription"),
                    ActivityComments = item.Field<string>("Observation"),
                    Id_PI_BPMActivityStatus = item.Field<int>("ID_PI_BPMActivityStatus"),
                    DurationInterval = item.Field<int>("DurationInterval"),
                    StatusCode = item.Field<string>("StatusCode"),
                    StatusText = item.Field<string>("StatusText"),
                }).ToList();

                return lstActivitySummary;
            }
            catch (WebFaultException<ExceptionContainer> weEx)
            {
                throw weEx;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this wraps the exception object itself rather than
                // its message.
                throw ExceptionContainer.PIException(ex, "GetActivitySummaryByProjectID");
            }
        }
        /// <summary>
        /// Builds the same kind of " AND " filter fragment as GetAllInspectionsListsPaging, without
        /// the branch or establishment filters, and passes it to the dashboard query with listCode.
        /// </summary>
        public DataSet GetDashboardData(int clientId, long ID_BusinessVerticals, int UserID, Nullable<int> ProductId, long EntityID, string listCode, BaseFilters filters)
        {
            try
            {
                string _filter = string.Empty;
                string _commonFilter = filters.commonFilter;
                string _historyFilter = string.Empty;
                // _commonFilter, _historyFilter and _divisionFilter are set but not passed to
                // GetDashboardData below.
                string _divisionFilter = string.Empty;
                DLADOConnection dlConnection = new DLADOConnection();

                if (!string.IsNullOrEmpty(filters.StartDate))
                {
                    // Day-first rewrite to match CONVERT style 103; filters.StartDate is
                    // overwritten on the passed object.
                    filters.StartDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.StartDate));
                    _filter += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate,PB.CreationDate)))) >= CONVERT(DATE, '" + filters.StartDate + "' , 103)";
                }
                if (!string.IsNullOrEmpty(filters.EndDate))
                {
                    filters.EndDate = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(filters.EndDate));
                    // Inclusive upper bound on the first non-null of inspection, start, schedule
                    // and creation dates.
                    _filter += " AND CONVERT(DATE,ISNULL(CE.InspectionDate, ISNULL(CE.StartDate, ISNULL(SC.ScheduleDate, PB.CreationDate)))) <= CONVERT(DATE, '" + filters.EndDate + "' , 103)";
                }
                if (!string.IsNullOrEmpty(filters.productID))
                {
                    _filter += " AND PB.PIServiceTypeID IN (" + ToSqlIdList(filters.productID) + ")";
                }
                if (!string.IsNullOrEmpty(filters.checklistID))
                {
                    _filter += " AND PS.ServiceId IN (" + ToSqlIdList(filters.checklistID) + ")";
                }
                // Only positive entity IDs filter; 0 means all entities.
                if (EntityID > 0)
                {
                    _filter += " AND PB.EntityId_PI_Entity = " + EntityID;
                }
                if (!string.IsNullOrEmpty(filters.objectIds))
                {
                    // Substring match on ParentsIDs, as in the inspection list.
                    _filter += " AND ES.ParentsIDs Like '%" + EscapeSqlLiteral(filters.objectIds) + "%'";
                }
                // ProductId may be null here, while filters.productID separately narrows by
                // service type through the filter text.
                return dlConnection.GetDashboardData(clientId, UserID, ProductId, _filter, listCode, filters.isShowClosedInspection, ID_BusinessVerticals);
            }
            catch (WebFaultException<ExceptionContainer> weEx)
            {
                throw weEx;
            }
            catch (Exception ex)
            {
                // An empty message re-throws the original; any other is wrapped with this method's
                // name.
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "GetDashboardData");
                }
                else
                    throw ex;
            }
        }

        public void SetUserDefaultValues(int userId, int productId, long entityId, long objectId, long businessverticalId)
        {
            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                // Called by AccountActivation after the employee and password exist, so the user
                // ID it receives is the new one.
                dlConnection.SetUserDefaultValues(userId, productId, entityId, objectId, businessverticalId);
            }
            catch (WebFaultException<ExceptionContainer> weEx)
            {
                throw weEx;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    throw ExceptionContainer.PIException(ex.Message, "SetUserDefaultValues");
                }
                else
                    throw ex;
            }
        }

        public DataSet GetChecklistPaging(long ProductId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {

            try
            {
                DLADOConnection dlConnection = new DLADOConnection();
                // filterCondition goes to the data layer as given; recordCount is passed by ref
                // and filled there.
                return dlConnection.GetChecklistListPaging(ProductId, filterCondition, pageSize, pageIndex, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> weEx)
            {
                throw weEx;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    // The name passed for the fault differs in case from the method name.
                    throw ExceptionContainer.PIException(ex.Message, "GetChecklistpaging");
                }
                throw ex;
            }
        }

        public int CheckRegistrationMailExists(string email, ref string errorCode)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            // The data layer returns a status code; 0 means the mail is free to register and
            // leaves errorCode unchanged.
            int mailStatus = dlConnection.CheckRegistrationMailExists(email);
            // 1 maps to UserMailNotExists, 2 to UserMailVerified and 3 to UserMailNotVerified; any
            // other non-zero status returns without setting errorCode.
            if (mailStatus == 1) errorCode = ErrorCode.ErrorType.UserMailNotExists.ToString();
            else if (mailStatus == 2) errorCode = ErrorCode.ErrorType.UserMailVerified.ToString();
            else if (mailStatus == 3) errorCode = ErrorCode.ErrorType.UserMailNotVerified.ToString();
            return mailStatus;
        }
        public int CheckRegistrationMailVerified(string email, ref string errorCode)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            // Only status 1 sets an error code here (UserMailNotVerified); every other status is
            // returned with errorCode unchanged.
            int mailStatus = dlConnection.CheckRegistrationMailVerified(email);
            if (mailStatus == 1) errorCode = ErrorCode.ErrorType.UserMailNotVerified.ToString();
            return mailStatus;
        }

        public BPMDefinitionActivites GetWorkflowActivityDetails(long? activityId)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            // A null table or one with no rows keeps the blank default object, so callers get an
            // object with null fields, not null.
            DataTable dtActivityInfo = null;
            BPMDefinitionActivites activityProperties = new BPMDefinitionActivites();
            dtActivityInfo = dlConnection.GetWorkflowActivityDetails(activityId);
            if (dtActivityInfo != null && dtActivityInfo.Rows.Count > 0)
            {
                // Only the first row is used; IsCommentsMandatory is read from the
                // CommentsMandatory column.
                activityProperties = dtActivityInfo.AsEnumerable().Select(item => new BPMDefinitionActivites
                {
                    AcceptLabelDescription = item.Field<string>("AcceptLabelDescription"),
                    RejectLabelDescription = item.Field<string>("RejectLabelDescription"),
                    SignNotRequired = item.Field<bool?>("SignNotRequired"),
                    TaskNotRequired = item.Field<bool?>("TaskNotRequired"),
                    IsCommentsMandatory = item.Field<bool?>("CommentsMandatory")
                }).FirstOrDefault();
            }
            return activityProperties;
        }

        public bool DeleteSupervisorRecord(int ID, long entityID)
        {
            DLADOConnection dlConnection = new DLADOConnection();
            // Pass-through; the boolean result comes straight from the data layer.
            return dlConnection.DeleteSupervisorRecord(ID, entityID);
        }
    }
}
