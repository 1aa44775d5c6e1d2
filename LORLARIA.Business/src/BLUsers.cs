/*
 * Manages employee users: it checks logins by re-encrypting the supplied password with details
 * from the stored record and comparing the result with the stored value. It also reads employee
 * records into UserDetails objects and saves or deletes employees together with their company,
 * business-vertical, role, access-level and organization links. All data access goes through
 * data-layer objects created once in the constructor and kept in readonly fields, so every call on
 * one instance shares them. Save methods validate first, write the employee row, then rewrite
 * dependent link rows keyed by the returned employee ID; password generation calls back into those
 * save methods. Async methods post JSON to an external API whose address and credentials come from
 * per-client configuration rows, and most failures are wrapped with
 * ExceptionContainer.PIException.
 */
#region USING DIRECTIVES

using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using PI.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Net.Http;
using CH.Business;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.ServiceModel.Web;
using Entity = LORLARIA.Entity;

#endregion

namespace LORLARIA.Business
{
    /// <summary>
    /// Derives from BaseBusiness, which supplies members used here without being declared in this
    /// class, such as GetCultureSetting, IsValidEmail and CreateRandomPassword.
    /// </summary>
    public class BLUsers : BaseBusiness
    {
        #region FIELDS

        // User
        private readonly IDLUsers _dlUser;

        // Addresses
        private readonly IDLEmployeeAddress _IDLEmployeeAddress;

        //CompanyUsers
        private readonly IDLCompanyUsers _IDLCompanyUsers;
        /// <summary>
        /// Links an employee to a business vertical; written by SaveBusinessVerticalUsers, removed
        /// by DeleteBusinessVerticalUsers and by DeleteEmployeeDetails for a single vertical.
        /// </summary>
        private readonly IDLBusinessVerticalUsers _IDLBusinessVerticalUsers;
        //UserProducts
        private readonly IDLUsersProduct _IDLUserProduct;

        // User Roles
        private readonly IDLUserRoles _IDLUserRoles;

        // User Entity
        private readonly IDLUserEntity _IDLUserEntity;

        // User Region
        private readonly IDLUsersRegions _IDLUserRegion;

        // User license
        private readonly IDLLicenseInfo _IDLLicenseInfo;

        // User Equipments
        private readonly IDLUserEquipments _IDLUserEquipments;
        /// <summary>
        /// Holds the employee-to-establishment rows; DeleteEmployeeDetails uses it to drop both
        /// establishment links and the user's saved grid columns.
        /// </summary>
        private readonly IDLUserEstablishment _IDLUserEstablishment;
        /// <summary>
        /// Password history store, read by GetPasswordExpiry and CheckHistoryPassword and cleared
        /// when an employee is deleted.
        /// </summary>
        private readonly IDLUserPasswordHistory _IDLUserPasswordHistory;
        /// <summary>
        /// Receives one row per call to InsertLoginLog.
        /// </summary>
        private readonly IDLLoginLog _IDLLoginLog;
		/// <summary>
		/// Per business vertical access level of an employee; read when listing or loading users
		/// and rewritten on every save.
		/// </summary>
		private readonly IDLUserAccessLevel _IDLUserAccessLevel;
        /// <summary>
        /// Used only by SaveUserProfile to rename the client record when a company name is
        /// supplied.
        /// </summary>
        private readonly IDLClientBasics _dLClientBasics;

        /// <summary>
        /// Used only by SaveUserProfile to rename the entity the employee belongs to.
        /// </summary>
        private readonly IDLEntity _dLEntity;

        #endregion FIELDS

        #region CONSTRUCTOR

        /// <summary>
        /// Every field is assigned here and nowhere else, with concrete data-layer classes, so each
        /// BLUsers instance owns its own set of data objects for the rest of its life.
        /// </summary>
        public BLUsers()
        {
            _dlUser = new DLUsers();

            _IDLEmployeeAddress = new DLUserAddress();
            _IDLCompanyUsers = new DLCompanyUsers();

            _IDLUserProduct = new DLUsersProduct();
            _IDLUserRegion = new DLUsersRegions();
            _IDLLicenseInfo = new DLLicenseInfo();
            _IDLUserEquipments = new DLUserEquipments();
            _IDLUserEntity = new DLUserEntity();
            _IDLUserEstablishment = new DLUserEstablishment();
            _IDLBusinessVerticalUsers = new DLBusinessVerticalUsers();
            _IDLLoginLog = new DLLoginLog();
            // The password-history interface is backed by DLUserPasswords, the class that
            // GetPasswordExpiry, CheckHistoryPassword and DeleteEmployeeDetails end up calling.
            _IDLUserPasswordHistory = new DLUserPasswords();
            _IDLUserRoles = new DLUserRoles();
            _IDLUserAccessLevel = new DLUserAccesslevels();
            _dLClientBasics = new DLClientBasics();
            _dLEntity = new DLEntity();
        }

        #endregion CONSTRUCTOR

        /// <summary>
        /// Works in two modes chosen by userId. With 0 it finds the employee by user name and
        /// password and then verifies the password itself; with a positive ID it loads the employee
        /// by ID and skips the password comparison, returning the details directly. The result is
        /// filled with the employee's designation name and, where exactly one choice exists, a
        /// default enterprise and vertical, plus the default product and checklist. Every failure
        /// leaves the method as an exception.
        /// </summary>
        public UserDetails ValidateLogin(string uName, string password, int userId)
        {
            CH_tblEmployeeBasics user = new CH_tblEmployeeBasics();
            UserDetails userDetails;
            string DesignationName = string.Empty;
            try
            {
                // Zero selects the credential lookup; any other value, including a negative one,
                // selects the lookup by ID, but only a positive value bypasses the password check
                // further down.
                if (userId == 0)
                {
                    user = _dlUser.GetValidEmployeeDetail(uName, password);
                }
                else
                {
                    user = _dlUser.GetValidEmployeeDetail(userId);
                }

                if (user != null)
                {
                    // Only an explicit false blocks here, and the inactive message is raised
                    // before any password work, so an inactive user learns the account is inactive
                    // even with a wrong password.
                    if (user.IsActive == false)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_UserInactive", "User is inactive"), "ValidateLogin");
                    }
                    string encryptedPwd = null;
                    string lastchar = null;
                    if (userId == 0)
                    {
                        if (user.Password != null && user.Password != string.Empty)
                        {
                           
                            // The stored value's final character is fed back into cryptData, so
                            // the recomputed value is built with the same trailing argument as the
                            // stored one; for a stored value ending in "k", lastchar becomes "k".
                            lastchar = user.Password.Substring(user.Password.Length - 1, 1);
                        }
                        else
                        {
                            // A user found by name whose stored password is null or empty has
                            // never had one set, so the login is refused before any encryption is
                            // tried.
                            throw ExceptionContainer.PIException("Password not generated", "ValidateLogin");
                        }
                    }
                    if (userId == 0)
                    {
                      
                        // The same four inputs must be used when the password is stored;
                        // GeneratePassword uses employee ID and user name too, so renaming a user
                        // changes what this call produces for the same plain password.
                        encryptedPwd = LORLARIA.Security.Encrypt.cryptData(password, user.EmployeeId.ToString(), user.UserName, lastchar);
                    }
                    // The designation name is looked up before the password is judged, so it is
                    // fetched even for a login that is then rejected.
                    if (user.DesignationId != null)
                    {
                        DesignationName = _dlUser.GetDesignationName(Convert.ToInt32(user.DesignationId));
                    }

                    // Name-mode logins need the recomputed value to equal the stored one exactly;
                    // ID-mode logins with a positive userId pass on the ID alone. The IsActive
                    // test repeats the earlier check for the comparison branch.
                    if ((encryptedPwd == user.Password && user.IsActive != false) || userId > 0)
                    {
                        // An AccessLevelId of 1 routes to GetAdminEmployee; every other value,
                        // null included, goes to GetEmployee.
                        if (user.AccessLevelId == 1)
                        {
                            userDetails = _dlUser.GetAdminEmployee(user.EmployeeId);
                        }
                        else
                        {
                            userDetails = _dlUser.GetEmployee(user.EmployeeId);
                        }
                        if (userDetails != null)
                        {
                            List<Lookup> enterpriseList = _dlUser.GetEnterprise(user.EmployeeId);
                            // An enterprise is preselected only when the employee belongs to
                            // exactly one; with zero or several enterprises EnterpriseId is set to
                            // 0 and nothing further is defaulted.
                            if (enterpriseList.Count == 1)
                            {
                                userDetails.EnterpriseId = (from a in enterpriseList select a.Value).FirstOrDefault();
                            }
                            else
                            {
                                userDetails.EnterpriseId = 0;
                            }
                            // Verticals are looked up only after an enterprise was chosen, and the
                            // same single-match rule applies: one vertical fills VerticalId, none
                            // or several leave it 0.
                            if (userDetails.EnterpriseId > 0)
                            {
                                List<Lookup> verticalList = GetVerticals((int)userDetails.EnterpriseId);
                                if (verticalList.Count == 1)
                                {
                                    userDetails.VerticalId = (from a in verticalList select a.Value).FirstOrDefault();
                                }
                                else
                                {
                                    userDetails.VerticalId = 0;
                                }
                            }
                            // Only the first default product/checklist row is used; if the
                            // employee has none, UserDefaultProduct and UserDefaultChecklist keep
                            // whatever the employee lookup set.
                            var userDefaultProduct = (from a in _dlUser.GetUsersDefaultProductChecklist(user.EmployeeId)
                                                      select new UserSettings
                                                      {
                                                          EmployeeServicesId = a.EmployeeServicesId,
                                                          ID_PI_TblMasterServiceType = a.ID_PI_TblMasterServiceType,
                                                          ServiceTypeId_CH_tblMastServiceType = a.ServiceTypeId_CH_tblMastServiceType
                                                      }).FirstOrDefault();
                            if (userDefaultProduct != null)
                            {
                                userDetails.UserDefaultProduct = userDefaultProduct.ID_PI_TblMasterServiceType;
                                userDetails.UserDefaultChecklist = userDefaultProduct.ServiceTypeId_CH_tblMastServiceType;
                            }
                        }
                        // Runs even when neither employee lookup returned details; in that case
                        // userDetails is null, this assignment throws, and the general catch turns
                        // it into a PIException.
                        userDetails.Designation = DesignationName;
                        return userDetails;
                    }
                    else
                    {
                        // Reached when the recomputed password differs from the stored one; the
                        // message does not say whether the name or the password was wrong.
                        throw ExceptionContainer.PIException(Translation.GetString("msg_CheckUsernamePassword", "Please check the Username and Password"), "ValidateLogin");
                    }
                }
                else
                {
                    // Reached when no employee matched the name/password or the ID.
                    throw ExceptionContainer.PIException(Translation.GetString("msg_CheckUsername", "Please check the  Username"), "ValidateLogin");
                }
            }
            catch (WebFaultException<ExceptionContainer> webFaultException)
            {
                // Already-built faults are rethrown as they are so the translated message reaches
                // the caller; any other exception is wrapped below.
                throw webFaultException;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "ValidateLogin");
            }
        }

        /// <summary>
        /// Answers whether the employee must change password at next login. A missing employee, a
        /// null flag or any exception, including a data failure, all yield false, so callers cannot
        /// tell "not required" from "lookup failed".
        /// </summary>
        public bool IsForceChangedPassword(int userId)
        {
            try
            {
                UserDetails user = _dlUser.GetEmployee(userId);
                if (user != null)
                {
                    return user.IsForceChangePassword ?? false;
                }
                return false;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Repeats the name-and-password check of ValidateLogin but returns every UserDetails row
        /// from GetEmployeeList for the matched employee. Inactive users are not named as such: the
        /// IsActive test sits inside the comparison, so they get the generic username/password
        /// message. Its messages are plain text, not translation lookups.
        /// </summary>
        public List<UserDetails> ValidateLoginlist(string uName, string password)
        {
            try
            {
                CH_tblEmployeeBasics user = new CH_tblEmployeeBasics();
                user = _dlUser.GetValidEmployeeDetail(uName, password);

                if (user != null)
                {
                    string lastchar = null;
                    if (user.Password != null && user.Password != string.Empty)
                    {
                        // Same trailing-character rule as ValidateLogin: the last character of the
                        // stored value becomes cryptData's fourth argument.
                        lastchar = user.Password.Substring(user.Password.Length - 1, 1);
                    }
                    else
                    {
                        throw ExceptionContainer.PIException("Password not generated", "ValidateLoginlist");
                    }
                    var encryptedPwd = LORLARIA.Security.Encrypt.cryptData(password, user.EmployeeId.ToString(), user.UserName, lastchar);
                    if (encryptedPwd == user.Password && user.IsActive != false)
                    {
                        List<UserDetails> userDetails = _dlUser.GetEmployeeList(user.EmployeeId);
                        return userDetails;
                    }
                    else
                    {
                        throw ExceptionContainer.PIException("Please check the Username and Password", "ValidateLoginlist");
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException("Please check the  Username", "ValidateLoginlist");
                }
            }
            catch (WebFaultException<ExceptionContainer> webFaultException)
            {
                // Unlike ValidateLogin, an already-built fault is rebuilt from its detail message
                // so the method name passed here tags it.
                throw ExceptionContainer.PIException(webFaultException.Detail.Message, "ValidateLoginlist");
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "ValidateLoginlist");
            }
        }

        /// <summary>
        /// Writes one login record stamped with UTC time and returns true; there is no try block,
        /// so a failure from Add reaches the caller unwrapped.
        /// </summary>
        public Boolean InsertLoginLog(string userName, int userId, string accessFrom, string IPAddress)
        {
            PI_LoginLog objLoginLog = new PI_LoginLog();
            objLoginLog.UserId = userId;
            objLoginLog.UserName = userName;
            objLoginLog.AccessFrom = accessFrom;
            objLoginLog.IPAddress = IPAddress;
            objLoginLog.DateTime = DateTime.UtcNow;
            _IDLLoginLog.Add(objLoginLog);
            return true;
        }

        /// <summary>
        /// Returns the enterprises the user belongs to; ValidateLogin uses the same call and only
        /// preselects when it returns exactly one entry.
        /// </summary>
        public List<Lookup> GetEnterprise(int pUserId)
        {
            try
            {
                return _dlUser.GetEnterprise(pUserId);
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "InsertLoginLog");
            }
        }

        /// <summary>
        /// Returns whatever GetPasswordPeriodic reports for the user, passing a local false and a
        /// literal false as its second and third arguments.
        /// </summary>
        public Boolean GetPasswordExpiry(int pUserId)
        {
            try
            {
                bool validPassword = false;
                return _IDLUserPasswordHistory.GetPasswordPeriodic(pUserId, validPassword, false);
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "GetPasswordExpiry");
            }
        }

        /// <summary>
        /// Returns the verticals of an enterprise; ValidateLogin calls it to decide whether a
        /// single vertical can be preselected.
        /// </summary>
        public List<Lookup> GetVerticals(int pEnterpriseId)
        {
            try
            {
                return _dlUser.GetVerticals(pEnterpriseId);
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "GetVerticals");
            }
        }

        /// <summary>
        /// Passes straight through to the data layer; any exception is rethrown without wrapping.
        /// </summary>
        public List<Lookup> GetTechnico()
        {
            try
            {
                return _dlUser.GetTechnico();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Maps a language ID to its code through the data layer, rethrowing failures unwrapped.
        /// </summary>
        public string GetLanguageCode(int LanguageID)
        {
            try
            {
                return _dlUser.GetLanguageCode(LanguageID);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// GetCultureSetting comes from BaseBusiness; this method only exposes it for a client ID.
        /// </summary>
        public string GetCurrentCulture(int ClientID)
        {
            try
            {
                return GetCultureSetting(ClientID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The data layer does the filtering and paging and sets RecordCount through the ref
        /// parameter; this method then reorders the returned page and builds one UserDetails per
        /// row. Because sorting happens here, it orders only the rows of the current page, not the
        /// whole result set.
        /// </summary>
        public List<UserDetails> GetAllEmployeeListPaging(long businessverticalId, int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int ActiveMode, bool isAdmin, int UserID)
        {
            try
            {
                List<CH_tblEmployeeBasics> enterprises = _dlUser.GetAllEmployeesListPaging(businessverticalId, ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount, ActiveMode, isAdmin, UserID);
                // The sort string must match one of these texts exactly; anything else, including
                // null, a different case or "EmployeeCode DESC", falls to ascending EmployeeCode.
                // For example "UserName DESC" orders the page by UserName descending.
                switch (jtSorting)
                {
                    case "EmployeeName ASC":
                        enterprises = enterprises.OrderBy(a => a.EmployeeName).ToList();
                        break;
                    case "EmployeeName DESC":
                        enterprises = enterprises.OrderByDescending(a => a.EmployeeName).ToList();
                        break;
                    case "UserName ASC":
                        enterprises = enterprises.OrderBy(a => a.UserName).ToList();
                        break;
                    case "UserName DESC":
                        enterprises = enterprises.OrderByDescending(a => a.UserName).ToList();
                        break;
                    case "EmailId ASC":
                        enterprises = enterprises.OrderBy(a => a.EmailId).ToList();
                        break;
                    case "EmailId DESC":
                        enterprises = enterprises.OrderByDescending(a => a.EmailId).ToList();
                        break;
                    case "Telephone ASC":
                        enterprises = enterprises.OrderBy(a => a.Telephone).ToList();
                        break;
                    case "Telephone DESC":
                        enterprises = enterprises.OrderByDescending(a => a.Telephone).ToList();
                        break;

                    default:
                        enterprises = enterprises.OrderBy(a => a.EmployeeCode).ToList();
                        break;
                }

                // Each row triggers three extra lookups: its access level for this business
                // vertical, its designation name and its organization ID, so a page of 25 rows
                // makes 75 additional data calls. The access-level lookup's result is dereferenced
                // directly, so it must return an object for every listed employee.
                List<UserDetails> objUser = enterprises.Select(a => new UserDetails
                {
                    UserName = a.UserName,
                    UserID = a.EmployeeId,
                    LanguageID = a.Id_Language,
                    AccessLevelId = _IDLUserAccessLevel.GetAccessLevelByUserID(a.EmployeeId, businessverticalId).AccesslevelId_ch_tblAccesslevel,
                    ClientPortalAccess = a.ClientPortalAccess,
                    ColorCode = a.ColorCode,
                    EmployeeCode = a.EmployeeCode,
                    CreateUserId = a.CreateUserId,
                    CreationDate = a.CreationDate,
                    DateOfBirth = a.DateOfBirth,
                    DesignationId = a.DesignationId,
                    EmailId = a.EmailId,
                    EmployeeName = a.EmployeeName,
                    ID_Employees_DefaultSalesman = a.ID_Employees_DefaultSalesman,
                    ID_PI_UserGroup = a.ID_PI_UserGroup,
                    IncludeNotification = a.IncludeNotification,
                    InvoiceSeries = a.InvoiceSeries,
                    IsActive = a.IsActive,
                    IsSalesman = a.IsSalesman,
                    IsTecnico = a.IsTecnico,
                    MaximumCarga = a.MaximumCarga,
                    ModifiedDate = a.ModifiedDate,
                    ModifiedUserId = a.ModifiedUserId,
                    NeedReportCompletedAlert = a.NeedReportCompletedAlert,
                    PackageCode = a.PackageCode,
                    Password = a.Password,
                    Profile = a.Profile,
                    RelgestAccess = a.RelgestAccess,
                    Sex = a.Sex,
                    ShortName = a.ShortName,
                    Sign_Image_Url = a.Sign_Image_Url,
                    TechnicoTypeId = a.TechnicoTypeId,
                    Telephone = a.Telephone,
                    VATPercent = a.VATPercent,
                    Designation = _dlUser.GetDesignationName(a.DesignationId.GetValueOrDefault(0)),
                    IsForceChangePassword = a.IsForceChangePassword,
                    ID_PI_OrgHierarchy = _dlUser.GetEmployeeOrganizationID(a.EmployeeId,businessverticalId),
                    ERP_UserId = a.ERP_UserId,
                }).ToList();

                return objUser;
            }
            catch (WebFaultException<ExceptionContainer> exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        /// <summary>
        /// Overload for listing users against an object: besides RecordCount, the data layer
        /// reports ActiveCount through a ref parameter. Rows already arrive as UserDetails and are
        /// re-sorted with the same rules as the other overload, then reduced to identifying fields
        /// and the IsObjectAccessUser and IsUserEstablishment flags.
        /// </summary>
        public List<UserDetails> GetAllEmployeeListPaging(int ClientID, int ObjectID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int ActiveMode, ref long ActiveCount)
        {
            try
            {
                List<UserDetails> enterprises = _dlUser.GetAllEmployeesListPaging(ClientID, ObjectID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount, ActiveMode, ref ActiveCount);
                switch (jtSorting)
                {
                    case "EmployeeName ASC":
                        enterprises = enterprises.OrderBy(a => a.EmployeeName).ToList();
                        break;
                    case "EmployeeName DESC":
                        enterprises = enterprises.OrderByDescending(a => a.EmployeeName).ToList();
                        break;
                    case "UserName ASC":
                        enterprises = enterprises.OrderBy(a => a.UserName).ToList();
                        break;
                    case "UserName DESC":
                        enterprises = enterprises.OrderByDescending(a => a.UserName).ToList();
                        break;
                    case "EmailId ASC":
                        enterprises = enterprises.OrderBy(a => a.EmailId).ToList();
                        break;
                    case "EmailId DESC":
                        enterprises = enterprises.OrderByDescending(a => a.EmailId).ToList();
                        break;
                    case "Telephone ASC":
                        enterprises = enterprises.OrderBy(a => a.Telephone).ToList();
                        break;
                    case "Telephone DESC":
                        enterprises = enterprises.OrderByDescending(a => a.Telephone).ToList();
                        break;
                    default:
                        enterprises = enterprises.OrderBy(a => a.EmployeeCode).ToList();
                        break;
                }
                // Builds new objects holding only the nine listed fields, so any other values the
                // data layer placed on the rows are left out of the result.
                List<UserDetails> objUser = enterprises.Select(a => new UserDetails
                {
                    UserID = a.UserID,
                    EmployeeCode = a.EmployeeCode,
                    EmployeeName = a.EmployeeName ,
                    UserName = a.UserName ,
                    EmailId = a.EmailId ,
                    Telephone = a.Telephone,
                    IsActive = a.IsActive,
                    IsObjectAccessUser = a.IsObjectAccessUser,
                    IsUserEstablishment = a.IsUserEstablishment
                }).ToList();
                return objUser;
            }
            catch (WebFaultException<ExceptionContainer> exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Copies a stored employee row into UserDetails, adding the designation name from a
        /// separate lookup. AccessLevelId is not filled because access levels are per business
        /// vertical; use GetEmployeeDetailsByID with a vertical for that. A missing row or an
        /// EmployeeId of 0 or less raises "Invalid User ID".
        /// </summary>
        public UserDetails GetEmployeeByID(int ID)
        {
            try
            {
                CH_tblEmployeeBasics employee = _dlUser.GetEmployeeByID(ID);
                if (employee != null && employee.EmployeeId > 0)
                {
                    UserDetails objUser = new UserDetails
                    {
                        UserName = employee.UserName,
                        UserID = employee.EmployeeId,
                        LanguageID = employee.Id_Language,
                        ClientPortalAccess = employee.ClientPortalAccess,
                        ColorCode = employee.ColorCode,
                        EmployeeCode = employee.EmployeeCode,
                        CreateUserId = employee.CreateUserId,
                        CreationDate = employee.CreationDate,                      
                        DateOfBirth = employee.DateOfBirth,
                        DesignationId = employee.DesignationId,
                        EmailId = employee.EmailId,
                        EmployeeName = employee.EmployeeName,
                        ID_Employees_DefaultSalesman = employee.ID_Employees_DefaultSalesman,
                        ID_PI_UserGroup = employee.ID_PI_UserGroup,
                        IncludeNotification = employee.IncludeNotification,
                        InvoiceSeries = employee.InvoiceSeries,
                        IsActive = employee.IsActive,
                        IsSalesman = employee.IsSalesman,
                        IsTecnico = employee.IsTecnico,
                        MaximumCarga = employee.MaximumCarga,
                        ModifiedDate = employee.ModifiedDate,
                        ModifiedUserId = employee.ModifiedUserId,
                        NeedReportCompletedAlert = employee.NeedReportCompletedAlert,
                        PackageCode = employee.PackageCode,
                        Password = employee.Password,
                        Profile = employee.Profile,
                        RelgestAccess = employee.RelgestAccess,
                        Sex = employee.Sex,
                        ShortName = employee.ShortName,
                        Sign_Image_Url = employee.Sign_Image_Url,
                        TechnicoTypeId = employee.TechnicoTypeId,
                        Telephone = employee.Telephone,
                        VATPercent = employee.VATPercent,
                        Designation = _dlUser.GetDesignationName(employee.DesignationId.GetValueOrDefault(0)),
                        IsForceChangePassword = employee.IsForceChangePassword,
                        ID_PI_Entity = employee.ID_PI_Entity,
                        ID_PI_Establishment = employee.ID_PI_Establishment,
                        ERP_UserId = employee.ERP_UserId
                    };
                    return objUser;
                }
                throw ExceptionContainer.PIException("Invalid User ID", "GetEmployeeByID");
            }
            catch (WebFaultException<ExceptionContainer> webFaultException)
            {
                throw webFaultException;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "GetEmployeeByID");
            }
        }

        /// <summary>
        /// Loads the employee and, only when businessverticalId is positive, overwrites
        /// AccessLevelId, AccessLevelDescription and ID_PI_OrgHierarchy with the values stored for
        /// that vertical; with 0 the data-layer object is returned as it came.
        /// </summary>
        public UserDetails GetEmployeeDetailsByID(long businessverticalId, int ID)
        {
            UserDetails user = new UserDetails();
            user = _dlUser.GetEmployeeDetailsByID(ID);
            if (businessverticalId > 0)
            {
                // The access-level result is dereferenced directly, so the employee must have an
                // access-level row for this vertical.
                user.AccessLevelId = _IDLUserAccessLevel.GetAccessLevelByUserID(user.UserID, businessverticalId).AccesslevelId_ch_tblAccesslevel;
                user.AccessLevelDescription = _IDLUserAccessLevel.GetAccessLevelDescriptionByUserID(user.UserID, businessverticalId);
                user.ID_PI_OrgHierarchy = _dlUser.GetEmployeeOrganizationID(user.UserID, businessverticalId);
            }
            return user;
        }

        /// <summary>
        /// Returns the user-group IDs assigned to the user, one array element per role row in the
        /// order the data layer returns them; no roles gives an empty array.
        /// </summary>
        public Int64[] GetEmployeeRolesByID(int ID)
        {
            List<PI_EmployeeUserGroups> roleIds = new List<PI_EmployeeUserGroups>();
            roleIds = _IDLUserRoles.GetRolesByUserID(ID);
            Int64[] roles = new Int64[roleIds.Count()];
            for (int i = 0; i < roleIds.Count; i++)
            {
                roles[i] = Convert.ToInt64(roleIds[i].ID_PI_UserGroup);
            }

            return roles;
        }

        /// <summary>
        /// Passes straight through; no sorting or mapping happens here.
        /// </summary>
        public List<UserDetails> GetAllEmployee(long businessverticalId,int ClientId)
        {
            return _dlUser.GetAllEmployee(businessverticalId,ClientId);
        }

        /// <summary>
        /// Creates or updates an employee and then rebuilds its links for the client's business
        /// vertical. A UserID of 0 means insert, a positive one means update. Validation runs first
        /// in a fixed order: user code, user name, email presence, email format, email uniqueness,
        /// each raising its own translated message. After the row is written, company and vertical
        /// links are upserted, roles are replaced when a roles array is given, and the access level
        /// and organization link for the vertical are always replaced by what userData carries.
        /// </summary>
        public Int64 SaveEmployeeDetails(int ClientID, long VerticalId, UserDetails userData, int?[] roles)
        {
            try
            {
                CH_tblEmployeeBasics employee = new CH_tblEmployeeBasics();
                // Each duplicate check receives the UserID along with the value, and any count
                // above zero rejects the save before anything is written.
                if (_dlUser.CheckDuplicateUserCode(userData.EmployeeCode, userData.UserID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_DuplicateUserCode", "User Code is already in use. Please try some other Code"), "SaveEmployeeDetails");
                }

                if (_dlUser.CheckDuplicateUserName(userData.UserName, userData.UserID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_DuplicateUserName", "User name is already in use. Please try some other name"), "SaveEmployeeDetails");
                }

                // Email is mandatory here, so the format and uniqueness checks that follow always
                // see a non-empty value.
                if (string.IsNullOrEmpty(userData.EmailId))
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_EmailMandatory", "Email ID is Mandatory,Please Introduce a value."), "SaveEmployeeDetails");
                }

                if (!string.IsNullOrEmpty(userData.EmailId) && !IsValidEmail(userData.EmailId))
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidEmail", "Invalid Email ID. Please enter valid Email address"), "SaveEmployeeDetails");
                }

                if (!string.IsNullOrEmpty(userData.EmailId) && _dlUser.CheckUniqueEmailID(userData.UserID, userData.EmailId) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_DulpicateEmail", "Email ID is already in use. Please enter some other Email ID"), "SaveEmployeeDetails");
                }

                if (userData.UserID > 0)
                {
                    // An existing row is loaded first so that columns not copied below, such as
                    // AccessAllEntities, keep their stored values; the creation stamps are left
                    // untouched on update.
                    employee = _dlUser.GetEmployeeByID(userData.UserID);
                    employee.ModifiedDate = DateTime.Now;
                    employee.ModifiedUserId = userData.ModifiedUserId;
                }
                else
                {
                    employee.CreateUserId = userData.CreateUserId;
                    employee.CreationDate = DateTime.Now;
                }
                // Copies every editable field from userData. Unlike SaveUserDetails, AccessLevelId
                // and ID_PI_OrgHierarchy are not put on the employee row here; they are stored in
                // their own link tables further down, while entity, establishment and ERP fields
                // are copied.
                employee.EmployeeId = userData.UserID;
                employee.EmployeeName = userData.EmployeeName;
                employee.EmployeeCode = userData.EmployeeCode;
                employee.ShortName = userData.ShortName;
                employee.UserName = userData.UserName;
                employee.Sex = userData.Sex;
                employee.ClientPortalAccess = userData.ClientPortalAccess;
                employee.ColorCode = userData.ColorCode;
                employee.DesignationId = userData.DesignationId;
                employee.EmailId = userData.EmailId;
                employee.ID_Employees_DefaultSalesman = userData.ID_Employees_DefaultSalesman;
                employee.Id_Language = userData.LanguageID;
                employee.ID_PI_UserGroup = userData.ID_PI_UserGroup;
                employee.IncludeNotification = userData.IncludeNotification;
                employee.InvoiceSeries = userData.InvoiceSeries;
                employee.IsActive = userData.IsActive;
                employee.IsSalesman = userData.IsSalesman;
                employee.IsTecnico = userData.IsTecnico;
                employee.MaximumCarga = userData.MaximumCarga;
                employee.NeedReportCompletedAlert = userData.NeedReportCompletedAlert;
                employee.PackageCode = userData.PackageCode;
                employee.Profile = userData.Profile;
                employee.RelgestAccess = userData.RelgestAccess;
                employee.TechnicoTypeId = userData.TechnicoTypeId;
                employee.Telephone = userData.Telephone;
                employee.VATPercent = userData.VATPercent;
                employee.Sign_Image_Url = userData.Sign_Image_Url;
                employee.IsForceChangePassword = userData.IsForceChangePassword;
                employee.ID_PI_Entity = userData.ID_PI_Entity;
                employee.ID_PI_Establishment = userData.ID_PI_Establishment;
                employee.Entity_ERP_Code = userData.Entity_ERP_Code;
                employee.ERP_UserId = userData.ERP_UserId;

                // A blank password keeps the stored value on update; for a new user it leaves
                // Password unset, which later makes a name-based login fail with "Password not
                // generated".
                if (!string.IsNullOrEmpty(userData.Password))
                {
                    employee.Password = userData.Password;
                }

                // Both calls return the employee ID, which every later step uses as the key for
                // link rows; new users start without access to all entities or establishments.
                if (employee.EmployeeId > 0)
                {
                    employee.EmployeeId = _dlUser.UpdateData(employee);
                }
                else
                {
                    employee.AccessAllEntities = false;
                    employee.AccessAllEstablishments = false;
                    employee.EmployeeId = _dlUser.InsertData(employee);
                }
                // The business vertical ID is resolved from client and vertical once and then keys
                // the vertical link, roles, access level and organization rows.
                long businessverticalId = new BLBusinessVerticals().GetBusinessVerticalId(ClientID, VerticalId);
                // Company and vertical links are upserted only when the write produced a positive
                // ID.
                if (employee.EmployeeId > 0)
                {
                    SaveCompanyUsers(employee.EmployeeId, ClientID);
                    SaveBusinessVerticalUsers(employee.EmployeeId, businessverticalId);
                }

                // Products and regions are removed only when IsTecnico is explicitly false; true
                // or null leaves them in place.
                if (employee.IsTecnico == false)
                {
                    _IDLUserProduct.DeleteAllProductsBuUserID(employee.EmployeeId);
                    _IDLUserRegion.DeleteAllRegionsByUserID(employee.EmployeeId);
                }


                // A null roles array leaves existing roles untouched, which GeneratePassword
                // relies on. Any non-null array first deletes the user's roles for this vertical,
                // and new rows are written only when the first element has a value; so an empty
                // array or one starting with null removes all roles. For roles {3, 7} two rows are
                // inserted, with role IDs 3 and 7.
                if (roles != null)
                {
                    _IDLUserRoles.DeleteAllRolesByUserID(employee.EmployeeId, businessverticalId);
                    List<PI_EmployeeUserGroups> lstEmployeeRoles = new List<PI_EmployeeUserGroups>();
                    if (roles.Length > 0 && roles[0] != null)
                    {
                        foreach (var role in roles)
                        {
                            // Every element after the first must also have a value, since Value on
                            // a null element throws and the whole save reports a failure after the
                            // deletion has already run.
                            int roleId = role.Value;
                            PI_EmployeeUserGroups roleData = new PI_EmployeeUserGroups();
                            roleData.EmployeeId_CH_tblEmployeeBasics = employee.EmployeeId;
                            roleData.ID_PI_UserGroup = Convert.ToInt64(roleId);

                            roleData.ModifiedDate = DateTime.Now;
                            roleData.ModifierUserId = userData.ModifiedUserId;
                            roleData.CreationDate = DateTime.Now;
                            roleData.CreatorUserId = userData.CreateUserId;
                            lstEmployeeRoles.Add(roleData);
                        }

                        _IDLUserRoles.SaveRolesByUserID(lstEmployeeRoles);
                    }
                }

                // The access level for this vertical is always deleted and only re-added when
                // userData carries one, so saving with a null AccessLevelId removes the user's
                // access level for the vertical.
                _IDLUserAccessLevel.DeleteAccessLevelByUserID(employee.EmployeeId, businessverticalId);

                if (userData.AccessLevelId != null)
                {
                    PI_EmployeeAccessLevels accessLevel = new PI_EmployeeAccessLevels();
                    accessLevel.AccesslevelId_ch_tblAccesslevel = userData.AccessLevelId;
                    accessLevel.EmployeeId_ch_tblEmployeeBasics = employee.EmployeeId;
                    accessLevel.CreationDate = DateTime.Now;
                    accessLevel.CreatorUserId = userData.CreateUserId == null ? (Int64?)null : Convert.ToInt64(userData.CreateUserId);
                    _IDLUserAccessLevel.Add(accessLevel);
                }

                // Same replace rule for the organization link: always deleted for the vertical,
                // re-added only when ID_PI_OrgHierarchy has a value.
                _dlUser.DeleteEmployeeOrganizationID(employee.EmployeeId, businessverticalId);
                if (userData.ID_PI_OrgHierarchy != null)
                {
                    PI_EmployeeOrgHierarchy emnployeeOrganization = new PI_EmployeeOrgHierarchy();
                    emnployeeOrganization.ID_PI_OrgHierarchy = userData.ID_PI_OrgHierarchy;
                    emnployeeOrganization.EmployeeId_ch_tblEmployeeBasics = employee.EmployeeId;
                    emnployeeOrganization.CreationDate = DateTime.Now;
                    emnployeeOrganization.CreatorUserId = userData.CreateUserId == null ? (Int64?)null : Convert.ToInt64(userData.CreateUserId);
                    _dlUser.AddEmployeeOrganization(emnployeeOrganization);
                }


                return employee.EmployeeId;
            }
            catch (WebFaultException<ExceptionContainer> webFaultException)
            {
                throw webFaultException;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "SaveEmployeeDetails");
            }
        }

        /// <summary>
        /// Variant of SaveEmployeeDetails with the same validation and insert/update logic but
        /// different side effects. It puts AccessLevelId and ID_PI_OrgHierarchy on the employee
        /// row, does not copy entity, establishment or ERP fields, and does not create company or
        /// vertical links. Roles are replaced whenever the array is non-null, and the access level
        /// and organization link are replaced only when userData provides a new value, otherwise
        /// left as stored.
        /// </summary>
        public Int64 SaveUserDetails(int clientId, long verticalId, UserDetails userData, int[] roles)
        {
            try
            {
                CH_tblEmployeeBasics employee = new CH_tblEmployeeBasics();
                if (_dlUser.CheckDuplicateUserCode(userData.EmployeeCode, userData.UserID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_DuplicateUserCode", "User Code is already in use. Please try some other Code"), "SaveUserDetails");
                }

                if (_dlUser.CheckDuplicateUserName(userData.UserName, userData.UserID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_DuplicateUserName", "User name is already in use. Please try some other name"), "SaveUserDetails");
                }

                if (string.IsNullOrEmpty(userData.EmailId))
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_EmailMandatory", "Email ID is Mandatory,Please Introduce a value."), "SaveUserDetails");
                }

                if (!string.IsNullOrEmpty(userData.EmailId) && !IsValidEmail(userData.EmailId))
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidEmail", "Invalid Email ID. Please enter valid Email address"), "SaveUserDetails");
                }

                if (!string.IsNullOrEmpty(userData.EmailId) && _dlUser.CheckUniqueEmailID(userData.UserID, userData.EmailId) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_DulpicateEmail", "Email ID is already in use. Please enter some other Email ID"), "SaveUserDetails");
                }

                if (userData.UserID > 0)
                {
                    employee = _dlUser.GetEmployeeByID(userData.UserID);
                    employee.ModifiedDate = DateTime.Now;
                    employee.ModifiedUserId = userData.ModifiedUserId;
                }
                else
                {
                    employee.CreateUserId = userData.CreateUserId;
                    employee.CreationDate = DateTime.Now;
                }
                employee.EmployeeId = userData.UserID;
                employee.EmployeeName = userData.EmployeeName;
                employee.EmployeeCode = userData.EmployeeCode;
                employee.ShortName = userData.ShortName;
                employee.UserName = userData.UserName;
                employee.Sex = userData.Sex;
                employee.AccessLevelId = userData.AccessLevelId;
                employee.ClientPortalAccess = userData.ClientPortalAccess;
                employee.ColorCode = userData.ColorCode;
                employee.DesignationId = userData.DesignationId;
                employee.EmailId = userData.EmailId;
                employee.ID_Employees_DefaultSalesman = userData.ID_Employees_DefaultSalesman;
                employee.Id_Language = userData.LanguageID;
                employee.ID_PI_UserGroup = userData.ID_PI_UserGroup;
                employee.IncludeNotification = userData.IncludeNotification;
                employee.InvoiceSeries = userData.InvoiceSeries;
                employee.IsActive = userData.IsActive;
                employee.IsSalesman = userData.IsSalesman;
                employee.IsTecnico = userData.IsTecnico;
                employee.MaximumCarga = userData.MaximumCarga;
                employee.NeedReportCompletedAlert = userData.NeedReportCompletedAlert;
                employee.PackageCode = userData.PackageCode;
                employee.Profile = userData.Profile;
                employee.RelgestAccess = userData.RelgestAccess;
                employee.TechnicoTypeId = userData.TechnicoTypeId;
                employee.Telephone = userData.Telephone;
                employee.VATPercent = userData.VATPercent;
                employee.Sign_Image_Url = userData.Sign_Image_Url;
                employee.IsForceChangePassword = userData.IsForceChangePassword;
                employee.ID_PI_OrgHierarchy = userData.ID_PI_OrgHierarchy;

                // As in SaveEmployeeDetails, an empty password keeps the stored one on update.
                if (!string.IsNullOrEmpty(userData.Password))
                {
                    employee.Password = userData.Password;
                }

                if (employee.EmployeeId > 0)
                {
                    employee.EmployeeId = _dlUser.UpdateData(employee);
                }
                else
                {
                    employee.AccessAllEntities = false;
                    employee.AccessAllEstablishments = false;
                    employee.EmployeeId = _dlUser.InsertData(employee);
                }
                // Products and regions are cleared before the business vertical is resolved, so
                // this happens even if that lookup later fails.
                if (employee.IsTecnico == false)
                {
                    _IDLUserProduct.DeleteAllProductsBuUserID(employee.EmployeeId);
                    _IDLUserRegion.DeleteAllRegionsByUserID(employee.EmployeeId);
                }


                long businessverticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

                // With a non-null array the roles for this vertical are always deleted; an empty
                // array then saves an empty list, leaving the user with no roles.
                if (roles != null)
                {
                    _IDLUserRoles.DeleteAllRolesByUserID(employee.EmployeeId, businessverticalId);
                    List<PI_EmployeeUserGroups> lstEmployeeRoles = new List<PI_EmployeeUserGroups>();
                    foreach (int role in roles)
                    {
                        PI_EmployeeUserGroups roleData = new PI_EmployeeUserGroups();
                        roleData.EmployeeId_CH_tblEmployeeBasics = employee.EmployeeId;
                        roleData.ID_PI_UserGroup = Convert.ToInt64(role);
                        roleData.ModifiedDate = DateTime.Now;
                        roleData.ModifierUserId = userData.ModifiedUserId;
                        roleData.CreationDate = DateTime.Now;
                        roleData.CreatorUserId = userData.CreateUserId;
                        lstEmployeeRoles.Add(roleData);
                    }
                    _IDLUserRoles.SaveRolesByUserID(lstEmployeeRoles);
                }
                // Deletion happens only inside this block, so a null AccessLevelId keeps the
                // stored access level, unlike SaveEmployeeDetails.
                if (userData.AccessLevelId != null)
                {
                    _IDLUserAccessLevel.DeleteAccessLevelByUserID(employee.EmployeeId, businessverticalId);
                    PI_EmployeeAccessLevels accessLevel = new PI_EmployeeAccessLevels();
                    accessLevel.AccesslevelId_ch_tblAccesslevel = userData.AccessLevelId;
                    accessLevel.EmployeeId_ch_tblEmployeeBasics = employee.EmployeeId;
                    accessLevel.CreationDate = DateTime.Now;
                    accessLevel.CreatorUserId = userData.CreateUserId == null ? (Int64?)null : Convert.ToInt64(userData.CreateUserId);
                    _IDLUserAccessLevel.Add(accessLevel);
                }

                // Likewise the organization link is replaced only when a new organization ID is
                // provided.
                if (userData.ID_PI_OrgHierarchy != null)
                {
                    _dlUser.DeleteEmployeeOrganizationID(employee.EmployeeId, businessverticalId);
                    PI_EmployeeOrgHierarchy emnployeeOrganization = new PI_EmployeeOrgHierarchy();
                    emnployeeOrganization.ID_PI_OrgHierarchy = userData.ID_PI_OrgHierarchy;
                    emnployeeOrganization.EmployeeId_ch_tblEmployeeBasics = employee.EmployeeId;
                    emnployeeOrganization.CreationDate = DateTime.Now;
                    emnployeeOrganization.CreatorUserId = userData.CreateUserId == null ? (Int64?)null : Convert.ToInt64(userData.CreateUserId);
                    _dlUser.AddEmployeeOrganization(emnployeeOrganization);
                }

                return employee.EmployeeId;
            }
            catch (WebFaultException<ExceptionContainer> webFaultException)
            {
                throw webFaultException;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "SaveUserDetails");
            }
        }

        /// <summary>
        /// Upserts the employee-to-client link: an existing row is reused, otherwise a new one is
        /// made, and an ID of 0 decides between insert and update. Returns the ID held by the
        /// object after the write.
        /// </summary>
        public Int64 SaveCompanyUsers(int employeeId, int clientId)
        {
            CompanyUser companyUser = _IDLCompanyUsers.GetCompanyUserbyUserID(employeeId, clientId);
            if (companyUser == null)
            {
                companyUser = new CompanyUser();
            }
            companyUser.EmployeeId_CH_tblEmployeeBasics = employeeId;
            companyUser.ClientID_CH_tblClientBasic = clientId;

            if (companyUser.ID == 0)
            {
                _IDLCompanyUsers.InsertData(companyUser);
            }
            else
            {
                _IDLCompanyUsers.UpdateData(companyUser);
            }
            return companyUser.ID;
        }

        /// <summary>
        /// Removes the employee's link to this client and returns what the data layer reports.
        /// </summary>
        public Int64 DeleteCompanyUsers(int employeeId, int clientId)
        {
            return _IDLCompanyUsers.DeleteData(employeeId, clientId);
        }

        /// <summary>
        /// Upserts the employee-to-business-vertical link with the same reuse-then-insert-or-update
        /// pattern as SaveCompanyUsers.
        /// </summary>
        public Int64 SaveBusinessVerticalUsers(int employeeId, long businessverticalId)
        {
            BUSINESSVERTICALUSER businessVerticalUser = _IDLBusinessVerticalUsers.GetBusinessVerticalUserbyUserID(employeeId, businessverticalId);
            if (businessVerticalUser == null)
            {
                businessVerticalUser = new BUSINESSVERTICALUSER();
            }
            businessVerticalUser.EmployeeId_ch_tblEmployeeBasics = employeeId;
            businessVerticalUser.ID_BusinessVerticals = businessverticalId;

            if (businessVerticalUser.ID == 0)
            {
                _IDLBusinessVerticalUsers.InsertData(businessVerticalUser);
            }
            else
            {
                _IDLBusinessVerticalUsers.UpdateData(businessVerticalUser);
            }
            return businessVerticalUser.ID;
        }

        /// <summary>
        /// Removes only the link for the given business vertical; links to other verticals stay.
        /// </summary>
        public Int64 DeleteBusinessVerticalUsers(int employeeId, long businessverticalId)
        {
            return _IDLBusinessVerticalUsers.DeleteData(employeeId, businessverticalId);
        }

        /// <summary>
        /// Deletes an employee only when CheckDependencyRecords reports no dependent records. The
        /// deletion removes child data first and the employee row last: license, equipment,
        /// regions, products, entity and establishment links, password history, grid columns, the
        /// vertical link and access level for the given vertical, device info, the company link for
        /// the given client, and the address. When dependencies exist, the user is set inactive and
        /// saved, and the method still throws, so callers always see an exception in that case.
        /// </summary>
        public bool DeleteEmployeeDetails(int UserID, int ClientId, long BusinessVerticalId)
        {
            try
            {
                if (_dlUser.CheckDependencyRecords(UserID) == 0)
                {
                    PI_LicenseInfo licenseInfo = _IDLLicenseInfo.GetLicenseInfobyEmployeeID(UserID);
                    if (licenseInfo != null)
                    {
                        _IDLLicenseInfo.Remove(licenseInfo);
                    }

                    List<PI_UserEquipments> userEquipments = _IDLUserEquipments.GetAllUserEquipmentsByEmployeeID(UserID);
                    // Equipment rows are deleted as the loaded list, and only when there is at
                    // least one.
                    if (userEquipments.Count > 0)
                    {
                        _IDLUserEquipments.DeleteAllUserEquipmentsbyUserID(userEquipments);
                    }

                    _IDLUserRegion.DeleteAllRegionsByUserID(UserID);
                    _IDLUserProduct.DeleteAllProductsBuUserID(UserID);
                    _IDLUserEntity.DeleteEntity(UserID);
                    _IDLUserPasswordHistory.DeletePasswordHistory(UserID);
                    _IDLUserEstablishment.DeleteEstablishment(UserID);
                    _IDLUserEstablishment.DeleteGridColumns(UserID);
                    _IDLBusinessVerticalUsers.DeleteData(UserID,BusinessVerticalId);
                    _IDLUserAccessLevel.DeleteAccessLevelByUserID(UserID, BusinessVerticalId);

                    // Device information is deleted through a direct ADO connection rather than
                    // through one of the class's data fields.
                    DLADOConnection adoConnection = new DLADOConnection();
                    adoConnection.DeleteUserDeviceInfo(UserID);
                    // Delete Company users
                    CompanyUser compnayUsers = _IDLCompanyUsers.GetCompanyUserbyUserID(UserID, ClientId);
                    if (compnayUsers != null)
                    {
                        _IDLCompanyUsers.Remove(compnayUsers);
                    }
                   
                    // Employee Address
                    CH_tblEmployeeAddress employeeAddress = _IDLEmployeeAddress.GetUserAddressbyUserID(UserID);
                    if (employeeAddress != null)
                    {
                        _IDLEmployeeAddress.Remove(employeeAddress);
                    }
                    // Delete Employee
                    CH_tblEmployeeBasics employee = _dlUser.GetEmployeeByID(UserID);
                    if (employee != null)
                    {
                        // Removed last, after every row that refers to the employee has been
                        // handled.
                        _dlUser.Remove(employee);
                    }

                    return true;
                }
                else
                {
                    // The inactive flag is saved before the exception is raised, so the caller's
                    // error message describes a change that has already been stored.
                    CH_tblEmployeeBasics employee = _dlUser.GetEmployeeByID(UserID);
                    employee.IsActive = false;
                    _dlUser.UpdateData(employee);
                    throw ExceptionContainer.PIException(Translation.GetString("msg_ChangeUserinActive", "Dependency records found. Unable to delete. User is set to Inactive"), "DeleteEmployeeDetails");
                }
            }
            catch (WebFaultException<ExceptionContainer> exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "DeleteEmployeeDetails");
            }
        }

        /// <summary>
        /// Sets whether the employee can access all entities. Turning access off also clears the
        /// assigned entity and establishment, while turning it on keeps them. A missing employee is
        /// replaced by a new object carrying only the ID and flag, which is then passed to
        /// UpdateEmployee. Always returns true when no exception occurs.
        /// </summary>
        public bool AccessAllEntity(int employeeID, Boolean isAccessAllEntities)
        {
            try
            {
                CH_tblEmployeeBasics user = _dlUser.GetEmployeeByID(employeeID);
                if (user == null)
                {
                    user = new CH_tblEmployeeBasics();
                }
                user.EmployeeId = employeeID;
                user.AccessAllEntities = isAccessAllEntities;

                if (!isAccessAllEntities)
                {
                    user.ID_PI_Entity = null;
                    user.ID_PI_Establishment = null;
                }
                _dlUser.UpdateEmployee(user);
                return true;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "AccessAllEntity");
            }
        }

        /// <summary>
        /// Same pattern for establishments: turning the flag off clears only ID_PI_Establishment
        /// and leaves the entity assignment in place.
        /// </summary>
        public bool AccessAllEstablishment(int employeeID, Boolean isAccessAllEstablishment)
        {
            try
            {
                CH_tblEmployeeBasics user = _dlUser.GetEmployeeByID(employeeID);
                if (user == null)
                {
                    user = new CH_tblEmployeeBasics();
                }
                user.EmployeeId = employeeID;
                user.AccessAllEstablishments = isAccessAllEstablishment;
                if (!isAccessAllEstablishment)
                {

                    user.ID_PI_Establishment = null;
                }
                _dlUser.UpdateEmployee(user);
                return true;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "AccessAllEstablishment");
            }
        }

        /// <summary>
        /// Sets a new password and returns it in plain text, or an empty string when anything other
        /// than an ExceptionContainer fault goes wrong, so callers must treat "" as failure.
        /// adminLogin true works on an employee, false on an external user. An empty newPassword
        /// gets an 8-character random one and leaves IsForceChangePassword as loaded; a supplied
        /// password clears that flag. The password is emailed unless isRegistration is true.
        /// </summary>
        public string GeneratePassword(int userId, int clientId, long verticalId, string newPassword, int languageId, Boolean adminLogin, Boolean isRegistration)
        {
            try
            {               
                long businessverticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                EmailBusiness email = new EmailBusiness();
                if (adminLogin)
                {
                    // Loaded with vertical enrichment because the save below rewrites the access
                    // level and organization link from this object; without it SaveEmployeeDetails
                    // would delete them.
                    UserDetails user = GetEmployeeDetailsByID(businessverticalId, userId);
                    // A null EmailId makes Trim throw, which the general catch turns into an
                    // empty-string result rather than this message.
                    if (string.IsNullOrEmpty(user.EmailId.Trim()))
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_EmailIdMandatory", "Email Id is mandatory while generating password"), "GeneratePassword");
                    }
                    if (string.IsNullOrEmpty(newPassword))
                    {
                        newPassword = CreateRandomPassword(8);
                    }
                    else
                    {
                        user.IsForceChangePassword = false;
                    }
                    // Encrypted with user ID and user name like the login check, but with an empty
                    // fourth argument instead of a character taken from an existing stored value.
                    string encryptedPwd = LORLARIA.Security.Encrypt.cryptData(newPassword, Convert.ToString(user.UserID), user.UserName, string.Empty);
                    user.Password = encryptedPwd;
                    // A positive clientId saves through SaveEmployeeDetails, which also refreshes
                    // company and vertical links; otherwise SaveUserDetails is used. Both run full
                    // validation, and passing null roles keeps the current roles.
                    if (clientId > 0)
                    {
                        SaveEmployeeDetails(clientId, verticalId, user, null);
                    }
                    else
                    {
                        SaveUserDetails(clientId, verticalId, user, null);
                    }
                    // Registration flows skip the email but still receive the plain password as
                    // the return value.
                    if (!isRegistration)
                        {
                    email.SendUserPassword(newPassword, user.EmployeeName, user.UserName, user.EmailId, clientId, languageId);
                        }
                    return newPassword;
                }
                else
                {
                    PI_ExternalUsers user = new PI_ExternalUsers();
                    BLExternalUsers blUsers = new BLExternalUsers();
                    DLExternalUsers dlUser = new DLExternalUsers();
                    // External users come from GetUserById; their numeric Id and UserId string are
                    // the encryption inputs, and the same record is then written through a
                    // separate external-user data object.
                    user = _dlUser.GetUserById(userId);
                    if (string.IsNullOrEmpty(user.Email.Trim()))
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_EmailIdMandatory", "Email Id is mandatory while generating password"), "GeneratePassword");
                    }
                    if (string.IsNullOrEmpty(newPassword))
                    {
                        newPassword = CreateRandomPassword(8);
                    }
                    else
                    {
                        user.IsForceChangePassword = false;
                    }
                    string encryptedPwd = LORLARIA.Security.Encrypt.cryptData(newPassword, Convert.ToString(user.Id), user.UserId, string.Empty);
                    user.Password = encryptedPwd;
                    dlUser.UpdateData(user);
                    if (!isRegistration)
                        {
                          // External users have no separate display name, so UserId is passed both
                          // as the name and as the login.
                          email.SendUserPassword(newPassword, user.UserId, user.UserId, user.Email, clientId, languageId);
                        }
                    return newPassword;
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Employee-only reset that writes just the encrypted password through UpdatePassword, so,
        /// unlike GeneratePassword, no validation runs and no links are rewritten. It always emails
        /// the new password. Clearing IsForceChangePassword on the loaded object for a supplied
        /// password does not reach storage, since only the password is saved. Non-fault exceptions
        /// yield an empty string.
        /// </summary>
        public string ReGeneratePassword(int userId, int clientId, long verticalId, string newPassword, int languageId)
        {
            try
            {
                long businessverticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                EmailBusiness email = new EmailBusiness();
                UserDetails user = GetEmployeeDetailsByID(businessverticalId, userId);
                if (string.IsNullOrEmpty(user.EmailId.Trim()))
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_EmailIdMandatory", "Email Id is mandatory while generating password"), "GeneratePassword");
                }
                if (string.IsNullOrEmpty(newPassword))
                {
                    newPassword = CreateRandomPassword(8);
                }
                else
                {
                    user.IsForceChangePassword = false;
                }
                // Uses the same inputs as GeneratePassword's employee branch, so logins through
                // ValidateLogin recompute a matching value.
                string encryptedPwd = LORLARIA.Security.Encrypt.cryptData(newPassword, Convert.ToString(user.UserID), user.UserName, string.Empty);
                _dlUser.UpdatePassword(encryptedPwd, user.UserID);
                email.SendUserPassword(newPassword, user.EmployeeName, user.UserName, user.EmailId, clientId, languageId);

                return newPassword;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns false when the password matches any stored history entry and true otherwise, so
        /// an empty history always gives true. Each entry is checked with its own employee ID, user
        /// name and final stored character. With three entries where the second matches, two
        /// cryptData calls are made and false is returned.
        /// </summary>
        public Boolean CheckHistoryPassword(int userId, string password, Boolean adminLogin)
        {
            try
            {
                List<UserPasswordHistory> objPasswordHistory = new List<UserPasswordHistory>();             
                int i = 0;
                string hashPass = null;
                // The second argument is the inverse of adminLogin, so employee and external-user
                // histories are selected by the data layer.
                objPasswordHistory = _IDLUserPasswordHistory.GetEmployeePasswordHistory(userId, !adminLogin);
                for (i = 0; i < objPasswordHistory.Count; i++)
                {                    
                    hashPass = objPasswordHistory[i].Password.Substring(objPasswordHistory[i].Password.Length - 1, 1);
                    var encryptedPwd = LORLARIA.Security.Encrypt.cryptData(password, objPasswordHistory[i].EmployeeId_CH_tblEmployeeBasics.ToString(), objPasswordHistory[i].UserName, hashPass);
                    if (encryptedPwd == objPasswordHistory[i].Password)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "CheckHistoryPassword");
            }
        }
        /// <summary>
        /// Returns true only when the given password re-encrypts to the stored value of the
        /// employee (adminLogin true) or external user (false). A missing user returns false. An
        /// empty stored password leaves lastchar null, and the comparison is made against that
        /// empty value.
        /// </summary>
        public Boolean CheckExistingPassword(int userId, string password, Boolean adminLogin)
        {
            try
            {
                CH_tblEmployeeBasics user = new CH_tblEmployeeBasics();
                PI_ExternalUsers user1 = new PI_ExternalUsers();
                if (adminLogin)
                {
                    user = _dlUser.GetEmployeeByID(userId);
                    if (user != null)
                    {
                        string lastchar = null;
                        if (user.Password != null && user.Password != string.Empty)
                        {
                            lastchar = user.Password.Substring(user.Password.Length - 1, 1);
                        }
                        var encryptedPwd = LORLARIA.Security.Encrypt.cryptData(password, user.EmployeeId.ToString(), user.UserName, lastchar);
                        if (encryptedPwd == user.Password)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // External users are encrypted with their numeric Id and UserId string,
                    // mirroring GeneratePassword's external branch.
                    user1 = _dlUser.GetUserById(userId);
                    if (user1 != null)
                    {
                        string lastchar = null;
                        if (user1.Password != null && user1.Password != string.Empty)
                        {
                            lastchar = user1.Password.Substring(user1.Password.Length - 1, 1);
                        }
                        var encryptedPwd = LORLARIA.Security.Encrypt.cryptData(password, user1.Id.ToString(), user1.UserId, lastchar);
                        if (encryptedPwd == user1.Password)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return false;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "CheckExistingPassword");
            }
        }
        /// <summary>
        /// Projects the data-layer rows into Lookup pairs of employee name and employee ID.
        /// </summary>
        public List<Lookup> GetUsersForUserGroup(int userId, Int64 userGroupId, Int64 productId)
        {
            return _dlUser.GetUsersForUserGroup(userId, userGroupId, productId).Select(a => new Lookup { Description = a.EmployeeName, Value = a.EmployeeId }).ToList();
        }
        /// <summary>
        /// ValidateLoginlist throws on an unknown name, a missing or wrong password or an inactive
        /// user, so this returns true or throws; false comes only when the list itself is null.
        /// </summary>
        public Boolean CheckUserExistsOrNot(string userName,string password)
        {
            try
            {
                List<UserDetails> userdetails = new List<UserDetails>();
                userdetails = ValidateLoginlist(userName,password);
                if (userdetails != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Pass-through to the data layer that rethrows failures unwrapped.
        /// </summary>
        public List<Object> GetCompanyResources(int ClientID)
        {
            try
            {               
                return _dlUser.GetCompanyResources(ClientID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Ticking adds the employee to the client and its business vertical by upserting both
        /// links; unticking deletes both. The vertical ID is resolved from client and vertical
        /// first, so both branches touch the same vertical link.
        /// </summary>
        public void AssignEnterprise(int EmployeeID, int ClientId, long VerticalId, bool isChecked)
        {
            try
            {
                long businessverticalId = new BLBusinessVerticals().GetBusinessVerticalId(ClientId, VerticalId);
                if (isChecked)
                {
                    SaveCompanyUsers(EmployeeID, ClientId);
                    SaveBusinessVerticalUsers(EmployeeID, businessverticalId);
                }
                else
                {
                    DeleteCompanyUsers(EmployeeID, ClientId);
                    DeleteBusinessVerticalUsers(EmployeeID, businessverticalId);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Forwards a user name and password to an external authentication API and returns the raw
        /// response body. Settings come from the client's API table row whose APIName is
        /// 'Getauthenticate'; only the first matching row is used. No matching row returns an empty
        /// string without a request. The body is returned whatever the HTTP status, since PostAsync
        /// does not fail on error codes.
        /// </summary>
        public async Task<string> ValidateLoginSSO(int clientId, string uName, string password)
        {
            string result = string.Empty;
            BLEnterpiseAPI blEnterpiseAPI = new BLEnterpiseAPI();
            SSORequest ssoRequest = new SSORequest();
            DataRow[] drGetAuthenticate = blEnterpiseAPI.GetEnterpriseAPIDetails(clientId).Select("APIName='Getauthenticate'");
            if (drGetAuthenticate.Length > 0)
            {
                ssoRequest.intAuthCompanyCode = Convert.ToInt32(drGetAuthenticate[0]["AuthCompanyCode"]);
                ssoRequest.intAuthDTcode = Convert.ToInt32(drGetAuthenticate[0]["AuthDTcode"]);
                ssoRequest.strAuthUserName = drGetAuthenticate[0]["AuthUserName"].ToString();
                ssoRequest.strAuthPassword = drGetAuthenticate[0]["AuthPassword"].ToString();
                ssoRequest.strAuthIPaddress = drGetAuthenticate[0]["AuthIPaddress"].ToString();
                ssoRequest.UserName = uName;
                ssoRequest.Password = password;

                HttpClient client = new HttpClient();
                // The base URI and the relative method path both come from the configuration row,
                // so changing the endpoint is a data change, not a code change.
                client.BaseAddress = new Uri(drGetAuthenticate[0]["APIBaseUri"].ToString());
                string json = JsonConvert.SerializeObject(ssoRequest);
                // The JSON is sent as UTF-8 bytes with an explicit application/json content type.
                var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json));
                content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response = client.PostAsync(drGetAuthenticate[0]["APIMethod"].ToString(), content).Result;
                if (response != null)
                {
                    result = await response.Content.ReadAsStringAsync();
                    var jsonResult = JsonConvert.DeserializeObject<SSOJsonResult>(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Same request pattern as ValidateLoginSSO, selecting the 'GetmPINDetails' row and sending
        /// the user ID as intUID instead of credentials; returns the raw body or an empty string
        /// when no row matches.
        /// </summary>
        public async Task<string> GetMPINDetails(int clientId, int uid)
        {
            string result = string.Empty;
            BLEnterpiseAPI blEnterpiseAPI = new BLEnterpiseAPI();
            SSORequest ssoRequest = new SSORequest();
            DataRow[] drGetAuthenticate = blEnterpiseAPI.GetEnterpriseAPIDetails(clientId).Select("APIName='GetmPINDetails'");
            if (drGetAuthenticate.Length > 0)
            {
                ssoRequest.intAuthCompanyCode = Convert.ToInt32(drGetAuthenticate[0]["AuthCompanyCode"]);
                ssoRequest.intAuthDTcode = Convert.ToInt32(drGetAuthenticate[0]["AuthDTcode"]);
                ssoRequest.strAuthUserName = drGetAuthenticate[0]["AuthUserName"].ToString();
                ssoRequest.strAuthPassword = drGetAuthenticate[0]["AuthPassword"].ToString();
                ssoRequest.strAuthIPaddress = drGetAuthenticate[0]["AuthIPaddress"].ToString();
                ssoRequest.intUID = uid;

                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(drGetAuthenticate[0]["APIBaseUri"].ToString());
                string json = JsonConvert.SerializeObject(ssoRequest);
                var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json));
                content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response = client.PostAsync(drGetAuthenticate[0]["APIMethod"].ToString(), content).Result;
                if (response != null)
                {
                    result = await response.Content.ReadAsStringAsync();
                    var jsonResult = JsonConvert.DeserializeObject<SSOJsonResult>(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern with the 'UserRegistrationDetailsInsert' row, sending uid, pin and
        /// deviceid; the response is returned as text without any parsing.
        /// </summary>
        public async Task<string> RegisterMPIN(int clientId, int uid, string pin, string deviceId)
        {
            string result = string.Empty;
            BLEnterpiseAPI blEnterpiseAPI = new BLEnterpiseAPI();
            SSORequest ssoRequest = new SSORequest();
            DataRow[] drGetAuthenticate = blEnterpiseAPI.GetEnterpriseAPIDetails(clientId).Select("APIName='UserRegistrationDetailsInsert'");
            if (drGetAuthenticate.Length > 0)
            {
                ssoRequest.intAuthCompanyCode = Convert.ToInt32(drGetAuthenticate[0]["AuthCompanyCode"]);
                ssoRequest.intAuthDTcode = Convert.ToInt32(drGetAuthenticate[0]["AuthDTcode"]);
                ssoRequest.strAuthUserName = drGetAuthenticate[0]["AuthUserName"].ToString();
                ssoRequest.strAuthPassword = drGetAuthenticate[0]["AuthPassword"].ToString();
                ssoRequest.strAuthIPaddress = drGetAuthenticate[0]["AuthIPaddress"].ToString();
                ssoRequest.uid = uid;
                ssoRequest.pin = pin;
                ssoRequest.deviceid = deviceId;
                ssoRequest.userkey = "";

                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(drGetAuthenticate[0]["APIBaseUri"].ToString());
                string json = JsonConvert.SerializeObject(ssoRequest);
                var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json));
                content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response = client.PostAsync(drGetAuthenticate[0]["APIMethod"].ToString(), content).Result;
                if (response != null)
                {
                    result = await response.Content.ReadAsStringAsync();
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern with the 'GetUserDetailsWS' row, also sending the caller's IP. The raw body
        /// is returned either way.
        /// </summary>
        public async Task<string> GetMPINUserDetails(int clientId, int uid, string pin, string deviceId, string ip)
        {
            string result = string.Empty;
            BLEnterpiseAPI blEnterpiseAPI = new BLEnterpiseAPI();
            SSORequest ssoRequest = new SSORequest();
            DataRow[] drGetAuthenticate = blEnterpiseAPI.GetEnterpriseAPIDetails(clientId).Select("APIName='GetUserDetailsWS'");
            if (drGetAuthenticate.Length > 0)
            {
                ssoRequest.intAuthCompanyCode = Convert.ToInt32(drGetAuthenticate[0]["AuthCompanyCode"]);
                ssoRequest.intAuthDTcode = Convert.ToInt32(drGetAuthenticate[0]["AuthDTcode"]);
                ssoRequest.strAuthUserName = drGetAuthenticate[0]["AuthUserName"].ToString();
                ssoRequest.strAuthPassword = drGetAuthenticate[0]["AuthPassword"].ToString();
                ssoRequest.strAuthIPaddress = drGetAuthenticate[0]["AuthIPaddress"].ToString();
                ssoRequest.uid = uid;
                ssoRequest.pin = pin;
                ssoRequest.deviceid = deviceId;
                ssoRequest.ip = ip;

                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(drGetAuthenticate[0]["APIBaseUri"].ToString());
                string json = JsonConvert.SerializeObject(ssoRequest);
                var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json));
                content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response = client.PostAsync(drGetAuthenticate[0]["APIMethod"].ToString(), content).Result;
                if (response != null)
                {
                    result = await response.Content.ReadAsStringAsync();
                    // Parsing is attempted only for a body that starts with "{" and ends with "}",
                    // so a plain-text body such as an error phrase is returned without a
                    // deserialization attempt.
                    if (result.StartsWith("{") && result.EndsWith("}"))
                    {
                        var jsonResult = JsonConvert.DeserializeObject<SSOJsonResult>(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the employee linked to an ERP user ID and returns a UserDetails holding only
        /// UserID; other fields stay at their defaults. No match raises "Invalid ERP User ID".
        /// </summary>
        public UserDetails GetEmployeeByErpUserId(int erpUserId)
        {
            try
            {
                CH_tblEmployeeBasics employee = _dlUser.GetEmployeeByErpUserId(erpUserId);
                if (employee != null && employee.EmployeeId > 0)
                {
                    UserDetails objUser = new UserDetails
                    {
                        UserID = employee.EmployeeId
                    };
                    return objUser;
                }
                throw ExceptionContainer.PIException("Invalid ERP User ID", "GetEmployeeByErpUserId");
            }
            catch (WebFaultException<ExceptionContainer> webFaultException)
            {
                throw webFaultException;
            }
            catch (Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "GetEmployeeByErpUserId");
            }
        }

        /// <summary>
        /// Returns the employee's organization node for the business vertical, or null when none is
        /// stored.
        /// </summary>
        public long? GetEmployeeOrganizationID(int userId,long businessverticalId)
        {
            return _dlUser.GetEmployeeOrganizationID(userId,businessverticalId);
        }

        /// <summary>
        /// Renames the employee and, when companyName is non-empty, also renames the client and the
        /// employee's entity, if one is set, to that name. There is no try block, so a missing
        /// employee or client surfaces as an unwrapped exception. Returns the employee's ID.
        /// </summary>
        public int SaveUserProfile(int userId, string userName, string companyName, int clientId)
        {
            CH_tblEmployeeBasics employee = new CH_tblEmployeeBasics();
            employee = _dlUser.GetEmployeeByID(userId);
            employee.EmployeeName = userName;
            _dlUser.Update(employee);
            if (!string.IsNullOrEmpty(companyName))
            {
                CH_tblClientBasic client = new CH_tblClientBasic();
                client = _dLClientBasics.GetClientDetails(clientId);
                client.ClientName = companyName;
                _dLClientBasics.Update(client);

                long? entityId = employee.ID_PI_Entity;
                if (entityId != null)
                {
                    PI_Entity entity = new PI_Entity();
                    entity = _dLEntity.GetEntitybyId(entityId.GetValueOrDefault(0),clientId);
                    entity.Name = companyName;
                    _dLEntity.Update(entity);
                }
            }
            return employee.EmployeeId;
        }

        /// <summary>
        /// Pass-through to the data layer's profile query.
        /// </summary>
        public ProfileDetails GetProfileDetails(int userId)
        {
            return _dlUser.GetProfileDetails(userId);
        }

        /// <summary>
        /// Returns the data-layer object without the per-vertical access level and organization
        /// values, the same as calling the two-argument overload with a business vertical ID of 0.
        /// </summary>
        public UserDetails GetEmployeeDetailsByID(int ID)
        {
            return _dlUser.GetEmployeeDetailsByID(ID);
        }
    }
}
