/*
 * Entity for a business vertical: a row with a client key and a vertical key, matching navigation
 * references, audit user and date fields, scanner, feedback and license settings, and one virtual
 * collection for each kind of dependent row. The constructor fills every collection with an empty
 * HashSet, so a new instance can take child rows before it is saved. Org hierarchy queries filter
 * PI_OrgHierarchy rows by ID_BusinessVerticals against a long id, the same type as ID here.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class BUSINESSVERTICAL
    {
        /// <summary>
        /// Creates each of the 27 collections as an empty HashSet. Without this, a new vertical
        /// would hold null collections and an Add call on any of them would throw.
        /// </summary>
        public BUSINESSVERTICAL()
        {
            this.BUSINESSVERTICALUSERS = new HashSet<BUSINESSVERTICALUSER>();
            this.Enterprise_UI = new HashSet<Enterprise_UI>();
            this.PI_AssetCategory = new HashSet<PI_AssetCategory>();
            this.PI_AssetMaster = new HashSet<PI_AssetMaster>();
            this.PI_Brand = new HashSet<PI_Brand>();
            this.PI_CertificationLevel = new HashSet<PI_CertificationLevel>();
            this.PI_ChecklistKPI = new HashSet<PI_ChecklistKPI>();
            this.PI_ContractMaster = new HashSet<PI_ContractMaster>();
            this.PI_ContractStatus = new HashSet<PI_ContractStatus>();
            this.PI_ContractType = new HashSet<PI_ContractType>();
            this.PI_ImportAssets = new HashSet<PI_ImportAssets>();
            this.PI_ImportTranslation = new HashSet<PI_ImportTranslation>();
            this.PI_MobilityThemeConfiguration = new HashSet<PI_MobilityThemeConfiguration>();
            this.PI_Notifications = new HashSet<PI_Notifications>();
            this.PI_ObjectsGroup = new HashSet<PI_ObjectsGroup>();
            this.PI_PassCutoffConfiguration = new HashSet<PI_PassCutoffConfiguration>();
            this.PI_ServiceCommunicationTemplate = new HashSet<PI_ServiceCommunicationTemplate>();
            this.PI_StatusInformation = new HashSet<PI_StatusInformation>();
            this.PI_TaskType = new HashSet<PI_TaskType>();
            this.PI_TblMastTypes = new HashSet<PI_TblMastTypes>();
            this.TM_Status = new HashSet<TM_Status>();
            this.PI_UserGroup = new HashSet<PI_UserGroup>();
            this.CH_tblAccessLevel = new HashSet<CH_tblAccessLevel>();
            this.PI_OrgHierarchy = new HashSet<PI_OrgHierarchy>();
            this.ReportFormats = new HashSet<ReportFormat>();
            this.PI_FormulaHeader = new HashSet<PI_FormulaHeader>();
            this.PI_FormulaResultsHeader = new HashSet<PI_FormulaResultsHeader>();
        }
    
        /// <summary>
        /// Primary key under Entity Framework's ID naming convention, held as a long; related rows
        /// such as PI_OrgHierarchy refer to it through long columns.
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// The client key is an int, matching the int clientId used by the org hierarchy queries,
        /// while the vertical key below is a long.
        /// </summary>
        public int ID_CLIENTBASIC { get; set; }
        public long ID_VERTICALS { get; set; }
        /// <summary>
        /// Audit fields are nullable, so a row may have no creator or modifier recorded.
        /// </summary>
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        /// <summary>
        /// These switches are nullable bools, so null means unset and is distinct from false. A
        /// check such as IsActive == true treats unset as off, whereas IsActive.Value throws on
        /// null.
        /// </summary>
        public Nullable<bool> IsScannerEnable { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> LicenseType { get; set; }
        public Nullable<bool> QRScanner { get; set; }
        public Nullable<bool> LPRScanner { get; set; }
        /// <summary>
        /// License and portal values are plain strings that may be null or empty; nothing here
        /// checks their format.
        /// </summary>
        public string LicenseKey { get; set; }
        public string PortalLink { get; set; }
        public Nullable<bool> IsFeedbackEnable { get; set; }
        public string FeedbackModuleKey { get; set; }
    
        /// <summary>
        /// Navigation properties are virtual so Entity Framework can override them in proxy types
        /// and load related rows on first access when lazy loading is on. Such access throws once
        /// the context that loaded the entity has been disposed.
        /// </summary>
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual Vertical Vertical { get; set; }
        public virtual ICollection<BUSINESSVERTICALUSER> BUSINESSVERTICALUSERS { get; set; }
        public virtual ICollection<Enterprise_UI> Enterprise_UI { get; set; }
        public virtual ICollection<PI_AssetCategory> PI_AssetCategory { get; set; }
        public virtual ICollection<PI_AssetMaster> PI_AssetMaster { get; set; }
        public virtual ICollection<PI_Brand> PI_Brand { get; set; }
        public virtual ICollection<PI_CertificationLevel> PI_CertificationLevel { get; set; }
        public virtual ICollection<PI_ChecklistKPI> PI_ChecklistKPI { get; set; }
        public virtual ICollection<PI_ContractMaster> PI_ContractMaster { get; set; }
        public virtual ICollection<PI_ContractStatus> PI_ContractStatus { get; set; }
        public virtual ICollection<PI_ContractType> PI_ContractType { get; set; }
        public virtual ICollection<PI_ImportAssets> PI_ImportAssets { get; set; }
        public virtual ICollection<PI_ImportTranslation> PI_ImportTranslation { get; set; }
        public virtual ICollection<PI_MobilityThemeConfiguration> PI_MobilityThemeConfiguration { get; set; }
        public virtual ICollection<PI_Notifications> PI_Notifications { get; set; }
        public virtual ICollection<PI_ObjectsGroup> PI_ObjectsGroup { get; set; }
        public virtual ICollection<PI_PassCutoffConfiguration> PI_PassCutoffConfiguration { get; set; }
        public virtual ICollection<PI_ServiceCommunicationTemplate> PI_ServiceCommunicationTemplate { get; set; }
        public virtual ICollection<PI_StatusInformation> PI_StatusInformation { get; set; }
        public virtual ICollection<PI_TaskType> PI_TaskType { get; set; }
        public virtual ICollection<PI_TblMastTypes> PI_TblMastTypes { get; set; }
        public virtual ICollection<TM_Status> TM_Status { get; set; }
        public virtual ICollection<PI_UserGroup> PI_UserGroup { get; set; }
        public virtual ICollection<CH_tblAccessLevel> CH_tblAccessLevel { get; set; }
        public virtual ICollection<PI_OrgHierarchy> PI_OrgHierarchy { get; set; }
        public virtual ICollection<ReportFormat> ReportFormats { get; set; }
        public virtual ICollection<PI_FormulaHeader> PI_FormulaHeader { get; set; }
        public virtual ICollection<PI_FormulaResultsHeader> PI_FormulaResultsHeader { get; set; }
    }
}
