/*
 * Stores one answer line of a checklist execution. It records which configured item it answers,
 * the scale value, observations, corrective actions, formula results, location strings,
 * repeat-group position and disagreement marks. It sits between its parent PI_ChecklistExecution,
 * reached through the non-nullable ID_PI_ChecklistExecution, and the child rows that point back at
 * it. Those children are images, observations, result-view links, signatures, tag values and
 * tasks. The link to PI_ChecklistConfiguration is nullable, so a line can be stored without a
 * configured item.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public class PI_ChecklistExecutionDetails
    {
        /// <summary>
        /// Initialises all eleven collections to empty sets, so images, observations and the rest
        /// can be added to a new line before it is saved.
        /// </summary>
        public PI_ChecklistExecutionDetails()
        {
            this.EXECDOCUMENTPRESENTs = new HashSet<EXECDOCUMENTPRESENT>();
            this.EXECREPORTTEMPLATEs = new HashSet<EXECREPORTTEMPLATE>();
            this.PI_CCEXEDET_CriticalCombination = new HashSet<PI_CCEXEDET_CriticalCombination>();
            this.PI_CED_CriticalCombination = new HashSet<PI_CED_CriticalCombination>();
            this.PI_CED_Signatures = new HashSet<PI_CED_Signatures>();
            this.PI_CED_TagValues = new HashSet<PI_CED_TagValues>();
            this.PI_CheckListCompanyHistory = new HashSet<PI_CheckListCompanyHistory>();
            this.PI_CheckListExecutionImages = new HashSet<PI_CheckListExecutionImages>();
            this.PI_ChecklistExecutionObservations = new HashSet<PI_ChecklistExecutionObservations>();
            this.PI_CheckListExecutionResultView = new HashSet<PI_CheckListExecutionResultView>();
            this.TM_Task = new HashSet<TM_Task>();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// These three IDs are non-nullable int that default to 0, and they are stored on each line
        /// as well as on the parent execution.
        /// </summary>
        public int ServiceTypeID_CH_tblMastServiceType { get; set; }
        public int ProjectID_CH_tblProjectBasics { get; set; }
        public int ProjectServiceID_CH_tblProjectServices { get; set; }
        /// <summary>
        /// This ID is nullable, so a line need not reference a configured item, and when it is null
        /// the PI_ChecklistConfiguration reference has nothing to resolve to.
        /// </summary>
        public Nullable<long> ID_PI_ChecklistConfiguration { get; set; }
        /// <summary>
        /// Scale is a nullable decimal, so an unanswered line can hold null rather than 0.
        /// </summary>
        public Nullable<decimal> Scale { get; set; }
        public string Observations { get; set; }
        public Nullable<int> ID_PI_TblMastRiskFactor { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// This is a required long, so every line must name its execution, unlike the nullable
        /// links around it.
        /// </summary>
        public long ID_PI_ChecklistExecution { get; set; }
        public string CorrectiveAction { get; set; }
        public Nullable<long> ID_PI_FormulaResultsHeader { get; set; }
        public string NonConfirmation { get; set; }
        /// <summary>
        /// Longitude and Lattitude are strings, so no numeric range is checked, and the same pair
        /// appears on PI_CheckListExecutionImages.
        /// </summary>
        public string Longitude { get; set; }
        public string Lattitude { get; set; }
        /// <summary>
        /// These are Nullable&lt;int&gt; here, against Nullable&lt;long&gt; for the same three
        /// names on PI_ChecklistConfiguration. The three PI_TblCorrectiveActions references below
        /// carry no index, and this class does not tie each one to a particular numbered field.
        /// </summary>
        public Nullable<int> ID_PI_TblCorrectiveActions_1 { get; set; }
        public Nullable<int> ID_PI_TblCorrectiveActions_2 { get; set; }
        public Nullable<int> ID_PI_TblCorrectiveActions_3 { get; set; }
        public Nullable<long> ID_PI_Articles { get; set; }
        public string FormulaDescription { get; set; }
        public Nullable<long> ID_PI_ObjectSubCategory { get; set; }
        /// <summary>
        /// ID_RepeatQuestionsGroup is a nullable long, while RepeatQuestionId and RepeatLevelId are
        /// strings, each with its own nullable order number. Nothing here checks that an order is
        /// set only when its ID is.
        /// </summary>
        public Nullable<long> ID_RepeatQuestionsGroup { get; set; }
        public Nullable<int> TypeId_PI_tblMastTypes { get; set; }
        public string CascadingDropdownValues { get; set; }
        public Nullable<decimal> FormulaResultValue { get; set; }
        public Nullable<long> ID_PI_InspectionAssets { get; set; }
        /// <summary>
        /// TaskCount and TagReferenceCount are stored numbers, not computed from the TM_Task or
        /// PI_CED_TagValues collections. They can differ from those collections' Count unless the
        /// caller updates them together.
        /// </summary>
        public Nullable<int> TaskCount { get; set; }
        public Nullable<long> ID_PI_ChecklistKPI { get; set; }
        public Nullable<int> TagReferenceCount { get; set; }
        public string RepeatQuestionId { get; set; }
        public string BookMarkName { get; set; }
        public Nullable<int> RepeatOrder { get; set; }
        /// <summary>
        /// Disagree is Nullable&lt;bool&gt; and DisagreedBy is a separate nullable user ID, and
        /// nothing requires DisagreedBy when Disagree is true. The same pair also appears on
        /// PI_ChecklistExecutionDetails_Log.
        /// </summary>
        public Nullable<bool> Disagree { get; set; }
        public Nullable<int> DisagreedBy { get; set; }
        public string FreeTexts { get; set; }
        public string AlternateText { get; set; }
        public Nullable<long> ID_InternalTableValues { get; set; }
        public string RepeatLevelId { get; set; }
        public Nullable<int> RepeatLevelOrder { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
        public virtual ICollection<EXECDOCUMENTPRESENT> EXECDOCUMENTPRESENTs { get; set; }
        public virtual ICollection<EXECREPORTTEMPLATE> EXECREPORTTEMPLATEs { get; set; }
        public virtual INTERNALTABLEVALUE INTERNALTABLEVALUE { get; set; }
        public virtual PI_Articles PI_Articles { get; set; }
        public virtual ICollection<PI_CCEXEDET_CriticalCombination> PI_CCEXEDET_CriticalCombination { get; set; }
        public virtual ICollection<PI_CED_CriticalCombination> PI_CED_CriticalCombination { get; set; }
        public virtual ICollection<PI_CED_Signatures> PI_CED_Signatures { get; set; }
        public virtual ICollection<PI_CED_TagValues> PI_CED_TagValues { get; set; }
        public virtual ICollection<PI_CheckListCompanyHistory> PI_CheckListCompanyHistory { get; set; }
        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_ChecklistKPI PI_ChecklistKPI { get; set; }
        public virtual PI_InspectionAssets PI_InspectionAssets { get; set; }
        public virtual PI_ObjectSubCategory PI_ObjectSubCategory { get; set; }
        public virtual PI_TblCorrectiveActions PI_TblCorrectiveActions { get; set; }
        public virtual PI_TblCorrectiveActions PI_TblCorrectiveActions1 { get; set; }
        public virtual PI_TblCorrectiveActions PI_TblCorrectiveActions2 { get; set; }
        public virtual PI_TblMastRiskFactor PI_TblMastRiskFactor { get; set; }
        public virtual RepeatQuestionsGroup RepeatQuestionsGroup { get; set; }
        public virtual PI_FormulaResultsHeader PI_FormulaResultsHeader { get; set; }
        public virtual PI_TblMastTypes PI_TblMastTypes { get; set; }
        /// <summary>
        /// Each image points back through a non-nullable ID_PI_ChecklistExecutionDetails, so an
        /// image row always carries a line ID.
        /// </summary>
        public virtual ICollection<PI_CheckListExecutionImages> PI_CheckListExecutionImages { get; set; }
        public virtual ICollection<PI_ChecklistExecutionObservations> PI_ChecklistExecutionObservations { get; set; }
        public virtual ICollection<PI_CheckListExecutionResultView> PI_CheckListExecutionResultView { get; set; }
        public virtual ICollection<TM_Task> TM_Task { get; set; }
    }
}
