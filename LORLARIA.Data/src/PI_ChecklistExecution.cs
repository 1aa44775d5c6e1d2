/*
 * Represents one run of a checklist for a project, project service and service type, with its
 * dates, result texts, score figures and customer and distributor flags.
 * PI_ChecklistExecutionDetails, PI_ChecklistExecutionResult and PI_ChecklistExecutionLoging rows
 * point at it through a non-nullable ID_PI_ChecklistExecution. The collections here hold those
 * children together with signatures, tag values, certificates, transactions, tasks and report
 * records. IDs and references are separate properties that the class does not keep synchronised.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public class PI_ChecklistExecution
    {
        /// <summary>
        /// Creates every one of the fifteen collections declared below as an empty HashSet, so
        /// child rows can be added to a fresh execution straight away.
        /// </summary>
        public PI_ChecklistExecution()
        {
            this.PI_CCEXEDET_CriticalCombination = new HashSet<PI_CCEXEDET_CriticalCombination>();
            this.PI_CED_CriticalCombination = new HashSet<PI_CED_CriticalCombination>();
            this.PI_CED_Signatures = new HashSet<PI_CED_Signatures>();
            this.PI_CED_TagValues = new HashSet<PI_CED_TagValues>();
            this.PI_CertificateData = new HashSet<PI_CertificateData>();
            this.PI_Certificates = new HashSet<PI_Certificates>();
            this.PI_ChecklistExecutionLoging = new HashSet<PI_ChecklistExecutionLoging>();
            this.PI_ChecklistExecutionResult = new HashSet<PI_ChecklistExecutionResult>();
            this.PI_ExecutionRecommendation = new HashSet<PI_ExecutionRecommendation>();
            this.PI_InspectionEquipments = new HashSet<PI_InspectionEquipments>();
            this.PI_ReportGeneration = new HashSet<PI_ReportGeneration>();
            this.PI_Transaction = new HashSet<PI_Transaction>();
            this.PI_TransactionDetails = new HashSet<PI_TransactionDetails>();
            this.TM_Task = new HashSet<TM_Task>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// The three project and service keys are non-nullable int, so an unassigned execution
        /// carries 0 in each. PI_ChecklistExecutionDetails stores the same three columns on every
        /// line, and nothing here keeps them equal to the parent's.
        /// </summary>
        public int ProjectServiceID_CH_tblProjectServices { get; set; }
        public int ProjectID_CH_tblProjectBasics { get; set; }
        public int ServiceTypeID_CH_tblMastServiceType { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        /// <summary>
        /// Every DateTime on this class is nullable, so null means not recorded, and no ordering
        /// between StartDate and EndDate is enforced.
        /// </summary>
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> ReportGenerated { get; set; }
        public Nullable<bool> IsSpecificationManagement { get; set; }
        /// <summary>
        /// SystemResult, Result and ResultDisplayText are three independent strings, and the class
        /// derives none of them from another.
        /// </summary>
        public string SystemResult { get; set; }
        public string Result { get; set; }
        public string Observations { get; set; }
        public Nullable<System.DateTime> InspectionDate { get; set; }
        public Nullable<System.DateTime> PendingNotificationDate { get; set; }
        public Nullable<System.DateTime> ResultSentToDistributor { get; set; }
        public Nullable<bool> DistributorVisited { get; set; }
        public Nullable<System.DateTime> DistributorvisitedDateTime { get; set; }
        public string ResultDisplayText { get; set; }
        /// <summary>
        /// Score and ScorePercentage are decimal, but TotalScore is Nullable&lt;long&gt;. Copying a
        /// score into it needs an explicit cast that drops the fraction, so 12.75m becomes 12.
        /// </summary>
        public Nullable<decimal> Score { get; set; }
        public Nullable<decimal> ScorePercentage { get; set; }
        public Nullable<int> CloseInspectionLifecycle { get; set; }
        public Nullable<bool> IsCustomerSatisfaction { get; set; }
        public Nullable<bool> IsOnline { get; set; }
        public Nullable<long> TotalScore { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
        public virtual ICollection<PI_CCEXEDET_CriticalCombination> PI_CCEXEDET_CriticalCombination { get; set; }
        public virtual ICollection<PI_CED_CriticalCombination> PI_CED_CriticalCombination { get; set; }
        public virtual ICollection<PI_CED_Signatures> PI_CED_Signatures { get; set; }
        public virtual ICollection<PI_CED_TagValues> PI_CED_TagValues { get; set; }
        public virtual ICollection<PI_CertificateData> PI_CertificateData { get; set; }
        public virtual ICollection<PI_Certificates> PI_Certificates { get; set; }
        public virtual ICollection<PI_ChecklistExecutionLoging> PI_ChecklistExecutionLoging { get; set; }
        /// <summary>
        /// Each PI_ChecklistExecutionResult carries a single non-nullable ID_PI_ChecklistExecution,
        /// so a result names exactly one execution.
        /// </summary>
        public virtual ICollection<PI_ChecklistExecutionResult> PI_ChecklistExecutionResult { get; set; }
        public virtual ICollection<PI_ExecutionRecommendation> PI_ExecutionRecommendation { get; set; }
        public virtual ICollection<PI_InspectionEquipments> PI_InspectionEquipments { get; set; }
        public virtual ICollection<PI_ReportGeneration> PI_ReportGeneration { get; set; }
        public virtual ICollection<PI_Transaction> PI_Transaction { get; set; }
        public virtual ICollection<PI_TransactionDetails> PI_TransactionDetails { get; set; }
        public virtual ICollection<TM_Task> TM_Task { get; set; }
        /// <summary>
        /// PI_ChecklistExecutionDetails does not override Equals or GetHashCode, so this set
        /// compares by reference. The same object added twice keeps one entry, while two separate
        /// objects with equal ID both stay.
        /// </summary>
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}
