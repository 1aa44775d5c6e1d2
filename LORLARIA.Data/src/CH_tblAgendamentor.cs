/*
 * Represents one Agendamentor row tied to a required project object and status. It also carries
 * optional technico, project, service, schedule and timing data, pricing, ERP and offline locking
 * fields, map coordinates and parent links. The constructor seeds every collection navigation with
 * an empty HashSet, so executions, timings, comments, transactions and tasks can be added to a new
 * instance without a null check. Several types appear through more than one navigation: three
 * CH_tblServiceExecution sets, two PI_AdHocExecution sets and three CH_tblEmployeeBasics
 * references. Adding to one of them does not add to another. Virtual navigations allow Entity
 * Framework lazy-loading proxies.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;

    public partial class CH_tblAgendamentor
    {
        /// <summary>
        /// Only the collections are seeded. Every reference navigation, such as
        /// CH_tblProjectObjects, stays null until it is set or loaded.
        /// </summary>
        public CH_tblAgendamentor()
        {
            // CH_tblServiceExecution, CH_tblServiceExecution1 and CH_tblServiceExecution2 are
            // three independent sets of the same type, so an item added to one is not in the
            // others.
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
            this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();
            this.CH_tblAgendamentorTimings = new HashSet<CH_tblAgendamentorTimings>();
            this.CH_tblServiceExecution2 = new HashSet<CH_tblServiceExecution>();
            this.INSPECTIONCOMMENTS = new HashSet<INSPECTIONCOMMENT>();
            this.PI_ActivityTracker = new HashSet<PI_ActivityTracker>();
            // In the same way, PI_AdHocExecution and PI_AdHocExecution1 are separate sets.
            this.PI_AdHocExecution = new HashSet<PI_AdHocExecution>();
            this.PI_AdHocExecution1 = new HashSet<PI_AdHocExecution>();
            this.PI_ChecklistExecution = new HashSet<PI_ChecklistExecution>();
            this.PI_DocumentHeader = new HashSet<PI_DocumentHeader>();
            this.PI_ERP_Staging = new HashSet<PI_ERP_Staging>();
            this.PI_INSP_IMPORT_DETAILS = new HashSet<PI_INSP_IMPORT_DETAILS>();
            this.PI_InspectionAssets = new HashSet<PI_InspectionAssets>();
            this.PI_InspectionCommunication = new HashSet<PI_InspectionCommunication>();
            this.PI_InspectionCommunication_Log = new HashSet<PI_InspectionCommunication_Log>();
            this.PI_InspectionLetters = new HashSet<PI_InspectionLetters>();
            this.PI_NotificationGroup = new HashSet<PI_NotificationGroup>();
            this.PI_Notificationlog = new HashSet<PI_Notificationlog>();
            this.PI_ObjectValidityDate = new HashSet<PI_ObjectValidityDate>();
            this.PI_ScheduleConfirmationLetter = new HashSet<PI_ScheduleConfirmationLetter>();
            this.PI_Transaction = new HashSet<PI_Transaction>();
            this.PI_TransactionDetails = new HashSet<PI_TransactionDetails>();
            this.TM_Task = new HashSet<TM_Task>();
        }
    
        /// <summary>
        /// Key of the row. It is zero on a new instance until it is assigned or stored.
        /// </summary>
        public int AgendamentorId { get; set; }
        public string ReferenceNumber { get; set; }
        /// <summary>
        /// TechnicoId and ScheduledTechnicoId are separate nullable ids, so a row can hold one
        /// without the other.
        /// </summary>
        public Nullable<int> TechnicoId { get; set; }
        /// <summary>
        /// This is a required int, unlike ProjectId and ProjectServiceId, which are nullable. A new
        /// instance holds zero here until it is set.
        /// </summary>
        public int ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        /// <summary>
        /// Required status id, which is zero on a new instance.
        /// </summary>
        public int AgendamentorStatusId { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ProjectId { get; set; }
        /// <summary>
        /// This is a nullable flag in which null differs from false, so test it with == true or
        /// HasValue rather than a cast.
        /// </summary>
        public Nullable<bool> ServiceComletedInLITE { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        /// <summary>
        /// Carga, Price and VATPercent are nullable decimals. Lifted arithmetic on them yields null
        /// if either operand is null; for example, Price * VATPercent / 100 is null when VATPercent
        /// is missing, even if Price is 200.
        /// </summary>
        public Nullable<decimal> Carga { get; set; }
        public Nullable<System.DateTime> ServiceCompletionDate { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        /// <summary>
        /// Is_AdHoc is a plain bool, so it is false unless set, while most other flags here are
        /// nullable.
        /// </summary>
        public bool Is_AdHoc { get; set; }
        /// <summary>
        /// RowNo is a required long and is zero on a new instance.
        /// </summary>
        public long RowNo { get; set; }
        public string Code { get; set; }
        public Nullable<int> ID_EmployeeBasic_Salesman { get; set; }
        public Nullable<long> ID_Establishment_InvoiceAddress { get; set; }
        public string Source { get; set; }
        public string CancelledReason { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> VATPercent { get; set; }
        public Nullable<int> ScheduledTechnicoId { get; set; }
        public Nullable<bool> ReInspection { get; set; }
        public string InspectionType { get; set; }
        /// <summary>
        /// Parent_ScheduleId and ParentAgendamentorId are two separate nullable ints, and setting
        /// one does not set the other.
        /// </summary>
        public Nullable<int> Parent_ScheduleId { get; set; }
        public string CustomerReferenceNumber { get; set; }
        public Nullable<long> ID_PI_RequestType { get; set; }
        public Nullable<bool> DistributorRequired { get; set; }
        public Nullable<System.DateTime> DistributorVisitDate { get; set; }
        public Nullable<System.DateTime> PreferencedDate { get; set; }
        public string ConsumerNo { get; set; }
        public string SupplierNo { get; set; }
        public string ServiceNo { get; set; }
        public string ERP_Code { get; set; }
        /// <summary>
        /// OfflineLock, LockedBy and LockedDateTime are independent fields. Nothing in this class
        /// keeps them consistent, so code that sets one must set the others.
        /// </summary>
        public Nullable<bool> OfflineLock { get; set; }
        public Nullable<int> LockedBy { get; set; }
        public Nullable<System.DateTime> LockedDateTime { get; set; }
        public Nullable<System.DateTime> LastSyncDateTime { get; set; }
        public Nullable<System.DateTime> ClosedDate { get; set; }
        public string ReInspectionComments { get; set; }
        public string CreatedFrom { get; set; }
        public Nullable<long> ID_PI_PeriodicInspection { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<long> ID_PI_Services { get; set; }
        public Nullable<long> ID_PI_SubServices { get; set; }
        public Nullable<int> ParentAgendamentorId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// AgendamentorGuid is stored as a string, so this class does not check its format.
        /// </summary>
        public string AgendamentorGuid { get; set; }
        public Nullable<bool> IsHoldInspection { get; set; }
        public Nullable<bool> IsCloneInspectionExported { get; set; }
        public Nullable<long> ID_PI_Entity_Distributor { get; set; }
        /// <summary>
        /// Lattitude_Y and Longitude_X are strings, so code that plots them must parse them and
        /// handle null or malformed text.
        /// </summary>
        public string Lattitude_Y { get; set; }
        public string Longitude_X { get; set; }
        public string PinColorCode { get; set; }
        public Nullable<int> PinNumber { get; set; }
    
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }
        /// <summary>
        /// Reference navigations are virtual so that Entity Framework can load them lazily through
        /// a proxy. Each one is null on a new instance.
        /// </summary>
        public virtual CH_tblMastAgendamentorStatus CH_tblMastAgendamentorStatus { get; set; }
        /// <summary>
        /// CH_tblEmployeeBasics, CH_tblEmployeeBasics1 and CH_tblEmployeeBasics2 are three separate
        /// references of one type, and setting one leaves the others unchanged.
        /// </summary>
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics1 { get; set; }
        public virtual PI_PeriodicInspection PI_PeriodicInspection { get; set; }
        public virtual PI_RequestType PI_RequestType { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics2 { get; set; }
        public virtual ICollection<CH_tblAgendamentorTimings> CH_tblAgendamentorTimings { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution2 { get; set; }
        public virtual ICollection<INSPECTIONCOMMENT> INSPECTIONCOMMENTS { get; set; }
        public virtual ICollection<PI_ActivityTracker> PI_ActivityTracker { get; set; }
        public virtual ICollection<PI_AdHocExecution> PI_AdHocExecution { get; set; }
        public virtual ICollection<PI_AdHocExecution> PI_AdHocExecution1 { get; set; }
        public virtual ICollection<PI_ChecklistExecution> PI_ChecklistExecution { get; set; }
        public virtual ICollection<PI_DocumentHeader> PI_DocumentHeader { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual ICollection<PI_ERP_Staging> PI_ERP_Staging { get; set; }
        public virtual ICollection<PI_INSP_IMPORT_DETAILS> PI_INSP_IMPORT_DETAILS { get; set; }
        public virtual ICollection<PI_InspectionAssets> PI_InspectionAssets { get; set; }
        public virtual ICollection<PI_InspectionCommunication> PI_InspectionCommunication { get; set; }
        public virtual ICollection<PI_InspectionCommunication_Log> PI_InspectionCommunication_Log { get; set; }
        public virtual ICollection<PI_InspectionLetters> PI_InspectionLetters { get; set; }
        public virtual ICollection<PI_NotificationGroup> PI_NotificationGroup { get; set; }
        public virtual ICollection<PI_Notificationlog> PI_Notificationlog { get; set; }
        public virtual ICollection<PI_ObjectValidityDate> PI_ObjectValidityDate { get; set; }
        public virtual ICollection<PI_ScheduleConfirmationLetter> PI_ScheduleConfirmationLetter { get; set; }
        public virtual ICollection<PI_Transaction> PI_Transaction { get; set; }
        public virtual ICollection<PI_TransactionDetails> PI_TransactionDetails { get; set; }
        public virtual ICollection<TM_Task> TM_Task { get; set; }
    }
}
