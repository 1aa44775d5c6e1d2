/*
 * Holds one project object row: its keys, location and contact fields, inspection and billing
 * values, audit stamps, and links to related rows. Scalar properties carry the stored values. The
 * virtual properties carry related objects, either a single one or a collection. The constructor
 * gives every collection property an empty HashSet, so callers can add related items at once.
 * Single references and scalar fields stay at their defaults until set, and no property checks or
 * converts what is assigned to it.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblProjectObjects
    {
        /// <summary>
        /// Sets only the sixteen collection properties. The int, long and bool fields keep 0 and
        /// false, and the Nullable and string fields stay null, so a new instance has ProjectId 0
        /// and ParentId null until assigned.
        /// </summary>
        public CH_tblProjectObjects()
        {
            // Each HashSet compares items with the element type's Equals and GetHashCode, so
            // adding the same instance twice keeps one entry. The setters are public, so a caller
            // can still replace a collection with null later.
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
            this.CH_tblProjectDocuments = new HashSet<CH_tblProjectDocuments>();
            this.CH_tblProjectObjectAttributes = new HashSet<CH_tblProjectObjectAttributes>();
            this.CH_tblProjectObjectDocuments = new HashSet<CH_tblProjectObjectDocuments>();
            // The class's own type appears here as a collection and again as the single reference
            // CH_tblProjectObjects2, so instances can point at other instances of this class.
            this.CH_tblProjectObjects1 = new HashSet<CH_tblProjectObjects>();
            this.CH_tblProjectRastrabilidade = new HashSet<CH_tblProjectRastrabilidade>();
            this.CH_tblProjectRelatorio = new HashSet<CH_tblProjectRelatorio>();
            this.CH_tblProjectServices = new HashSet<CH_tblProjectServices>();
            this.PI_CoverageValues = new HashSet<PI_CoverageValues>();
            this.PI_Defects = new HashSet<PI_Defects>();
            this.PI_INSP_IMPORT_DETAILS = new HashSet<PI_INSP_IMPORT_DETAILS>();
            this.PI_ProjectEntity = new HashSet<PI_ProjectEntity>();
            this.PI_ProjectObjectEntity = new HashSet<PI_ProjectObjectEntity>();
            this.PI_TblServiceExecutionResult = new HashSet<PI_TblServiceExecutionResult>();
            this.Transactions = new HashSet<Transaction>();
            this.Transfers = new HashSet<Transfer>();
        }
    
        public int ProjectObjectId { get; set; }
        public int ProjectId { get; set; }
        public string ObjectName { get; set; }
        /// <summary>
        /// Nullable, so an object may carry no parent value at all, while ProjectId above is a
        /// plain int that always holds a number.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string GoObjectType { get; set; }
        public bool IsAddressInherited { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        /// <summary>
        /// Coordinates are kept as text, so nothing here parses or range-checks them, and any
        /// numeric use must parse them first.
        /// </summary>
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigoPostal { get; set; }
        public Nullable<int> CountryId { get; set; }
        public bool IsRelatorioapplicable { get; set; }
        public string Observations { get; set; }
        public Nullable<int> NaturezaId { get; set; }
        public string Idade { get; set; }
        public string Area { get; set; }
        public Nullable<int> TypologiaId { get; set; }
        public Nullable<int> RelatorioTypeId { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public string EmailId { get; set; }
        public string Phone { get; set; }
        public Nullable<long> EstablishmentID { get; set; }
        public string Activity { get; set; }
        public string Seniority { get; set; }
        public Nullable<int> NoOfEmployees { get; set; }
        public Nullable<int> NoOfWorkingHours { get; set; }
        public string ApplicableLaw { get; set; }
        public string AdditionalInformation1 { get; set; }
        public string AdditionalInformation2 { get; set; }
        public string AdditionalInformation3 { get; set; }
        public Nullable<long> ID_PI_CodeTRI_CEA { get; set; }
        public string BranchInsurance { get; set; }
        public Nullable<System.DateTime> DateOfPolicy { get; set; }
        public Nullable<long> ID_PI_Contacts { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        public long RowNo { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// These five counters are non-nullable ints that start at 0, and nothing in this class
        /// keeps TOTAL_COUNT in step with the other four.
        /// </summary>
        public int INS_DIS_COUNT { get; set; }
        public int INS_NO_DISP_COUNT { get; set; }
        public int REINS_DIS_COUNT { get; set; }
        public int REINS_NO_DISP_COUNT { get; set; }
        public int TOTAL_COUNT { get; set; }
        public string Source { get; set; }
        public string CancelledReason { get; set; }
        public string Erp_CompanyCode { get; set; }
        public Nullable<long> ID_PI_Title { get; set; }
        public Nullable<long> ID_PI_PostalCode { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public string NIF { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string Erp_AddressCode { get; set; }
        public string Erp_ClientName { get; set; }
        public Nullable<long> ID_PI_EconomicActivities_Brand { get; set; }
        /// <summary>
        /// Price and VATPercent are nullable decimals, and no amount with VAT is worked out here,
        /// so a caller combining them must handle null in either.
        /// </summary>
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> VATPercent { get; set; }
        public Nullable<long> ID_LocationMaster { get; set; }
        public Nullable<long> ID_RigMaster { get; set; }
        public string CUIId { get; set; }
        /// <summary>
        /// A flag, not a removal: setting it true leaves the instance and its links in place, so
        /// readers that should skip such rows must test it themselves.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// The audit fields are all nullable and no code in this class sets them, so they stay null
        /// unless the caller fills them.
        /// </summary>
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> ValidityDate { get; set; }
        public string InspectionType { get; set; }
        public Nullable<long> ID_PI_RequestType { get; set; }
        public string ServiceNo { get; set; }
        public Nullable<long> ID_PI_Entity_Comercializadora { get; set; }
        public Nullable<long> ID_Establishment_InvoiceAddress { get; set; }
        public Nullable<long> ID_PI_Entity_Distributor { get; set; }
    
        /// <summary>
        /// Each property from here on is virtual, so a subclass can override its accessors, for
        /// instance to load related rows on first access. The single references start null.
        /// </summary>
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual CH_tblMastCountry CH_tblMastCountry { get; set; }
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastRegions CH_tblMastRegions { get; set; }
        /// <summary>
        /// Two references of the same master type, told apart only by the suffix, and this class
        /// does not tie either one to the RelatorioTypeId value.
        /// </summary>
        public virtual CH_tblMastRelatorioType CH_tblMastRelatorioType { get; set; }
        public virtual CH_tblMastRelatorioType CH_tblMastRelatorioType1 { get; set; }
        public virtual CH_tblMastTypologia CH_tblMastTypologia { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual ICollection<CH_tblProjectDocuments> CH_tblProjectDocuments { get; set; }
        public virtual ICollection<CH_tblProjectObjectAttributes> CH_tblProjectObjectAttributes { get; set; }
        public virtual ICollection<CH_tblProjectObjectDocuments> CH_tblProjectObjectDocuments { get; set; }
        public virtual LocationMaster LocationMaster { get; set; }
        public virtual PI_Contacts PI_Contacts { get; set; }
        public virtual PI_EconomicActivities PI_EconomicActivities { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_PostalCode PI_PostalCode { get; set; }
        public virtual PI_RequestType PI_RequestType { get; set; }
        public virtual PI_Title PI_Title { get; set; }
        public virtual RigMaster RigMaster { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects1 { get; set; }
        /// <summary>
        /// A single reference of the class's own type, held alongside the CH_tblProjectObjects1
        /// collection.
        /// </summary>
        public virtual CH_tblProjectObjects CH_tblProjectObjects2 { get; set; }
        public virtual PI_CodeTRI_CEA PI_CodeTRI_CEA { get; set; }
        public virtual ICollection<CH_tblProjectRastrabilidade> CH_tblProjectRastrabilidade { get; set; }
        public virtual ICollection<CH_tblProjectRelatorio> CH_tblProjectRelatorio { get; set; }
        public virtual ICollection<CH_tblProjectServices> CH_tblProjectServices { get; set; }
        public virtual ICollection<PI_CoverageValues> PI_CoverageValues { get; set; }
        public virtual ICollection<PI_Defects> PI_Defects { get; set; }
        public virtual ICollection<PI_INSP_IMPORT_DETAILS> PI_INSP_IMPORT_DETAILS { get; set; }
        public virtual ICollection<PI_ProjectEntity> PI_ProjectEntity { get; set; }
        public virtual ICollection<PI_ProjectObjectEntity> PI_ProjectObjectEntity { get; set; }
        public virtual ICollection<PI_TblServiceExecutionResult> PI_TblServiceExecutionResult { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<Transfer> Transfers { get; set; }
    }
}
