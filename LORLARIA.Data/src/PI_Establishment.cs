/*
 * Models an establishment that belongs to a PI_Entity: its name, address parts, location,
 * contacts, tax and ERP codes, validity settings, parent and tree text, and deletion flags. It is
 * the hub for twenty-one related collections, from schedules and employees to budgets,
 * transactions and transfers. It also holds single references such as country, region, postal
 * code, title, cluster, economic activity and external user. The constructor gives each collection
 * an empty HashSet so items can be added at once, while the scalar fields keep their defaults
 * until set.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Establishment
    {
        public PI_Establishment()
        {
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
            this.CH_tblProjectDocuments = new HashSet<CH_tblProjectDocuments>();
            this.PI_AssetMaster = new HashSet<PI_AssetMaster>();
            this.PI_BudgetPlan = new HashSet<PI_BudgetPlan>();
            this.PI_ConsentData = new HashSet<PI_ConsentData>();
            this.OBJECT_32_45 = new HashSet<OBJECT_32_45>();
            this.PI_ExternalUsers_Entity_Object = new HashSet<PI_ExternalUsers_Entity_Object>();
            this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();
            this.PI_ObjectAttributes = new HashSet<PI_ObjectAttributes>();
            this.PI_ObjectChecklistSetting = new HashSet<PI_ObjectChecklistSetting>();
            this.PI_ObjectClusterLog = new HashSet<PI_ObjectClusterLog>();
            this.PI_ObjectValidityDate = new HashSet<PI_ObjectValidityDate>();
            this.PI_PeriodicInspection = new HashSet<PI_PeriodicInspection>();
            this.PI_QuaterlyObjectiveDetails = new HashSet<PI_QuaterlyObjectiveDetails>();
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
            this.PI_UserEstablishment = new HashSet<PI_UserEstablishment>();
            // The Transaction and Transfer sets are exposed under the plural names Transactions
            // and Transfers.
            this.Transactions = new HashSet<Transaction>();
            this.Transfers = new HashSet<Transfer>();
            this.PI_BudgetPlanValues = new HashSet<PI_BudgetPlanValues>();
            this.CH_tblProjectObjects  = new HashSet<CH_tblProjectObjects> ();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// ID_PI_Entity is a non-nullable long, so a new instance holds 0 until a value is
        /// assigned. This class does not fill the PI_Entity reference from it, or the reverse.
        /// </summary>
        public long ID_PI_Entity { get; set; }
        public string NameofEstablishment { get; set; }
        public string Features { get; set; }
        public string Addresses { get; set; }
        public string PostalCode { get; set; }
        public string Location { get; set; }
        public string County { get; set; }
        public string District { get; set; }
        public Nullable<int> CountryId_CH_tblMastCountry { get; set; }
        /// <summary>
        /// Latitude, Longitude, Radius and GEOLocation are all text, so any numeric use has to
        /// parse them first.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string EMail { get; set; }
        public string Telephone { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Radius { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        /// <summary>
        /// This field is non-nullable, so it reads false unless set.
        /// </summary>
        public bool InvoiceAddress { get; set; }
        public Nullable<long> ID_PI_PostalCode { get; set; }
        public string Observation { get; set; }
        public string NIF { get; set; }
        public Nullable<long> ID_PI_Title { get; set; }
        public Nullable<long> ID_PI_ExternalUsers { get; set; }
        public Nullable<long> ID_PI_EconomicActivities { get; set; }
        public string  Erp_AddressCode { get; set; }
        public string Erp_ClientName { get; set; }
        public string CUIId { get; set; }
        /// <summary>
        /// IsDeleted is a plain bool that defaults to false, and the nullable isDelete below is a
        /// separate property because C# names are case-sensitive. Setting one leaves the other
        /// unchanged.
        /// </summary>
        public bool IsDeleted { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string AssetNumber { get; set; }
        /// <summary>
        /// These are the validity fields: a date, the date it applies from, an interval type as
        /// text and a nullable interval count. No code here derives ValidityDate from the interval.
        /// </summary>
        public Nullable<System.DateTime> ValidityDate { get; set; }
        public Nullable<System.DateTime> ValidityApplyDate { get; set; }
        public string ValidityIntervalType { get; set; }
        public Nullable<int> ValidityInterval { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics_Technico { get; set; }
        public Nullable<long> ID_PI_Cluster { get; set; }
        public Nullable<bool> isDelete { get; set; }
        /// <summary>
        /// IsDefault and IsAudit are nullable, so null is a third state alongside true and false.
        /// </summary>
        public Nullable<bool> IsDefault { get; set; }
        public string GEOLocation { get; set; }
        /// <summary>
        /// ParentId is a nullable long, so null can mark that there is no parent. The parent name,
        /// parent code, ID list, Parents, Tree and Lastchild fields that follow are stored text.
        /// Nothing here derives them from ParentId or keeps them in step when it changes.
        /// </summary>
        public Nullable<long> ParentId { get; set; }
        public string CreatedFrom { get; set; }
        public string ParentEstablishmentName { get; set; }
        public string ParentCode { get; set; }
        public string ParentsIDs { get; set; }
        public string Parents { get; set; }
        public string Tree { get; set; }
        public string Lastchild { get; set; }
        public Nullable<bool> IsAudit { get; set; }
    
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        /// <summary>
        /// This is a single employee reference, distinct from the CH_tblEmployeeBasics collection
        /// above, and changing one does not affect the other.
        /// </summary>
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics1 { get; set; }
        public virtual CH_tblMastCountry CH_tblMastCountry { get; set; }
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastRegions CH_tblMastRegions { get; set; }
        public virtual ICollection<CH_tblProjectDocuments> CH_tblProjectDocuments { get; set; }
        public virtual ICollection<PI_AssetMaster> PI_AssetMaster { get; set; }
        public virtual ICollection<PI_BudgetPlan> PI_BudgetPlan { get; set; }
        public virtual PI_Cluster PI_Cluster { get; set; }
        public virtual ICollection<PI_ConsentData> PI_ConsentData { get; set; }
        public virtual PI_EconomicActivities PI_EconomicActivities { get; set; }
        /// <summary>
        /// This is the owning entity reference, and this class does not set it from ID_PI_Entity.
        /// </summary>
        public virtual PI_Entity PI_Entity { get; set; }
        /// <summary>
        /// OBJECT_32_45 is a collection like the others and is started empty by the constructor.
        /// </summary>
        public virtual ICollection<OBJECT_32_45> OBJECT_32_45 { get; set; }
        public virtual PI_ExternalUsers PI_ExternalUsers { get; set; }
        public virtual PI_PostalCode PI_PostalCode { get; set; }
        public virtual PI_Title PI_Title { get; set; }
        public virtual ICollection<PI_ExternalUsers_Entity_Object> PI_ExternalUsers_Entity_Object { get; set; }
        public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
        public virtual ICollection<PI_ObjectAttributes> PI_ObjectAttributes { get; set; }
        public virtual ICollection<PI_ObjectChecklistSetting> PI_ObjectChecklistSetting { get; set; }
        public virtual ICollection<PI_ObjectClusterLog> PI_ObjectClusterLog { get; set; }
        public virtual ICollection<PI_ObjectValidityDate> PI_ObjectValidityDate { get; set; }
        public virtual ICollection<PI_PeriodicInspection> PI_PeriodicInspection { get; set; }
        public virtual ICollection<PI_QuaterlyObjectiveDetails> PI_QuaterlyObjectiveDetails { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual ICollection<PI_UserEstablishment> PI_UserEstablishment { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<Transfer> Transfers { get; set; }
        public virtual ICollection<PI_BudgetPlanValues> PI_BudgetPlanValues { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects  { get; set; }
    }
}
