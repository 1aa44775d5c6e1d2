/*
 * Represents one entity record with code, name, NIF, contact and address fields, location text, an
 * ERP code, flags and audit data, and links it to many other tables. Scalar keys such as
 * ID_PI_EntityType, ID_PI_Title and ID_PI_PostalCode sit beside reference properties of the
 * matching types. The constructor gives each of the 27 collections an empty HashSet, so code can
 * add children to a new instance without null checks.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class PI_Entity
    {
        public PI_Entity()
        {
            this.BM_Configuration = new HashSet<BM_Configuration>();
            this.CH_tblClientAddress = new HashSet<CH_tblClientAddress>();
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
            this.CH_tblProjectDocuments = new HashSet<CH_tblProjectDocuments>();
            this.EnterpriseEntities = new HashSet<EnterpriseEntity>();
            this.PI_AssetMaster = new HashSet<PI_AssetMaster>();
            this.PI_Brand = new HashSet<PI_Brand>();
            this.PI_ConsentData = new HashSet<PI_ConsentData>();
            this.PI_ContractMaster = new HashSet<PI_ContractMaster>();
            this.PI_ContractMaster1 = new HashSet<PI_ContractMaster>();
            this.ENTITY_32_45 = new HashSet<ENTITY_32_45>();
            this.PI_EntityNotification = new HashSet<PI_EntityNotification>();
            this.PI_EntityProduct = new HashSet<PI_EntityProduct>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
            this.PI_ExternalUsers_Entity_Object = new HashSet<PI_ExternalUsers_Entity_Object>();
            this.PI_ExternalUsers1 = new HashSet<PI_ExternalUsers>();
            this.PI_INSP_IMPORT = new HashSet<PI_INSP_IMPORT>();
            this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();
            this.PI_ProjectObjectEntity = new HashSet<PI_ProjectObjectEntity>();
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
            this.PI_Transaction = new HashSet<PI_Transaction>();
            this.PI_UserEntity = new HashSet<PI_UserEntity>();
            this.TM_Task = new HashSet<TM_Task>();
            this.PI_ProjectEntity = new HashSet<PI_ProjectEntity>();
            this.PI_BudgetPlanValues = new HashSet<PI_BudgetPlanValues>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string NIF { get; set; }
        public string EconomicGroup { get; set; }
        public string OtherCompanies { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string URL { get; set; }
        public string Observations { get; set; }
        /// <summary>
        /// Two optional keys to PI_EconomicActivities. The class also has two references of that
        /// type, PI_EconomicActivities and PI_EconomicActivities1, and nothing here says which
        /// reference follows which key.
        /// </summary>
        public Nullable<long> ID_PI_EconomicActivity_CAEPrincipal { get; set; }
        public Nullable<long> ID_PI_EconomicActivity_CAESecondary { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Address { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        /// <summary>
        /// Non-nullable, unlike most keys here, so a new instance holds 0 until an entity type is
        /// set.
        /// </summary>
        public long ID_PI_EntityType { get; set; }
        public Nullable<long> ID_PI_Title { get; set; }
        public string Contact { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        /// <summary>
        /// PostalCode and Location are free text kept alongside the optional ID_PI_PostalCode key,
        /// and the class does not keep them in step.
        /// </summary>
        public string PostalCode { get; set; }
        public string Location { get; set; }
        public Nullable<long> ID_PI_PostalCode { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public Nullable<int> CountryId_CH_tblMastCountry { get; set; }
        /// <summary>
        /// Country is free text kept beside the CountryId key and the CH_tblMastCountry reference,
        /// and changing one leaves the others as they were.
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// Latitude and Longitude are strings, so callers must parse them before any numeric use.
        /// GEOLocation is a third, separate text field.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        /// <summary>
        /// Optional employee key. The single CH_tblEmployeeBasics1 reference sits beside it, while
        /// CH_tblEmployeeBasics is a separate collection of employees.
        /// </summary>
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics_Technico { get; set; }
        public Nullable<bool> OfflineAccess { get; set; }
        /// <summary>
        /// Optional key to one external user, matching the PI_ExternalUsers reference.
        /// PI_ExternalUsers1 is a separate collection of that type.
        /// </summary>
        public Nullable<long> ID_PI_ExternalUsers { get; set; }
        public Nullable<bool> AllowCredit { get; set; }
        public string Erp_ClientCode { get; set; }
        /// <summary>
        /// IsDeleted is a non-nullable bool that starts false. isDelete is a separate nullable
        /// property that differs only in letter case, so setting one does not change the other.
        /// </summary>
        public bool IsDeleted { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<bool> isDelete { get; set; }
        public string GEOLocation { get; set; }
        public string CreatedFrom { get; set; }
        public Nullable<long> ID_PI_OrgHierarchy { get; set; }
        public string Ref_Image_1 { get; set; }
        public string Ref_Image_2 { get; set; }
        public string APIResponse { get; set; }
        /// <summary>
        /// Nullable, so a null IsActive is distinct from false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
    
        /// <summary>
        /// Each collection has a public setter, so a caller that assigns null replaces the empty
        /// set the constructor created.
        /// </summary>
        public virtual ICollection<BM_Configuration> BM_Configuration { get; set; }
        public virtual ICollection<CH_tblClientAddress> CH_tblClientAddress { get; set; }
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics1 { get; set; }
        public virtual CH_tblMastCountry CH_tblMastCountry { get; set; }
        public virtual CH_tblMastRegions CH_tblMastRegions { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual ICollection<CH_tblProjectDocuments> CH_tblProjectDocuments { get; set; }
        public virtual ICollection<EnterpriseEntity> EnterpriseEntities { get; set; }
        public virtual ICollection<PI_AssetMaster> PI_AssetMaster { get; set; }
        public virtual ICollection<PI_Brand> PI_Brand { get; set; }
        public virtual ICollection<PI_ConsentData> PI_ConsentData { get; set; }
        public virtual ICollection<PI_ContractMaster> PI_ContractMaster { get; set; }
        /// <summary>
        /// Two collections of PI_ContractMaster, and nothing in this class tells them apart.
        /// </summary>
        public virtual ICollection<PI_ContractMaster> PI_ContractMaster1 { get; set; }
        public virtual PI_EconomicActivities PI_EconomicActivities { get; set; }
        public virtual PI_EconomicActivities PI_EconomicActivities1 { get; set; }
        public virtual ICollection<ENTITY_32_45> ENTITY_32_45 { get; set; }
        public virtual PI_EntityType PI_EntityType { get; set; }
        public virtual PI_ExternalUsers PI_ExternalUsers { get; set; }
        public virtual PI_PostalCode PI_PostalCode { get; set; }
        public virtual PI_Title PI_Title { get; set; }
        public virtual ICollection<PI_EntityNotification> PI_EntityNotification { get; set; }
        public virtual ICollection<PI_EntityProduct> PI_EntityProduct { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual ICollection<PI_ExternalUsers_Entity_Object> PI_ExternalUsers_Entity_Object { get; set; }
        public virtual ICollection<PI_ExternalUsers> PI_ExternalUsers1 { get; set; }
        public virtual ICollection<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }
        public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
        public virtual ICollection<PI_ProjectObjectEntity> PI_ProjectObjectEntity { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual ICollection<PI_Transaction> PI_Transaction { get; set; }
        public virtual ICollection<PI_UserEntity> PI_UserEntity { get; set; }
        public virtual ICollection<TM_Task> TM_Task { get; set; }
        public virtual ICollection<PI_ProjectEntity> PI_ProjectEntity { get; set; }
        public virtual ICollection<PI_BudgetPlanValues> PI_BudgetPlanValues { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}
