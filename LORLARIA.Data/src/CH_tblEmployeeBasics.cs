/*
 * Holds one employee record as settable properties: scalar values such as ids, name parts, login
 * and ERP credentials, contact data, flags and audit stamps, followed by navigation properties
 * that reference related records. The constructor gives every collection-valued navigation an
 * empty HashSet, so items can be added to a new instance at once. Single-valued navigations such
 * as CH_tblAccessLevel start null until something assigns them. No member here validates, links or
 * derives any value; the class only stores what its callers set.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblEmployeeBasics
    {
        /// <summary>
        /// Creates an empty set for each collection so callers can Add or iterate without a null
        /// check. The setters stay public, so assigning null later removes that guarantee for that
        /// property. Because each set is a HashSet, adding the same element twice keeps one copy,
        /// with sameness decided by the element type's equality.
        /// </summary>
        public CH_tblEmployeeBasics()
        {
            // The three CH_tblAgendamentor sets share an element type but are separate
            // collections, told apart only by their numeric suffix. Adding an item to one does not
            // place it in the others, so code must pick the set that matches the relation it
            // means.
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
            this.CH_tblAgendamentor1 = new HashSet<CH_tblAgendamentor>();
            this.CH_tblAgendamentor2 = new HashSet<CH_tblAgendamentor>();
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
            this.CH_tblEmployeeAddress = new HashSet<CH_tblEmployeeAddress>();
            // CH_tblEmployeeBasics1 holds other instances of this same class, so employee records
            // can reference each other; adding an employee to its own set is not prevented here.
            this.CH_tblEmployeeBasics1 = new HashSet<CH_tblEmployeeBasics>();
            this.CH_tblEmployeeRegions = new HashSet<CH_tblEmployeeRegions>();
            this.CH_tblEmployeeServices = new HashSet<CH_tblEmployeeServices>();
            // The seven CH_TblPedidodoEsclarecimento sets, suffixes none through 6, are
            // independent collections of one type. Renaming or reordering them changes which
            // relation each name stands for.
            this.CH_TblPedidodoEsclarecimento = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_TblPedidodoEsclarecimento1 = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_TblPedidodoEsclarecimento2 = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_TblPedidodoEsclarecimento3 = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_TblPedidodoEsclarecimento4 = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_TblPedidodoEsclarecimento5 = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_TblPedidodoEsclarecimento6 = new HashSet<CH_TblPedidodoEsclarecimento>();
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
            this.CH_tblProjectBasics1 = new HashSet<CH_tblProjectBasics>();
            this.CH_tblProjectRelatorio = new HashSet<CH_tblProjectRelatorio>();
            this.CH_tblProjectSubReport = new HashSet<CH_tblProjectSubReport>();
            this.CH_tblTranGroupMembers = new HashSet<CH_tblTranGroupMembers>();
            this.CH_tblTranInternalMessages = new HashSet<CH_tblTranInternalMessages>();
            this.CompanyBranchUsers = new HashSet<CompanyBranchUser>();
            this.CompanyUsers = new HashSet<CompanyUser>();
            this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();
            this.GridColumns = new HashSet<GridColumn>();
            this.CH_tblPITEAM = new HashSet<CH_tblPITEAM>();
            this.CH_tblPITEAM1 = new HashSet<CH_tblPITEAM>();
            this.PI_CertificateData = new HashSet<PI_CertificateData>();
            this.PI_Certificates = new HashSet<PI_Certificates>();
            this.PI_DeviceInfo = new HashSet<PI_DeviceInfo>();
            this.PI_EmployeeUserGroups = new HashSet<PI_EmployeeUserGroups>();
            this.PI_Entity1 = new HashSet<PI_Entity>();
            this.PI_Establishment1 = new HashSet<PI_Establishment>();
            this.PI_ListsFilter = new HashSet<PI_ListsFilter>();
            this.PI_Notifications = new HashSet<PI_Notifications>();
            this.PI_RESOURCE_ALLOCATOR = new HashSet<PI_RESOURCE_ALLOCATOR>();
            this.PI_tblRelatorioTemplateUsers = new HashSet<PI_tblRelatorioTemplateUsers>();
            this.PI_Transaction = new HashSet<PI_Transaction>();
            this.PI_UserEntity = new HashSet<PI_UserEntity>();
            this.PI_UserEquipments = new HashSet<PI_UserEquipments>();
            this.PI_UserEstablishment = new HashSet<PI_UserEstablishment>();
            this.PI_LicenseInfo = new HashSet<PI_LicenseInfo>();
            this.WELMERIAAlerts = new HashSet<WELMERIAAlert>();
            this.PI_BPMActivitiesExecutionSupervisors = new HashSet<PI_BPMActivitiesExecutionSupervisors>();
            this.PI_SUPERVISORMAPPING = new HashSet<PI_SUPERVISORMAPPING>();
            this.PI_EmployeeAccessLevels = new HashSet<PI_EmployeeAccessLevels>();
            this.PI_EmployeeOrgHierarchy = new HashSet<PI_EmployeeOrgHierarchy>();
        }
    
        /// <summary>
        /// A plain int, so a new instance holds 0 here until a value is assigned.
        /// </summary>
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// Null means no value for this and the other Nullable&lt;int&gt; ids below. Reading .Value
        /// on null throws InvalidOperationException, so use HasValue or GetValueOrDefault(); the
        /// latter returns 0 for an empty id.
        /// </summary>
        public Nullable<int> DesignationId { get; set; }
        public string EmployeeName { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// RelgestAccess and IsTecnico are plain bool, so they default to false and can never be
        /// null, unlike the Nullable&lt;bool&gt; flags further down.
        /// </summary>
        public bool RelgestAccess { get; set; }
        public string UserName { get; set; }
        public Nullable<int> AccessLevelId { get; set; }
        public string Password { get; set; }
        public bool IsTecnico { get; set; }
        public Nullable<int> TechnicoTypeId { get; set; }
        public string FathersName { get; set; }
        public string MothersName { get; set; }
        public Nullable<int> CivilStatusID { get; set; }
        /// <summary>
        /// DateOfBirth, IssuedDate and ExpiryDate are independent nullable dates; nothing in the
        /// class checks that IssuedDate comes before ExpiryDate.
        /// </summary>
        public Nullable<System.DateTime> DateOfBirth { get; set; }
        public string IdentityCardNo { get; set; }
        public Nullable<System.DateTime> IssuedDate { get; set; }
        public Nullable<System.DateTime> ExpiryDate { get; set; }
        public Nullable<int> Bankid { get; set; }
        public string NIB { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// The audit ids and dates are ordinary nullable properties; the class never fills them
        /// itself, so they hold whatever the caller last set, or null.
        /// </summary>
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<decimal> MaximumCarga { get; set; }
        /// <summary>
        /// NeedReportCompletedAlert and the other Nullable&lt;bool&gt; flags have three states. A
        /// test such as flag == true treats null like false, while reading flag.Value on null
        /// throws InvalidOperationException.
        /// </summary>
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
        /// <summary>
        /// Id_Language and the ID_PI_* ids are Nullable&lt;long&gt;, unlike the int ids above.
        /// Casting one to int overflows past 2,147,483,647. In an unchecked context, 2,147,483,648
        /// becomes -2,147,483,648 without any error.
        /// </summary>
        public Nullable<long> Id_Language { get; set; }
        public Nullable<bool> ClientPortalAccess { get; set; }
        public string PackageCode { get; set; }
        public string InvoiceSeries { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<bool> AccessAllEntities { get; set; }
        public Nullable<bool> AccessAllEstablishments { get; set; }
        public string ERP_UserName { get; set; }
        public string ERP_Password { get; set; }
        public Nullable<bool> IsForceChangePassword { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<long> ID_PI_OrgHierarchy { get; set; }
        public Nullable<long> ERP_UserId { get; set; }
        public Nullable<long> ID_PI_EntityERPCode { get; set; }
        public string Entity_ERP_Code { get; set; }
        /// <summary>
        /// The name parts are stored separately from EmployeeName, and nothing here keeps them in
        /// step. Changing FirstName leaves EmployeeName as it was.
        /// </summary>
        public string FirstName { get; set; }
        public string MidName { get; set; }
        public string LastName { get; set; }
        public string Surname3 { get; set; }
        public Nullable<long> Id_Country { get; set; }
        public Nullable<long> Id_TimeZone { get; set; }
    
        /// <summary>
        /// Single-valued navigations are not created by the constructor and start null. Being
        /// virtual, their getters and setters can be overridden by a derived class.
        /// </summary>
        public virtual CH_tblAccessLevel CH_tblAccessLevel { get; set; }
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor1 { get; set; }
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor2 { get; set; }
        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblEmployeeAddress> CH_tblEmployeeAddress { get; set; }
        public virtual CH_tblMastBanks CH_tblMastBanks { get; set; }
        public virtual CH_tblMastCivilStatus CH_tblMastCivilStatus { get; set; }
        /// <summary>
        /// Together with CH_tblEmployeeBasics2 below, this gives a self-reference: a collection of
        /// other employees plus a single employee reference. Neither side is kept in sync with the
        /// other by this class.
        /// </summary>
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics1 { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics2 { get; set; }
        public virtual Language Language { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual PI_OrgHierarchy PI_OrgHierarchy { get; set; }
        public virtual PI_UserGroup PI_UserGroup { get; set; }
        public virtual CH_tblMastTechnicoType CH_tblMastTechnicoType { get; set; }
        public virtual ICollection<CH_tblEmployeeRegions> CH_tblEmployeeRegions { get; set; }
        public virtual ICollection<CH_tblEmployeeServices> CH_tblEmployeeServices { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento1 { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento2 { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento3 { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento4 { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento5 { get; set; }
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento6 { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics1 { get; set; }
        public virtual ICollection<CH_tblProjectRelatorio> CH_tblProjectRelatorio { get; set; }
        public virtual ICollection<CH_tblProjectSubReport> CH_tblProjectSubReport { get; set; }
        public virtual ICollection<CH_tblTranGroupMembers> CH_tblTranGroupMembers { get; set; }
        public virtual ICollection<CH_tblTranInternalMessages> CH_tblTranInternalMessages { get; set; }
        public virtual ICollection<CompanyBranchUser> CompanyBranchUsers { get; set; }
        public virtual ICollection<CompanyUser> CompanyUsers { get; set; }
        public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual ICollection<GridColumn> GridColumns { get; set; }
        public virtual ICollection<CH_tblPITEAM> CH_tblPITEAM { get; set; }
        public virtual ICollection<CH_tblPITEAM> CH_tblPITEAM1 { get; set; }
        public virtual ICollection<PI_CertificateData> PI_CertificateData { get; set; }
        public virtual ICollection<PI_Certificates> PI_Certificates { get; set; }
        public virtual ICollection<PI_DeviceInfo> PI_DeviceInfo { get; set; }
        public virtual ICollection<PI_EmployeeUserGroups> PI_EmployeeUserGroups { get; set; }
        /// <summary>
        /// PI_Entity1 and PI_Establishment1 are collections of the same types as the single
        /// PI_Entity and PI_Establishment references above, yet they are separate properties.
        /// Setting the single reference adds nothing to these sets.
        /// </summary>
        public virtual ICollection<PI_Entity> PI_Entity1 { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment1 { get; set; }
        public virtual ICollection<PI_ListsFilter> PI_ListsFilter { get; set; }
        public virtual ICollection<PI_Notifications> PI_Notifications { get; set; }
        public virtual ICollection<PI_RESOURCE_ALLOCATOR> PI_RESOURCE_ALLOCATOR { get; set; }
        public virtual ICollection<PI_tblRelatorioTemplateUsers> PI_tblRelatorioTemplateUsers { get; set; }
        public virtual ICollection<PI_Transaction> PI_Transaction { get; set; }
        public virtual ICollection<PI_UserEntity> PI_UserEntity { get; set; }
        public virtual ICollection<PI_UserEquipments> PI_UserEquipments { get; set; }
        public virtual ICollection<PI_UserEstablishment> PI_UserEstablishment { get; set; }
        public virtual ICollection<PI_LicenseInfo> PI_LicenseInfo { get; set; }
        public virtual ICollection<WELMERIAAlert> WELMERIAAlerts { get; set; }
        public virtual ICollection<PI_BPMActivitiesExecutionSupervisors> PI_BPMActivitiesExecutionSupervisors { get; set; }
        public virtual ICollection<PI_SUPERVISORMAPPING> PI_SUPERVISORMAPPING { get; set; }
        public virtual ICollection<PI_EmployeeAccessLevels> PI_EmployeeAccessLevels { get; set; }
        public virtual ICollection<PI_EmployeeOrgHierarchy> PI_EmployeeOrgHierarchy { get; set; }
    }
}
