/*
 * Declares plain data holders for report generation, plus one static class that keeps every loaded
 * list in shared process-wide properties. Every member is an auto-property with no logic, so a
 * field holds whatever the last assignment put there. Value-type properties start at zero or
 * false, while reference and nullable ones start at null. Nested lists link the types: a
 * BLCheckListExecution carries BLAnswerSet items and result headers, and each answer carries its
 * own observations, images and coverage values.
 */
using System.Collections.Generic;

namespace LORLARIA.WordReport.DataSource
{
    /// <summary>
    /// Flat record that mixes service, element, parameter and observation columns in one shape. The
    /// same type fills several of the lists in ReportDataSources. Non-nullable ints such as
    /// dbElementId read 0 when unset, so an unset value can't be told apart from a real 0. The
    /// nullable ones read null instead.
    /// </summary>
    public class BLServiceExecution
   {
        public int? dbDiagnosticoId { get; set; }
        public string dbDiagnosticoDescription { get; set; }
        public string dbElementDesc { get; set; }
        public int dbElementId { get; set; }
        public int? dbMedidasID { get; set; }
        public string dbMedidasDescription { get; set; }
        public int? dbParameterId { get; set; }
        public string dbParameterDesc { get; set; }
        public string dbCode { get; set; }
        public string dbCodeExecution { get; set; }
        public int dbProjectExecutionID { get; set; }
        public int dbProjectServiceId { get; set; }
        public string dbServiceDesc { get; set; }
        public int dbCountObservation { get; set; }
        /// <summary>
        /// MaxNo is a plain int with no limit enforced here, so whatever value is assigned is
        /// stored as it is.
        /// </summary>
        public int MaxNo { get; set; }

        /// <summary>
        /// These observation columns sit on the same record as the service fields. A single
        /// instance can therefore carry both kinds of data, and any of them may be left at their
        /// defaults.
        /// </summary>
        public int? dbIDObserv { get; set; }
        public string dbObservCol { get; set; }
        public int dbObserRowid { get; set; }
        public string dbObservation { get; set; }
        public int? dbId { get; set; }
    }
    /// <summary>
    /// Per-service settings record. Its numeric, flag and text fields are independent, and nothing
    /// here ties dbIsParametersRequired to any other value.
    /// </summary>
    public class BLServiceTypes
    {
        public decimal dbCarga { get; set; }
        public string dbExcelMacroPath { get; set; }
        public bool dbisChecked { get; set; }
        /// <summary>
        /// A char defaults to '\0', so an unassigned level is the null character rather than an
        /// empty string.
        /// </summary>
        public char dbServiceLevel { get; set; }
        public string dbServiceType { get; set; }
        public int dbServiceTypeId { get; set; }
        public bool dbIsParametersRequired { get; set; }


    }
    /// <summary>
    /// One answer row for a checklist item. It holds both scalar display values and child
    /// collections, which are filled by whatever code builds the report data.
    /// </summary>
    public class BLAnswerSet
    {
        public bool? IsdbDescriptionHide { get; set; }
        public long dbAnswerID { get; set; }
        public string dbDescription { get; set; }
        /// <summary>
        /// Being nullable, dbParentID can be null, which is distinct from a parent id of 0.
        /// </summary>
        public long? dbParentID { get; set; }
        public long dbOrderId { get; set; }
        public bool dbIsexecuted { get; set; }
        public string dbAnswerDescription { get; set; }
        public string dbQuestionCaption { get; set; }
        public string dbAlternateDescription { get; set; }
        public bool dbIsfreeText { get; set; }
        /// <summary>
        /// Each list property starts as null, not empty. Code that enumerates LstObservationSet,
        /// LstObservationHeader, LstCorrectiveActions, LstImages or dbLstCoverings without checking
        /// will throw NullReferenceException.
        /// </summary>
        public List<BlExeObservation> LstObservationSet { get; set; }
        public List<BlExeObservation> LstObservationHeader { get; set; }
        public List<BLCorrectiveActions> LstCorrectiveActions { get; set; }
        public List<BlExeImages> LstImages { get; set; }
        /// <summary>
        /// Each BLCoverageValues pairs a description with a decimal value.
        /// </summary>
        public List<BLCoverageValues> dbLstCoverings { get; set; }
        public string dbCAEprinciple { get; set; }
        public string dbBookMarkName { get; set; }
        public string dbNonConfirmation { get; set; }
        public string dbScaleColor { get; set; }
        public string dbScaleDisplayText { get; set; }
        public string dbScaleShortText { get; set; }
        public string dbScaleDescription { get; set; }
        public long dbRecorrId { get; set; }
        public long dbExecutionPreventiveCorrectiveAnswerId { get; set; }
        public long dbFormId { get; set; }
        public long dbSectionId { get; set; }
        public long dbQuestionId { get; set; }
        public string dbTextImageAnswers { get; set; }
        public long dbObservationSno { get; set; }
        public int dbParameterID { get; set; }
    }
    /// <summary>
    /// Uses decimal, so values such as 0.1 are stored exactly in base 10 instead of as binary
    /// floating point.
    /// </summary>
    public class BLCoverageValues
    {
        public string dbCoverageDescription { get; set; }
        public decimal dbCoverageValue { get; set; }
    }
    /// <summary>
    /// Four independent strings. Nothing here requires BookMark to be unique or BookMarkContent to
    /// be non-null.
    /// </summary>
    public class BLBoookMark
    {
        public string dbChecklistPropertyName { get; set; }
        public string BookMark { get; set; }
        public string BookMarkContent { get; set; }
        public string BookMarkHeading { get; set; }
    }
  /// <summary>
  /// Checklist execution node. dbParentId and dbParentExecutionId are nullable, so null means no
  /// value, as opposed to an id of 0. LstAnswerSet stays null until it is assigned.
  /// </summary>
  public class BLCheckListExecution
    {
        public long dbCheckListExecutionid { get; set; }
        public long? dbParentExecutionId { get; set; }
        public bool IsExportToReport { get; set; }
        public bool dbRanking_Scale { get; set; }
        public int intStatus { get; set; }
        public string dbDescription { get; set; }
        public int dbOrderId { get; set; }
        public string dbPrintOrderId { get; set; }
        public string dbLevelType { get; set; }
        public bool dbHideinReport { get; set; }
        public bool dbIsparent { get; set; }
        public long? dbParentId { get; set; }
        public string dbAnswerObservation { get; set; }
        public List<BLAnswerSet> LstAnswerSet { get; set; }
        /// <summary>
        /// The nullable double averages are stored separately from the int? and double? fields
        /// further down, and nothing keeps the two sets consistent.
        /// </summary>
        public double? dbavgTf { get; set; }
        public double? dbavgTg { get; set; }
        public double? dbavgTIT { get; set; }
        public double? dbavgTIM { get; set; }
        public double? dbbavgTempDisablityDays { get; set; }
        /// <summary>
        /// byte? holds 0 to 255 or null. The string fields dbStrAccidentLevel and dbStrRiskLevel
        /// are separate, so a numeric level and its text can differ.
        /// </summary>
        public byte? dbAccidentLevel { get; set; }
        public byte? dbRiskLevel { get; set; }
        /// <summary>
        /// Three lists share the BLExecutionResultHeader type, and each starts as null until
        /// assigned.
        /// </summary>
        public List<BLExecutionResultHeader> dbLstResultHeader { get; set; }
        public List<BLExecutionResultHeader> dbLstResultFormula { get; set; }
        public List<BLExecutionResultHeader> dbLstResultValue { get; set; }
        public string dbResult { get; set; }
        public string dbCorrectiveAction { get; set; }
        public string dbRiskfactorDescription { get; set; }
        /// <summary>
        /// These nine int? figures repeat, by name and type, the members of BlCompanyExecution.
        /// With no shared base type, moving values between the two means copying each property by
        /// hand.
        /// </summary>
        public int? dbAnnuity { get; set; }
        public int? dbAnnualsalary { get; set; }
        public int? dbNoofworkers { get; set; }
        public int? dbNoofhoursworked { get; set; }
        public int? dbTotalClaims { get; set; }
        public int? dbAccidentswhiletraveling { get; set; }
        public int? dbPermanentpartialdisabilityaccident { get; set; }
        public int? dbDeaths { get; set; }
        public int? dbTemporarytotaldisabilitydays { get; set; }
        public int? dbTf { get; set; }
        public int? dbTg { get; set; }
        public double? dbTit { get; set; }
        public double? dbTim { get; set; }
        public int? dbRiskCount { get; set; }
        public string dbID_RiskFactorDescription { get; set; }
        public string dbScaleDescription { get; set; }
        public int? dbScale { get; set; }
        public int? dbScaleID { get; set; }
        public string dbScaleColor { get; set; }
        public string dbScaleDisplayText { get; set; }
        public string dbScaleShortText { get; set; }
        public long? dbID_PI_ChecklistConfiguration { get; set; }
        public bool? dbColorType { get; set; }
        public string dbParentIDs { get; set; }
        public string dbAltDescription { get; set; }
        public string dbNonConfirmation { get; set; }
        public bool? IsCritical { get; set; }
        public bool? IsDynamic_Answers { get; set; }
        public string dbStrAccidentLevel { get; set; }
        public string dbStrRiskLevel { get; set; }
        /// <summary>
        /// Non-nullable, so an unset count reads 0.
        /// </summary>
        public int dbMaxScaleCount { get; set; }
        
    }
  /// <summary>
  /// Same nine nullable ints as the block in BLCheckListExecution. Any of them may be null
  /// independently of the others.
  /// </summary>
  public class BlCompanyExecution
  {
        public int? dbAnnuity { get; set; }
        public int? dbAnnualsalary { get; set; }
        public int? dbNoofworkers { get; set; }
        public int? dbNoofhoursworked { get; set; }
        public int? dbTotalClaims { get; set; }
        public int? dbAccidentswhiletraveling { get; set; }
        public int? dbPermanentpartialdisabilityaccident { get; set; }
        public int? dbDeaths { get; set; }
        public int? dbTemporarytotaldisabilitydays { get; set; }



  }
  /// <summary>
  /// Result display row. Its three bool? flags can each be true, false or null, so a check such as
  /// == true treats null the same as false.
  /// </summary>
  public class BLExecutionResultView
  {
        public bool? dbIsExportImage { get; set; }
        public bool? dbIsObservationExport { get; set; }
        public string dbResultCaption { get; set; }
        public string dbResult { get; set; }
        public string dbColorDescription { get; set; }
        public bool? dbColorType { get; set; }
        public string dbObserDescription { get; set; }
        public string dbObservation { get; set; }
  }
  /// <summary>
  /// Used for the result header, formula and value lists. dbIsSelected defaults to false.
  /// </summary>
  public class BLExecutionResultHeader
  {
        public long dbSno { get; set; }
        public string dbRange { get; set; }
        public string dbDescription { get; set; }
        public bool dbIsSelected { get; set; }
  }
  /// <summary>
  /// Observation child of an answer. dbRowNumber is a plain int with no range enforced here.
  /// </summary>
  public class BlExeObservation
  {
        public long dbID { get; set; }
        public long dbID_PI_ChecklistExecutionDetails { get; set; }
        public string dbObserId_PI_TblMastObservation { get; set; }
        public int dbRowNumber { get; set; }
        public string dbObservationText { get; set; }
        public string dbObservationHead { get; set; }
  }
  /// <summary>
  /// Image child of an answer. dbdelindicator is a plain bool that defaults to false.
  /// </summary>
  public class BlExeImages
  {
        public bool dbdelindicator { get; set; }
        public long dbID { get; set; }
        public long dbID_PI_ChecklistExecutionDetails { get; set; }
        public string dbObservationText { get; set; }
        public string dbImageName { get; set; }
  }

  /// <summary>
  /// Element rating row. The rating is a non-nullable int, so an unset rating reads 0.
  /// </summary>
  public class ElementRate
  {
        public int dbClassificationRating { get; set; }
        public int dbElementId { get; set; }
        public string dbZona { get; set; }
        public string dbElementDescription { get; set; }
        public string dbService { get; set; }
    }
    /// <summary>
    /// Static holder. Each property is one slot shared by every caller in the process, so assigning
    /// a list replaces it for all readers, and a value stays in place across report runs until it
    /// is assigned again. Setting one property does not reset any other.
    /// </summary>
    public class ReportDataSources
    {
        /// <summary>
        /// Every list here starts as null until some code assigns it.
        /// </summary>
        public static List<BLGetElementsForMappping> ElementTableGeneration_AllElements { get; set; }
        public static int ElementTableGeneration_MainRelatorioId { get; set; }
        public static string ReportGeneration_LastServiceCompletedDate { get; set; }
        public static List<ElementDetails> ElementTableGeneration_ElementClassification { get; set; }
        public static List<BLRelatorioInfo> ReportGeneration_RelatorioInfo { get; set; }
        public static List<BLProjectObjects> ReportGenration_ProjectObject { get; set; }
        public static List<BLProjectServiceExecution> ReportGenration_ProjectServiceExecution { get; set; }
        /// <summary>
        /// These four lists and ReportGenration_CheckListExecutionObservationDetails and
        /// ReportGenration_CheckListExecutionImages all hold BLServiceExecution rows. Which columns
        /// are filled depends on the code that assigns each list.
        /// </summary>
        public static List<BLServiceExecution> ReportGenration_ServiceExecutionData { get; set; }
        public static List<BLServiceExecution> ReportGenration_ServiceExecutionObservationColumsData { get; set; }
        public static List<BLServiceExecution> ReportGenration_ServiceExecutionObservationDefaultColumsData { get; set; }
        public static List<BLServiceExecution> ReportGenration_ServiceExecutionObservationContentsData { get; set; }
        public static List<BLProjectRelatorio> ReportGeneration_TemplateMappingItemforRelatorio { get; set; }
        public static List<BLServiceTypes> ReportGeneration_ProjectServices { get; set; }

        public static List<BLProjectSubReport> ReportGeneration_ProjectSubReport { get; set; }
        public static List<BLProjectDocuments> ReportGeneration_ProjectObjectDocumentsForReport { get; set; }
        public static List<BLProjectRelatorio> ReportGeneration_SubTemplateMappingItem { get; set; }
        public static List<BLPhotoManagement> ReportGeneration_PhotosForRelatorioService { get; set; }
        public static List<BLEquipmentType> ReportGeneration_EquipmentTypes { get; set; }
        public static List<ElementRate> ReportGeneration_ElementRate { get; set; }
        public static List<BLMastClassification> ReportGeneration_MastClassification { get; set; }
        /// <summary>
        /// These three, plus ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise, share
        /// the BLCheckListExecution type but are separate slots. Assigning one leaves the others
        /// unchanged.
        /// </summary>
        public static List<BLCheckListExecution> ReportGenration_CheckListExecutionData { get; set; }
        public static List<BLCheckListExecution> GetCheckListExecutionReportProcessAnswerSet { get; set; }
        public static List<BLCheckListExecution> ReportGenration_CheckListExecutionCalculationResultFirstLevel { get; set; }
        public static List<BlCompanyExecution> ReportGenration_CheckListExecutionCompanyHistory_AutoReport { get; set; }
        public static List<BLCheckListExecution> ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise { get; set; }
        public static List<BLServiceExecution> ReportGenration_CheckListExecutionObservationDetails { get; set; }
        public static List<BLBoookMark> ReportGeneration_BookMark { get; set; }
        public static List<BLServiceExecution> ReportGenration_CheckListExecutionImages { get; set; }
        public static List<BLExecutionResultView> ReportGenration_CheckListResultView { get; set; }
        public static List<BLExecutionResultView> ReportGenration_CheckListResultViewObservations { get; set; }
        public static List<ResumoANCDataSource> ResumoANC { get; set; }
        public static List<BLReportFormFields> ReportGeneration_CommonFormfields { get; set; }
        public static List<BLProjectRelatorio> ReportGeneration_Mappingfields { get; set; }
        public static List<BlAdHocExecution> ReportGeneration_AdHoc { get; set; }
        public static List<BlAnswers> ReportGeneration_Answers { get; set; }
        public static List<BlCheckListConfiguration> ReportGeneration_CheckList { get; set; }
        public static List<BLObservation> ReportGeneration_ExecObservations { get; set; }
        public static List<BlBookMarkAnswers> ReportGeneration_BookMarkAnswers { get; set; }
    }

    /// <summary>
    /// Element classification row. dbWeightage is a decimal, and the id fields are non-nullable
    /// ints that default to 0.
    /// </summary>
    public class ElementDetails
    {
        public string dbElementDescription { get; set; }

        public int dbElementId { get; set; }

        public int dbRating { get; set; }

        public decimal dbWeightage { get; set; }

        public int dbZonaId { get; set; }

        public int dbNaturezaId { get; set; }

        public int dbServiceId { get; set; }
    }
    /// <summary>
    /// Cell layout values. Width and Height are float, and FontSize is an int.
    /// </summary>
    public class TableCells
    {
        public float Width { get; set; }
        public float Height { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// The merge flag and count are independent: nothing here stops MergeCount from being
        /// non-zero while IsCellMerge is false, so a reader has to check both.
        /// </summary>
        public bool IsCellMerge { get; set; }
        public int MergeCount { get; set; }
        public bool IsHeader { get; set; }
        public string ShadeFill { get; set; }
        /// <summary>
        /// IsRowMerge and RowMergeCount follow the same pattern as the column-merge pair above.
        /// </summary>
        public bool IsRowMerge { get; set; }
        public int FontSize { get; set; }
        public int RowMergeCount { get; set; }
    }
    /// <summary>
    /// Minimal id and description pair. Description starts as null, and Id starts at 0.
    /// </summary>
    public class Singles
    {
        public string Description { get; set; }
        public int Id { get; set; }
    }
    /// <summary>
    /// Like Singles, but with a RowNo added. That field is a plain int with no range enforced here.
    /// </summary>
    public class ElementInfo
    {
        public string Description { get; set; }
        public int Id { get; set; }
        public int RowNo { get; set; }
    }
}
