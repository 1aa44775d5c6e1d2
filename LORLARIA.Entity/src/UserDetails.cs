/*
 * Holds one user's profile: identity and login fields, employee and access settings, entity,
 * establishment and hierarchy keys, a free-text and a structured address, enterprise and vertical
 * keys, default product and checklist, token, EnableSSO and IsMPINAvailable flags, ERP links and
 * role IDs. ProfileDetails is a smaller, separate shape with ID, name, image, company and email,
 * and nothing here converts one into the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity.TM.Entities;
using LORLARIA.Entity.TM.BOs;
using LORLARIA.Entity.TM;
namespace LORLARIA.Entity
{
    public class UserDetails
    {
        public int UserID  { get; set; }
        public string EmployeeCode { get; set; }
        public string ShortName { get; set; }
        public Nullable<int> DesignationId { get; set; }
        public string EmployeeName { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// Boolean and bool are the same type, so RelgestAccess and IsTecnico read false when
        /// unset, unlike the Nullable&lt;bool&gt; flags below, which read null.
        /// </summary>
        public Boolean RelgestAccess { get; set; }
        public string UserName { get; set; }
        public Nullable<int> AccessLevelId { get; set; }
        public string AccessLevelDescription { get; set; }
        public string Password { get; set; }
        public Boolean IsTecnico { get; set; }
        public Nullable<int> TechnicoTypeId { get; set; }
        public Nullable<System.DateTime> DateOfBirth { get; set; }
        public string EmailId { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<decimal> MaximumCarga { get; set; }
        public Nullable<bool> NeedReportCompletedAlert { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Profile { get; set; }
        public string Sign_Image_Url { get; set; }
        public string Telephone { get; set; }
        public Nullable<bool> IsSalesman { get; set; }
        public Nullable<int> ID_Employees_DefaultSalesman { get; set; }
        public Nullable<bool> IncludeNotification { get; set; }
        public Nullable<decimal> VATPercent { get; set; }
        public string ColorCode { get; set; }
        public Nullable<long> LanguageID { get; set; }
        public Nullable<bool> ClientPortalAccess { get; set; }
        public string PackageCode { get; set; }
        public string InvoiceSeries { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<bool> AccessAllEntities { get; set; }
        public Nullable<bool> AccessAllEstablishments { get; set; }
        public Nullable<bool> IsForceChangePassword { get; set; }
        public Nullable<bool> IsObjectAccessUser { get; set; }
        /// <summary>
        /// IsUserEstablishment is a long, not a bool, so code reading it compares numbers.
        /// </summary>
        public long IsUserEstablishment { get; set; }

        public Nullable<long> ID_PI_Entity { get; set; }

        public Nullable<long> ID_PI_Establishment { get; set; }

        public Nullable<long> ID_PI_OrgHierarchy { get; set; }

        public int UserAddressID { get; set; }

        public string Designation { get; set; }

        /// <summary>
        /// Address, Location, County, District and PostalCode form one set of address fields, and
        /// Address1 to ZipCode with CountryId, StateId and CityId another; the class does not keep
        /// the two sets in step.
        /// </summary>
        public string Address { get; set; }

        public string Location { get; set; }

        public string County { get; set; }

        public string District { get; set; }

        public string PostalCode { get; set; }
        /// <summary>
        /// The structured address lines and places of the employee's address row.
        /// </summary>
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string ADDRESS3 { get; set; }
        public Nullable<long> CountryId { get; set; }
        public Nullable<long> StateId { get; set; }
        public Nullable<long> CityId { get; set; }
        public string ZipCode { get; set; }
        /// <summary>
        /// EnterpriseId and VerticalId are non-nullable longs that read 0 when unset, while
        /// UserDefaultProduct and UserDefaultChecklist stay null.
        /// </summary>
        public long EnterpriseId { get; set; }
        public long VerticalId { get; set; }
        public Nullable<int> UserDefaultProduct { get; set; }
        public Nullable<int> UserDefaultChecklist { get; set; }
        public string UserToken { get; set; }
        /// <summary>
        /// lstEnterprise starts as null, so a list must be assigned before items are added.
        /// </summary>
        public List<Lookup> lstEnterprise { get; set; }
        public bool EnableSSO { get; set; }
        /// <summary>
        /// UID is an int separate from UserID; the class never copies one into the other.
        /// </summary>
        public int UID { get; set; }
        public bool IsMPINAvailable { get; set; }
        public string APIMessage { get; set; }
        public string Entity_ERP_Code { get; set; }
        public Nullable<long> ERP_UserId { get; set; }
        /// <summary>
        /// userRoles is a long array that may be null or empty, holding roles as plain IDs.
        /// </summary>
        public long[] userRoles { get; set; }
    }
   
    public class ProfileDetails
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string UserImage { get; set; }
        public string CompanyName { get; set; }
        public string UserEmail { get; set; }
       }

}
