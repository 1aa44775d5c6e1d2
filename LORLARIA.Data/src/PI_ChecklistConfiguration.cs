/*
 * Describes one configured checklist item for a service type. It holds the item's text, type and
 * scale, display and report options, and answer rules. It also holds links to corrective actions,
 * formulas, tags, KPIs and articles, plus audit stamps. Execution detail rows point at it through
 * their own ID_PI_ChecklistExecutionDetails.ID_PI_ChecklistConfiguration, and the
 * PI_ChecklistExecutionDetails collection here holds those rows. Scalar ID columns sit beside
 * virtual reference properties, and the class does not keep the two in step. Code that changes one
 * must set the other itself.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public class PI_ChecklistConfiguration
    {
        /// <summary>
        /// Starts all seven collections as empty HashSet instances, so a new configuration can take
        /// children at once without null checks.
        /// </summary>
        public PI_ChecklistConfiguration()
        {
            this.CHECKLISTCONFIGDOCUMENTPRESENTs = new HashSet<CHECKLISTCONFIGDOCUMENTPRESENT>();
            this.CHECKLISTCONFIGREPORTTEMPLATEs = new HashSet<CHECKLISTCONFIGREPORTTEMPLATE>();
            this.PI_CED_TagValues = new HashSet<PI_CED_TagValues>();
            this.PI_CheckListObservation = new HashSet<PI_CheckListObservation>();
            this.PI_DocumentManagement = new HashSet<PI_DocumentManagement>();
            this.TM_Task = new HashSet<TM_Task>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// This is a non-nullable int, so a new object carries 0 here until it is set, unlike the
        /// optional links further down, which are Nullable.
        /// </summary>
        public int ServiceTypeID_CH_tblMastServiceType { get; set; }
        public Nullable<int> TypeID_PI_TblMastTypes { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ParentId and MoveTo are Nullable&lt;long&gt; with no reference property in this class,
        /// so the caller has to resolve any lookup on them. ParentIDs below is a separate string,
        /// and nothing here keeps it consistent with ParentId.
        /// </summary>
        public Nullable<long> ParentId { get; set; }
        public string Type { get; set; }
        public string Alert { get; set; }
        public Nullable<int> ScaleID_PI_tblMastScale { get; set; }
        public Nullable<long> MoveTo { get; set; }
        /// <summary>
        /// IsActive and IsMultiLineObservation are plain bool and start false on a new object. Most
        /// flags further down are Nullable&lt;bool&gt; and have a third state, null.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsMultiLineObservation { get; set; }
        public Nullable<long> tmpExistingServConfiqId { get; set; }
        public Nullable<long> tmpExistingParentId { get; set; }
        public Nullable<long> tmpExistingMoveToID { get; set; }
        public Nullable<long> SortOrder { get; set; }
        public Nullable<bool> HasChild { get; set; }
        /// <summary>
        /// For a Nullable&lt;bool&gt; flag such as MultipleAnswers, the test MultipleAnswers ==
        /// true is false for both false and null, while MultipleAnswers != false is true for null.
        /// The comparison a caller picks decides how an unset flag behaves.
        /// </summary>
        public Nullable<bool> MultipleAnswers { get; set; }
        public Nullable<bool> RiskFactorRequired { get; set; }
        public string AlternateText { get; set; }
        public string ParentIDs { get; set; }
        public Nullable<bool> IsFreeText { get; set; }
        public string BookMarkName { get; set; }
        public Nullable<bool> HideInReportGen { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_FormulaHeader { get; set; }
        public string Alert_Image_Url { get; set; }
        public string DefaultDesc { get; set; }
        public Nullable<bool> IsMandatory { get; set; }
        public Nullable<long> ID_PI_PassCutoffConfiguration { get; set; }
        /// <summary>
        /// The three corrective-action IDs are Nullable&lt;long&gt; here, with no reference
        /// properties. The same-named fields on PI_ChecklistExecutionDetails are
        /// Nullable&lt;int&gt;, so copying across needs an explicit conversion. Above int.MaxValue
        /// (2147483647), that conversion throws in a checked context and wraps otherwise.
        /// </summary>
        public Nullable<long> ID_PI_TblCorrectiveActions_1 { get; set; }
        public Nullable<long> ID_PI_TblCorrectiveActions_2 { get; set; }
        public Nullable<long> ID_PI_TblCorrectiveActions_3 { get; set; }
        public Nullable<bool> Is_DynamicAnswer { get; set; }
        public string Expression { get; set; }
        /// <summary>
        /// CompareValueFrom and CompareValueTo are nullable decimal bounds, and MinValue and
        /// MaxValue further down are nullable int bounds with a decimal Interval. The class checks
        /// no ordering between them, so a From larger than its To is stored as given.
        /// </summary>
        public Nullable<decimal> CompareValueFrom { get; set; }
        public Nullable<decimal> CompareValueTo { get; set; }
        /// <summary>
        /// _Positive, _Negative and _DefaultAnswer hold values of the same long type as ID but have
        /// no reference property here.
        /// </summary>
        public Nullable<long> ID_PI_ChecklistConfiguration_Positive { get; set; }
        public Nullable<long> ID_PI_ChecklistConfiguration_Negative { get; set; }
        public Nullable<bool> Is_Critical { get; set; }
        public string ColumnType { get; set; }
        public Nullable<long> ID_PI_ChecklistConfiguration_DefaultAnswer { get; set; }
        public string FreeTextType { get; set; }
        public string FreeTextList { get; set; }
        public Nullable<long> ID_PI_Articles { get; set; }
        public string Pre_AttachedImage { get; set; }
        /// <summary>
        /// Terminate, like PedidoCliente, AvariaImobilizante and IncludeObservation below, is a
        /// non-nullable bool that starts false.
        /// </summary>
        public bool Terminate { get; set; }
        public Nullable<bool> RepeatLQ { get; set; }
        public Nullable<bool> DynamicFieldMapping { get; set; }
        public Nullable<bool> CriticalCombinationRequired { get; set; }
        public Nullable<bool> SendToERP { get; set; }
        public string TextoQueixaCliente { get; set; }
        public string DescricaoIntervencao { get; set; }
        public bool PedidoCliente { get; set; }
        public bool AvariaImobilizante { get; set; }
        public Nullable<int> ID_PI_CCCascadingDropdownMaster { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public bool IncludeObservation { get; set; }
        public Nullable<int> UniqueCode { get; set; }
        public Nullable<bool> IsForceTask { get; set; }
        public Nullable<bool> IsForceAttachment { get; set; }
        public Nullable<int> TemplateUniqueCode { get; set; }
        public Nullable<long> ID_PI_Tag { get; set; }
        public Nullable<bool> IsUndeletable { get; set; }
        /// <summary>
        /// ServiceTypeID_CopyResponse is Nullable&lt;long&gt;, while
        /// ServiceTypeID_CH_tblMastServiceType is int. Copying int into it is implicit, but going
        /// the other way needs a null check and an explicit cast.
        /// </summary>
        public Nullable<long> ServiceTypeID_CopyResponse { get; set; }
        public Nullable<int> UniqueCode_CopyResponse { get; set; }
        public string CorrectiveActions { get; set; }
        public Nullable<long> ID_PI_ChecklistKPI { get; set; }
        public Nullable<bool> IsUploadObservationDocuments { get; set; }
        public string UploadDocumentTo { get; set; }
        public string ConsentData { get; set; }
        public Nullable<long> ID_PI_lookupvalues { get; set; }
        public string TaskType { get; set; }
        public string Clause { get; set; }
        public Nullable<int> MinValue { get; set; }
        public Nullable<int> MaxValue { get; set; }
        public Nullable<decimal> Interval { get; set; }
        public Nullable<long> ID_InternalTable { get; set; }
        public string ForceTaskType { get; set; }
        public Nullable<bool> IsHidden { get; set; }
        public Nullable<bool> IsForceComments { get; set; }
        public string RPTResponseDisplayType { get; set; }
        public string RPTResponseHeaderType { get; set; }
        public string RepeatLQTrans { get; set; }
        public Nullable<bool> IsCopyResponseToInspection { get; set; }
        public Nullable<bool> HideQuestion { get; set; }
        public string SelectOutput { get; set; }
    
        /// <summary>
        /// Setting one of these virtual references does not change the matching scalar ID above,
        /// nor the reverse.
        /// </summary>
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual ICollection<CHECKLISTCONFIGDOCUMENTPRESENT> CHECKLISTCONFIGDOCUMENTPRESENTs { get; set; }
        public virtual ICollection<CHECKLISTCONFIGREPORTTEMPLATE> CHECKLISTCONFIGREPORTTEMPLATEs { get; set; }
        public virtual INTERNALTABLE INTERNALTABLE { get; set; }
        public virtual PI_Articles PI_Articles { get; set; }
        public virtual ICollection<PI_CED_TagValues> PI_CED_TagValues { get; set; }
        public virtual PI_ChecklistKPI PI_ChecklistKPI { get; set; }
        public virtual PI_PassCutoffConfiguration PI_PassCutoffConfiguration { get; set; }
        public virtual PI_Tag PI_Tag { get; set; }
        public virtual PI_FormulaHeader PI_FormulaHeader { get; set; }
        public virtual PI_TblMastScale PI_TblMastScale { get; set; }
        public virtual PI_TblMastTypes PI_TblMastTypes { get; set; }
        public virtual ICollection<PI_CheckListObservation> PI_CheckListObservation { get; set; }
        public virtual ICollection<PI_DocumentManagement> PI_DocumentManagement { get; set; }
        public virtual ICollection<TM_Task> TM_Task { get; set; }
        /// <summary>
        /// Each detail row carries ID_PI_ChecklistConfiguration as Nullable&lt;long&gt;, so a
        /// detail may exist that sits in no configuration's collection.
        /// PI_ChecklistExecutionDetails does not override Equals, so this set compares by
        /// reference. Adding the same object twice keeps one entry, but two separate objects with
        /// equal ID are both kept.
        /// </summary>
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}
