/*
 * Reads and writes employee user records and their links to companies, business verticals,
 * organization hierarchy nodes, services and establishments through the pidevEntities Entity
 * Framework context. Most methods open their own short-lived context, run one LINQ query and
 * return entities or projections into UserDetails, Lookup or ProfileDetails, so no context
 * outlives a call. Inserts and general updates go through the inherited Repository Add and Update.
 * The password and organization-link writes call SaveChanges on their own context and return its
 * count. GetEmployee first asks DLUserAccesslevels for the user's access level and then loads the
 * record with its address, and GetEmployeeDetailsByID forwards to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using LORLARIA.Entity;
using System.Transactions;
using LORLARIA;

namespace LORLARIA.Data
{
    /// <summary>
    /// Data access for employee users; the repository base is bound to CH_tblEmployeeBasics, so the
    /// inherited Add and Update used below act on that table.
    /// </summary>
    public class DLUsers : Repository<CH_tblEmployeeBasics>, IDLUsers
    {

        #region Select Statements

        /// <summary>
        /// Finds the user whose UserName equals uName; the query filters on the user name alone,
        /// and the first match is returned, or null when no row has that name.
        /// </summary>
        public CH_tblEmployeeBasics GetValidEmployeeDetail(string uName, string password)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    CH_tblEmployeeBasics objData = new CH_tblEmployeeBasics();

                    // The new instance made above is replaced by this result, so a missing user
                    // gives null rather than an empty object.
                    objData = (from a in db.CH_tblEmployeeBasics
                                                  where (a.UserName == uName)
                                                  select a).FirstOrDefault();

                    return objData;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the context or the query is rethrown to the caller; every try
                // block in this class does the same.
                throw ex;
            }
        }

        /// <summary>
        /// Same lookup keyed on EmployeeId instead of the user name; null when no row has that id.
        /// </summary>
        public CH_tblEmployeeBasics GetValidEmployeeDetail(int pkId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    CH_tblEmployeeBasics objData = new CH_tblEmployeeBasics();
                    objData = (from a in db.CH_tblEmployeeBasics
                               where a.EmployeeId == pkId
                               select a).FirstOrDefault();
                    return objData;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Copies the employee row into a UserDetails without the address fields or access level
        /// that GetEmployee adds; null when no employee has this id, since FirstOrDefault replaces
        /// the empty object.
        /// </summary>
        public UserDetails GetAdminEmployee(int pkId)
        {
            try
            {
                UserDetails objData = new UserDetails();
                using (pidevEntities db = new pidevEntities())
                {
                    objData = (from a in db.CH_tblEmployeeBasics                          
                               where a.EmployeeId == pkId
                               select new UserDetails
                               {
                                   UserName = a.UserName,
                                   UserID = a.EmployeeId,
                                   LanguageID = a.Id_Language,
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
                                   AccessAllEntities = a.AccessAllEntities,
                                   AccessAllEstablishments = a.AccessAllEstablishments,
                                   VATPercent = a.VATPercent,
                                   IsForceChangePassword = a.IsForceChangePassword,
                                   ERP_UserId = a.ERP_UserId,
                                   Entity_ERP_Code = a.Entity_ERP_Code
                               }).FirstOrDefault();
                }
                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the companies the user is linked to through CompanyUsers, as name and ClientID
        /// pairs; an empty list when there are no links.
        /// </summary>
        public List<Lookup> GetEnterprise(int pUserId)
        {
            try
            {
                List<Lookup> objData = new List<Lookup>();

                using (pidevEntities db = new pidevEntities())
                {                   
                    // Name and id come through the CH_tblClientBasic navigation of each link, so a
                    // user linked twice to one company yields two entries.
                    objData = (from a in db.CompanyUsers
                               where a.EmployeeId_CH_tblEmployeeBasics == pUserId
                               select new Lookup { Description = a.CH_tblClientBasic.ClientName, Value = a.CH_tblClientBasic.ClientID }).ToList();
                }
                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists technicians for a picker; IsActive == true and IsTecnico == true exclude rows
        /// where those flags are false or null.
        /// </summary>
        public List<Lookup> GetTechnico()
        {
            try
            {
                List<Lookup> objData = new List<Lookup>();
                using (pidevEntities db = new pidevEntities())
                {

                    objData = (from a in db.CH_tblEmployeeBasics
                               where a.IsActive == true && a.IsTecnico == true
                               select new Lookup { Description = a.EmployeeName, Value = a.EmployeeId }).ToList();

                }
                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the business verticals of one client through the Vertical navigation, giving the
        /// vertical's Description and ID.
        /// </summary>
        public List<Lookup> GetVerticals(int pEnterpriseId)
        {
            try
            {
                List<Lookup> objData = new List<Lookup>();
                using (pidevEntities db = new pidevEntities())
                {
                    objData = (from a in db.BUSINESSVERTICALS
                               where a.ID_CLIENTBASIC == pEnterpriseId
                               select new Lookup { Description = a.Vertical.Description, Value = a.Vertical.ID }).ToList();
                }
                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the Code of the language with this ID, or null when none matches, because
        /// FirstOrDefault overwrites the empty string set first.
        /// </summary>
        public string GetLanguageCode(int LanguageID)
        {
            try
            {
                string Code = string.Empty;
                using (pidevEntities db = new pidevEntities())
                {
                    Code = (from a in db.Languages
                            where a.ID == LanguageID
                            select a.Code).FirstOrDefault();
                }
                return Code;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the employee entity itself rather than a projection; null when no row has this
        /// id.
        /// </summary>
        public CH_tblEmployeeBasics GetEmployeeByID(int EmployeeID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                return (from EB in db.CH_tblEmployeeBasics
                        where EB.EmployeeId == EmployeeID
                        select EB).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads from PI_ExternalUsers, a different table from the employees the rest of this class
        /// works on; null when no row has this Id.
        /// </summary>
        public PI_ExternalUsers GetUserById(int userId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return (from EU in db.PI_ExternalUsers
                            where EU.Id == userId
                            select EU).FirstOrDefault();

                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every row with this EmployeeId reduced to user name, id and language, as a list
        /// instead of a single object.
        /// </summary>
        public List<UserDetails> GetEmployeeList(int pkId)
        {
            try
            {
                List<UserDetails> objData = new List<UserDetails>();
                using (pidevEntities db = new pidevEntities())
                {
                    objData = (from a in db.CH_tblEmployeeBasics
                               where a.EmployeeId == pkId
                               select new UserDetails
                               { UserName = a.UserName, UserID = a.EmployeeId, LanguageID = a.Id_Language }).ToList();
                }
                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the full UserDetails for one user, combining the access level, the employee row
        /// and its address row.
        /// </summary>
        public UserDetails GetEmployee(int pkId)
        {
            try
            {
                UserDetails objData = new UserDetails();

                using (pidevEntities db = new pidevEntities())
                {
                    // Takes the BUSINESSVERTICALS id of the first vertical of any company the user
                    // belongs to; with no ordering, which vertical wins among several is not
                    // fixed, and 0 is used when the user has none.
                    var objVertical = (from a in db.CompanyUsers
                                       join b in db.BUSINESSVERTICALS
                                        on a.ClientID_CH_tblClientBasic equals b.ID_CLIENTBASIC
                                       where a.EmployeeId_CH_tblEmployeeBasics == pkId
                                       select b.ID).FirstOrDefault();

                    // The access level is stored on the current objData before the next query
                    // runs; the projection below reads objData.AccessLevelId when it executes,
                    // which is before objData is replaced, so moving this line after the query
                    // would lose the value.
                    objData.AccessLevelId = new DLUserAccesslevels().GetAccessLevelByUserID(pkId, objVertical).AccesslevelId_ch_tblAccesslevel;

                    // The inner join with CH_tblEmployeeAddress means a user without an address
                    // row gives null here, and the access level read above is then not returned.
                    objData = (from a in db.CH_tblEmployeeBasics
                               join b in db.CH_tblEmployeeAddress
                              on a.EmployeeId equals b.EmployeeId
                               where a.EmployeeId == pkId
                               select new UserDetails
                               {
                                   UserName = a.UserName,
                                   UserID = a.EmployeeId,
                                   LanguageID =  a.Id_Language,
                                   AccessLevelId = objData.AccessLevelId,
                                   CreationDate = a.CreationDate,
                                   RelgestAccess = a.RelgestAccess,
                                   ColorCode = a.ColorCode,
                                   EmployeeCode = a.EmployeeCode,
                                   ClientPortalAccess = a.ClientPortalAccess,
                                   CreateUserId = a.CreateUserId,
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
                                   Sex = a.Sex,
                                   ShortName = a.ShortName,
                                   Sign_Image_Url = "~" +b.Source_SIGN_URL + "/" +  a.Sign_Image_Url,
                                   Address1 = b.ADDRESS1,
                                   Address2 = b.ADDRESS2,
                                   ADDRESS3 = b.ADDRESS3,
                                   CountryId = b.Country,
                                   StateId = b.State,
                                   CityId = b.City,
                                   ZipCode = b.Zip_P_CODE,
                                   TechnicoTypeId = a.TechnicoTypeId,
                                   Telephone = a.Telephone,
                                   AccessAllEntities = a.AccessAllEntities,
                                   AccessAllEstablishments = a.AccessAllEstablishments,
                                   VATPercent = a.VATPercent,
                                   IsForceChangePassword = a.IsForceChangePassword,
                                   ID_PI_Entity = a.ID_PI_Entity,
                                   ID_PI_Establishment = a.ID_PI_Establishment,
                                   ERP_UserId = a.ERP_UserId,
                                   Entity_ERP_Code = a.Entity_ERP_Code
                               }).FirstOrDefault();
                }

                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the entity through the repository base and returns its EmployeeId as it stands once
        /// Add has returned.
        /// </summary>
        public int InsertData(CH_tblEmployeeBasics objEmployee)
        {
            Add(objEmployee);
            return objEmployee.EmployeeId;
        }
        /// <summary>
        /// Updates through the repository base and returns the entity's own EmployeeId, unchanged
        /// by the call.
        /// </summary>
        public int UpdateData(CH_tblEmployeeBasics objEmployee)
        {
            Update(objEmployee);
            return objEmployee.EmployeeId;
        }


        /// <summary>
        /// Sets only the Password column of the user with this id and saves, returning the number
        /// of rows SaveChanges reports.
        /// </summary>
        public int UpdatePassword(string newPassword, int userId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // If no row has userId, FirstOrDefault returns null and the assignment throws a
                // NullReferenceException before anything is saved.
                db.CH_tblEmployeeBasics.Where(EB => EB.EmployeeId == userId).FirstOrDefault().Password = newPassword;
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// Counts other users that already have this user name; the row with UserID is excluded, so
        /// an edit that keeps its own name counts 0, and an id no row has counts every row with the
        /// name.
        /// </summary>
        public int CheckDuplicateUserName(string UserName, int UserID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {

                    var obj = (from EB in db.CH_tblEmployeeBasics
                               where EB.UserName == UserName && EB.EmployeeId != UserID
                               select EB).Count();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same check as CheckDuplicateUserName but on EmployeeCode; a result above 0 means the
        /// code is taken by another user.
        /// </summary>
        public int CheckDuplicateUserCode(string UserCode, int UserID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {

                    var obj = (from EB in db.CH_tblEmployeeBasics
                               where EB.EmployeeCode == UserCode && EB.EmployeeId != UserID
                               select EB).Count();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the Description of the designation with this id, or null when none matches.
        /// </summary>
        public string GetDesignationName(int ID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {

                    var obj = (from DE in db.CH_tblMastDesignation
                               where DE.DesignationId == ID
                               select DE.Description).FirstOrDefault();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts other active users with this e-mail; inactive rows and the row with ID are left
        /// out, so a deactivated user's address can be reused.
        /// </summary>
        public int CheckUniqueEmailID(int ID, string EmailID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    var obj = (from EB in db.CH_tblEmployeeBasics
                               where EB.EmployeeId != ID && EB.EmailId == EmailID && EB.IsActive == true
                               select EB).Count();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts CH_tblAgendamentor rows whose TechnicoId is this user, so a result above 0 means
        /// the user is referenced there.
        /// </summary>
        public int CheckDependencyRecords(int UserID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    var obj = (from AG in db.CH_tblAgendamentor
                               where AG.TechnicoId == UserID
                               select AG).Count();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates through the repository base and returns true whenever Update returns without
        /// throwing; any failure surfaces as an exception instead of false.
        /// </summary>
        public bool UpdateEmployee(CH_tblEmployeeBasics objData)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    Update(objData);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns the user's service rows marked IsDefault; rows whose flag is false or null are
        /// left out.
        /// </summary>
        public List<CH_tblEmployeeServices> GetUsersDefaultProductChecklist(int UserID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblEmployeeServices.Where(a => a.EmployeeId == UserID && a.IsDefault == true).ToList();
            }
        }
        /// <summary>
        /// Returns the users of a user group, optionally narrowed to those holding one service
        /// type.
        /// </summary>
        public List<CH_tblEmployeeBasics> GetUsersForUserGroup(int userId, long? userGroupId, long productId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // A positive userId takes precedence: the group is read from that user and the
                // passed userGroupId is ignored.
                if (userId > 0)
                {
                    userGroupId = db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == userId).Select(a => a.ID_PI_UserGroup).FirstOrDefault();
                    // A user with no group, or no user with this id, gives an empty list instead
                    // of matching users whose group is null.
                    if (userGroupId.HasValue == false)
                    {
                        return new List<CH_tblEmployeeBasics>();
                    }
                }

                var users = db.CH_tblEmployeeBasics.Where(a => a.ID_PI_UserGroup == userGroupId).ToList();
                if (productId > 0)
                {
                    // users is already a list, so this join runs in memory against the services
                    // set; a user with two rows of the requested type, for example two rows with
                    // type 5 when productId is 5, appears twice in the result.
                    users = users.Join(db.CH_tblEmployeeServices, a => (int?)a.EmployeeId, b => b.EmployeeId, (a, b) => new { a, b }).Where(a => a.b.ID_PI_TblMasterServiceType == productId).Select(a => a.a).ToList();
                }
                return users;

            }
        }
        /// <summary>
        /// Same group lookup without the product filter; unlike the overload above, a userId whose
        /// group is null does not return early and the query runs with a null group id.
        /// </summary>
        public List<CH_tblEmployeeBasics> GetUsersForUserGroup(int userId, long? userGroupId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                if (userId > 0)
                {
                    userGroupId = db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == userId).Select(a => a.ID_PI_UserGroup).FirstOrDefault();
                }
                return db.CH_tblEmployeeBasics.Where(a => a.ID_PI_UserGroup == userGroupId).ToList();
            }
        }

        /// <summary>
        /// Lists a client's users as objects with lowercase id and title properties, for example {
        /// id = 7, title = "Ana" }.
        /// </summary>
        public List<object> GetCompanyResources(int ClientID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The query projects to ID and Title first; the loop below re-shapes each item
                // into the lowercase form, and a user linked twice to the client appears twice.
                var objResult = (from a in db.CH_tblEmployeeBasics
                           join b in db.CompanyUsers
                             on a.EmployeeId equals b.EmployeeId_CH_tblEmployeeBasics
                                 where b.ClientID_CH_tblClientBasic == ClientID
                                        select new { ID=a.EmployeeId,Title = a.EmployeeName }).ToList();

                List<object> CompanyResources = new List<object>();
                foreach (var item in objResult)
                {
                    CompanyResources.Add(new { id = item.ID, title = item.Title });
                }
                return CompanyResources;
            }
        }

        /// <summary>
        /// Finds the employee whose ERP_UserId matches; the first match when several share it, null
        /// when none.
        /// </summary>
        public CH_tblEmployeeBasics GetEmployeeByErpUserId(int erpUserId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return (from EB in db.CH_tblEmployeeBasics
                            where EB.ERP_UserId == erpUserId
                            select EB).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the org hierarchy node the user is linked to within one business vertical, or
        /// null when there is none.
        /// </summary>
        public long? GetEmployeeOrganizationID(int userId, long businessverticalId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // The cast makes both join keys long? so the nullable foreign key can be
                    // joined to the node id.
                    return (from EOH in db.PI_EmployeeOrgHierarchy
                            join OH in db.PI_OrgHierarchy
                              on EOH.ID_PI_OrgHierarchy equals (long?)OH.ID
                            where EOH.EmployeeId_ch_tblEmployeeBasics == userId && OH.ID_BusinessVerticals == businessverticalId
                            select EOH.ID_PI_OrgHierarchy).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes at most one link between the user and an org node of the vertical; the result is
        /// the SaveChanges count, 0 when no link was found.
        /// </summary>
        public int DeleteEmployeeOrganizationID(int UserID, long BusinessVerticalID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                PI_EmployeeOrgHierarchy objData = new PI_EmployeeOrgHierarchy();
                objData = (from a in db.PI_EmployeeOrgHierarchy
                           join b in db.PI_OrgHierarchy
                             on a.ID_PI_OrgHierarchy equals (long?)b.ID
                           where a.EmployeeId_ch_tblEmployeeBasics == UserID && b.ID_BusinessVerticals == BusinessVerticalID
                           select a).FirstOrDefault();
                if (objData != null)
                {
                    db.PI_EmployeeOrgHierarchy.Remove(objData);
                }
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// Inserts the given link row and returns the number of rows saved.
        /// </summary>
        public int AddEmployeeOrganization(PI_EmployeeOrgHierarchy dataList)
        {
            using (pidevEntities db = new pidevEntities())
            {
                db.PI_EmployeeOrgHierarchy.Add(dataList);
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// The user's full details, the same as GetEmployee.
        /// </summary>
        public UserDetails GetEmployeeDetailsByID(int pkId)
        {
            // Forwarding keeps both names returning identical data, including GetEmployee's null
            // when the user has no address row.
            return GetEmployee(pkId);
        }

        /// <summary>
        /// The short profile of the user: the name and e-mail that SaveUserProfile edits, and the
        /// name of the user's company. Null when no user has this id.
        /// </summary>
        public ProfileDetails GetProfileDetails(int userId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.CH_tblEmployeeBasics
                        where a.EmployeeId == userId
                        select new ProfileDetails
                        {
                            UserId = a.EmployeeId,
                            UserName = a.EmployeeName,
                            UserEmail = a.EmailId,
                            CompanyName = (from b in db.CompanyUsers
                                           join c in db.CH_tblClientBasic on b.ClientID_CH_tblClientBasic equals c.ClientID
                                           where b.EmployeeId_CH_tblEmployeeBasics == a.EmployeeId
                                           select c.ClientName).FirstOrDefault()
                        }).FirstOrDefault();
            }
        }

        /// <summary>
        /// One page of the client's users in the business vertical, by name. ActiveMode 1 keeps
        /// active users, 2 inactive ones, any other value all; a user who is not an admin sees only
        /// their own record. Search matches name, user name, code, e-mail or telephone, ignoring
        /// case. RecordCount is the total before paging; a page size of 0 returns every match.
        /// </summary>
        public List<CH_tblEmployeeBasics> GetAllEmployeesListPaging(long businessverticalId, int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int ActiveMode, bool isAdmin, int UserID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Distinct is needed because the CompanyUsers join can produce one row per link
                // for the same user.
                var employees = (from a in db.CH_tblEmployeeBasics
                                 join b in db.CompanyUsers on a.EmployeeId equals b.EmployeeId_CH_tblEmployeeBasics
                                 where b.ClientID_CH_tblClientBasic == ClientID
                                 && db.BUSINESSVERTICALUSERS.Any(c => c.EmployeeId_ch_tblEmployeeBasics == a.EmployeeId && c.ID_BusinessVerticals == businessverticalId)
                                 select a).Distinct();
                // Filters are applied one after another to the same IQueryable, so they combine
                // with AND and all run in one SQL query.
                if (!isAdmin)
                {
                    employees = employees.Where(a => a.EmployeeId == UserID);
                }
                if (ActiveMode == 1)
                {
                    employees = employees.Where(a => a.IsActive == true);
                }
                else if (ActiveMode == 2)
                {
                    // Testing != true rather than == false puts users whose IsActive is null in
                    // the inactive group as well.
                    employees = employees.Where(a => a.IsActive != true);
                }
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string search = Search.Trim().ToLower();
                    employees = employees.Where(a => a.EmployeeName.ToLower().Contains(search) || a.UserName.ToLower().Contains(search)
                        || a.EmployeeCode.ToLower().Contains(search) || a.EmailId.ToLower().Contains(search) || a.Telephone.ToLower().Contains(search));
                }
                // Counted after every filter but before paging, so a grid gets the full total; for
                // example 45 matches with start 20 and size 10 return names 21 to 30 and
                // RecordCount 45.
                RecordCount = employees.Count();
                // The ordering has to come before Skip, since LINQ to Entities refuses Skip on an
                // unordered query.
                employees = employees.OrderBy(a => a.EmployeeName);
                if (jtPageSize > 0)
                {
                    employees = employees.Skip(jtStartIndex).Take(jtPageSize);
                }
                return employees.ToList();
            }
        }

        /// <summary>
        /// The client's users with their access to one object: IsUserEstablishment holds the id of
        /// the user's link to the object (0 without one) and IsObjectAccessUser the user's
        /// access-to-all-objects setting. ActiveMode 1 keeps the users with access, 2 those
        /// without, any other value all; ActiveCount is the number of users with access among the
        /// matches. Search matches name, user name, code, e-mail or telephone, ignoring case.
        /// RecordCount is the total before paging; a page size of 0 returns every match.
        /// </summary>
        public List<UserDetails> GetAllEmployeesListPaging(int ClientID, int ObjectId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int ActiveMode, ref long ActiveCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var employees = (from a in db.CH_tblEmployeeBasics
                                 join b in db.CompanyUsers on a.EmployeeId equals b.EmployeeId_CH_tblEmployeeBasics
                                 where b.ClientID_CH_tblClientBasic == ClientID
                                 select new UserDetails
                                 {
                                     UserID = a.EmployeeId,
                                     EmployeeCode = a.EmployeeCode,
                                     EmployeeName = a.EmployeeName,
                                     UserName = a.UserName,
                                     EmailId = a.EmailId,
                                     Telephone = a.Telephone,
                                     IsActive = a.IsActive,
                                     IsObjectAccessUser = a.AccessAllEstablishments,
                                     IsUserEstablishment = db.PI_UserEstablishment.Where(c => c.EmployeeId_CH_tblEmployeeBasics == a.EmployeeId && c.ID_PI_Establishment == ObjectId).Select(c => (long?)c.ID).FirstOrDefault() ?? 0
                                 });
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string search = Search.Trim().ToLower();
                    employees = employees.Where(a => a.EmployeeName.ToLower().Contains(search) || a.UserName.ToLower().Contains(search)
                        || a.EmployeeCode.ToLower().Contains(search) || a.EmailId.ToLower().Contains(search) || a.Telephone.ToLower().Contains(search));
                }
                // Counted after the search but before the ActiveMode filter, so it stays the same
                // across tabs; for example 30 matches with 12 linked and ActiveMode 2 give
                // ActiveCount 12 and RecordCount 18.
                ActiveCount = employees.Count(a => a.IsUserEstablishment > 0);
                if (ActiveMode == 1)
                {
                    employees = employees.Where(a => a.IsUserEstablishment > 0);
                }
                else if (ActiveMode == 2)
                {
                    employees = employees.Where(a => a.IsUserEstablishment == 0);
                }
                RecordCount = employees.Count();
                // As in the other overload, ordering by name precedes Skip so the page can be cut
                // in SQL.
                employees = employees.OrderBy(a => a.EmployeeName);
                if (jtPageSize > 0)
                {
                    employees = employees.Skip(jtStartIndex).Take(jtPageSize);
                }
                return employees.ToList();
            }
        }

        /// <summary>
        /// Returns the client's users in one business vertical as short UserDetails rows, for lists
        /// that need no paging.
        /// </summary>
        public List<UserDetails> GetAllEmployee(long businessverticalId, int ClientId)
        {
            try
            {
                List<UserDetails> objData = new List<UserDetails>();

                using (pidevEntities db = new pidevEntities())
                {
                    // The client's users that belong to the business vertical, by name.
                    objData = (from a in db.CH_tblEmployeeBasics
                               join b in db.CompanyUsers on a.EmployeeId equals b.EmployeeId_CH_tblEmployeeBasics
                               from c in db.BUSINESSVERTICALUSERS
                               where c.EmployeeId_ch_tblEmployeeBasics == a.EmployeeId && b.ClientID_CH_tblClientBasic == ClientId && c.ID_BusinessVerticals == businessverticalId
                               orderby a.EmployeeName
                               select new UserDetails
                               { UserName = a.UserName, UserID = a.EmployeeId, EmployeeName = a.EmployeeName, EmailId = a.EmailId, LanguageID = a.Id_Language, IsActive = a.IsActive }).Distinct().ToList();
                }
                // Distinct collapses the repeated rows the joins produce when a user has several
                // company or vertical links; an empty list comes back when nothing matches.
                return objData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
