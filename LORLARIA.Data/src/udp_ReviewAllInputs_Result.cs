/*
 * Flattens one wide result row into settable properties, with no logic. Activity fields come
 * first, then employee, schedule, service and checklist-style columns. Where a column name recurs,
 * a numeric suffix keeps the properties apart, as with CreationDate, CreationDate1 and
 * CreationDate2. Each suffixed member holds its own value, so reading CreationDate when
 * CreationDate2 was meant gives a different column. Plain value-type members read 0, false or
 * DateTime.MinValue when unset, and Nullable members read null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_ReviewAllInputs_Result
    {
        /// <summary>
        /// ID is a long and is separate from ID1, an int further down. The two are not
        /// interchangeable.
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// ProjectId_CH_tblProjectBasics is a non-nullable int, while ProjectId further down is an
        /// int? and may be null.
        /// </summary>
        public int ProjectId_CH_tblProjectBasics { get; set; }
        /// <summary>
        /// AgendamentorId_CH_tblagendamentor is an int? here, while AgendamentorId further down is
        /// a plain int that reads 0 when unset.
        /// </summary>
        public Nullable<int> AgendamentorId_CH_tblagendamentor { get; set; }
        public long ID_PI_BPMDefinitionActivites { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        /// <summary>
        /// ID_PI_BPMActivityStatus is a plain int, so an unset status reads 0 rather than null.
        /// </summary>
        public int ID_PI_BPMActivityStatus { get; set; }
        public bool Active { get; set; }
        public string Observation { get; set; }
        /// <summary>
        /// SortOrder is a non-nullable int, so rows built without it all sort as 0.
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// StartDate is a required DateTime and reads DateTime.MinValue when unset. EndDate is
        /// optional, and StartDatestring near the end is a separate string member.
        /// </summary>
        public System.DateTime StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        /// <summary>
        /// The audit columns repeat with suffixes: CreatedUserId to CreatedUserId3, ModifiedUserId
        /// to ModifiedUserId4, CreationDate to CreationDate2, ModifiedDate to ModifiedDate4, plus
        /// CreateUserId, CreatedDate and CreatedDate1. Pick the one that matches the part of the
        /// row needed.
        /// </summary>
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ActivityName { get; set; }
        public string DurationType { get; set; }
        public string DurationInterval { get; set; }
        /// <summary>
        /// Most flags from here on are Nullable&lt;bool&gt; with three states. A test like == true
        /// treats null as false, while .Value throws InvalidOperationException on null.
        /// </summary>
        public Nullable<bool> ReInspectionRequired { get; set; }
        public Nullable<bool> DigitalSignatureRequired { get; set; }
        public Nullable<bool> TaskHistoryRequired { get; set; }
        public string ActivityType { get; set; }
        /// <summary>
        /// ParentId and ParentId1 further down are both int? and are separate members.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string Type { get; set; }
        public Nullable<long> PhaseID { get; set; }
        public string SignatureName { get; set; }
        public Nullable<bool> IsAllowParallel { get; set; }
        public Nullable<long> Reviewer { get; set; }
        public Nullable<System.DateTime> ActualCompletedDate { get; set; }
        public Nullable<bool> RevisionRequired { get; set; }
        public string Separator { get; set; }
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> ReviewAll { get; set; }
        public Nullable<bool> ApproverRequired { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// EmployeeId is a plain int, separate from EmployeeId_CH_tblEmployeeBasics above, which is
        /// an int? and can be null.
        /// </summary>
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string ShortName { get; set; }
        public Nullable<int> DesignationId { get; set; }
        /// <summary>
        /// EmployeeName and EmployeeName1 further down are two distinct strings.
        /// </summary>
        public string EmployeeName { get; set; }
        public string Sex { get; set; }
        public bool RelgestAccess { get; set; }
        public string UserName { get; set; }
        public Nullable<int> AccessLevelId { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// IsTecnico is a plain bool that defaults to false, unlike most of the nullable flags
        /// around it.
        /// </summary>
        public bool IsTecnico { get; set; }
        public Nullable<int> TechnicoTypeId { get; set; }
        public string FathersName { get; set; }
        public string MothersName { get; set; }
        public Nullable<int> CivilStatusID { get; set; }
        public Nullable<System.DateTime> DateOfBirth { get; set; }
        public string IdentityCardNo { get; set; }
        public Nullable<System.DateTime> IssuedDate { get; set; }
        public Nullable<System.DateTime> ExpiryDate { get; set; }
        public Nullable<int> Bankid { get; set; }
        public string NIB { get; set; }
        public string EmailId { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate1 { get; set; }
        public Nullable<int> ModifiedUserId1 { get; set; }
        public Nullable<System.DateTime> ModifiedDate1 { get; set; }
        public Nullable<decimal> MaximumCarga { get; set; }
        public Nullable<bool> NeedReportCompletedAlert { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Profile { get; set; }
        public string Sign_Image_Url { get; set; }
        public string Telephone { get; set; }
        public Nullable<bool> IsSalesman { get; set; }
        public Nullable<int> ID_Employees_DefaultSalesman { get; set; }
        public Nullable<bool> IncludeNotification { get; set; }
        /// <summary>
        /// VATPercent and VATPercent1 further down are both decimal? and hold separate values.
        /// </summary>
        public Nullable<decimal> VATPercent { get; set; }
        public string ColorCode { get; set; }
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
        /// ID1 is an int, separate from the long ID at the top of the class.
        /// </summary>
        public int ID1 { get; set; }
        /// <summary>
        /// StatusCode and StatusCode1 near the end are separate strings.
        /// </summary>
        public string StatusCode { get; set; }
        public string StatusText { get; set; }
        public string StatusDescription { get; set; }
        public int AgendamentorId { get; set; }
        public string ReferenceNumber { get; set; }
        public Nullable<int> TechnicoId { get; set; }
        public int ProjectObjectId { get; set; }
        /// <summary>
        /// ProjectServiceId is an int? here, while ProjectServiceId1 further down is a plain int.
        /// ProjectObjectId and ProjectObjectId1 are both plain ints.
        /// </summary>
        public Nullable<int> ProjectServiceId { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        /// <summary>
        /// AgendamentorStatusId is non-nullable, so an unset value reads 0.
        /// </summary>
        public int AgendamentorStatusId { get; set; }
        public Nullable<int> CreatedUserId1 { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId2 { get; set; }
        public Nullable<System.DateTime> ModifiedDate2 { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<bool> ServiceComletedInLITE { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        public Nullable<decimal> Carga { get; set; }
        public Nullable<System.DateTime> ServiceCompletionDate { get; set; }
        /// <summary>
        /// StatusID_PI_StatusInformation and StatusID_PI_StatusInformation1 further down are both
        /// int? and are not linked by this class.
        /// </summary>
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        public bool Is_AdHoc { get; set; }
        /// <summary>
        /// RowNo is a non-nullable long and reads 0 when unset.
        /// </summary>
        public long RowNo { get; set; }
        public string Code { get; set; }
        public Nullable<int> ID_EmployeeBasic_Salesman { get; set; }
        public Nullable<long> ID_Establishment_InvoiceAddress { get; set; }
        public string Source { get; set; }
        public string CancelledReason { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> VATPercent1 { get; set; }
        public Nullable<int> ScheduledTechnicoId { get; set; }
        public Nullable<bool> ReInspection { get; set; }
        public string InspectionType { get; set; }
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
        /// <summary>
        /// ParentAgendamentorId is an int? and is separate from AgendamentorId and
        /// AgendamentorId_CH_tblagendamentor.
        /// </summary>
        public Nullable<int> ParentAgendamentorId { get; set; }
        public string Description { get; set; }
        public int ProjectServiceId1 { get; set; }
        public int ProjectObjectId1 { get; set; }
        public int ServiceId { get; set; }
        public bool IsRelatorio { get; set; }
        public Nullable<decimal> Carga1 { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation1 { get; set; }
        public Nullable<int> CreatedUserId2 { get; set; }
        public Nullable<System.DateTime> CreationDate2 { get; set; }
        public Nullable<int> ModifiedUserId3 { get; set; }
        public Nullable<System.DateTime> ModifiedDate3 { get; set; }
        /// <summary>
        /// ServiceTypeId is a plain int, while PIServiceTypeId below is an int? and may be null.
        /// </summary>
        public int ServiceTypeId { get; set; }
        public string ServiceType { get; set; }
        /// <summary>
        /// Carga2 is a plain decimal and reads 0 when unset, unlike Carga and Carga1, which are
        /// nullable. MaximumCarga is a separate decimal?.
        /// </summary>
        public decimal Carga2 { get; set; }
        public string ServiceLevel { get; set; }
        public string ExcelMacroPath { get; set; }
        public Nullable<int> PIServiceTypeId { get; set; }
        public Nullable<bool> IsParametersRequired { get; set; }
        public Nullable<bool> IsCompanyHistory { get; set; }
        public bool IsAdminAccess { get; set; }
        /// <summary>
        /// Active1 is a bool?, separate from the non-nullable Active near the top.
        /// </summary>
        public Nullable<bool> Active1 { get; set; }
        public bool Is_SystemResponse { get; set; }
        public bool IS_Public { get; set; }
        public Nullable<int> NoCriticalQuestionsNotApproved { get; set; }
        public Nullable<int> NonCriticalNCCount { get; set; }
        public Nullable<bool> CriticalCombinationForResult { get; set; }
        public string CriticalCombinationLevel { get; set; }
        public Nullable<bool> CloneInspection { get; set; }
        public Nullable<bool> ScoreCalculation { get; set; }
        public string ScoreCalculationType { get; set; }
        public Nullable<decimal> MaximumScore { get; set; }
        public Nullable<bool> ShowScore { get; set; }
        public Nullable<bool> ShowResult { get; set; }
        public Nullable<decimal> Weightage { get; set; }
        public Nullable<bool> DistributorSignature { get; set; }
        public Nullable<int> CreatedUserId3 { get; set; }
        public Nullable<System.DateTime> CreatedDate1 { get; set; }
        public Nullable<int> ModifiedUserId4 { get; set; }
        public Nullable<System.DateTime> ModifiedDate4 { get; set; }
        public Nullable<bool> IsTemplate { get; set; }
        public Nullable<int> ParentId1 { get; set; }
        public Nullable<bool> IsEnableValidityDate { get; set; }
        public Nullable<long> ID_PI_BPMDefinition { get; set; }
        public Nullable<bool> IsAllowExecution { get; set; }
        /// <summary>
        /// IsAllowClone and IsAllowClone1 are two separate bool? members.
        /// </summary>
        public Nullable<bool> IsAllowClone { get; set; }
        public string EmployeeName1 { get; set; }
        public string StatusCode1 { get; set; }
        public Nullable<bool> IsAllowClone1 { get; set; }
        public string StartDatestring { get; set; }
        public string ActivityStatus { get; set; }
    }
}
