/*
 * Plain data holders that the Word report generators fill and read. Each class has only
 * auto-properties, with no constructors or logic, so any member left unset keeps its default (0,
 * false, null or DateTime.MinValue), and any rule on the values lives in the code that fills or
 * reads them. Answer, form, question and project ids are long, while element, zone, service,
 * equipment and classification ids are int and some keys are text, so matching rows across classes
 * can need a cast or a parse.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.WordReport.DataSource
{
    public class BLCorrectiveActions
    {
        /// <summary>
        /// The answer set, form, section and question ids default to 0 when a row leaves them
        /// unset, so 0 here cannot be told apart from a missing id.
        /// </summary>
        public long dbAnswerSetId { get; set; }
        public int dbLevelNumber { get; set; }
        public long dbCorrectiveID { get; set; }
        public string dbCorrectiveDescription { get; set; }
        public string dbCorrectiveActionsGroupDescription { get; set; }
        public long dbExecutionCorrectiveActionId { get; set; }
        public long dbFormId { get; set; }
        public long dbSectionId { get; set; }
        public long dbQuestionId { get; set; }
        public string dbTextImageAnswers { get; set; }
        public long dbObservationSno { get; set; }
        /// <summary>
        /// Parameter id as text; callers parse it to match BLAnswerSet.dbParameterID.
        /// </summary>
        public string dbParameterID { get; set; }
    }
    /// <summary>
    /// One element together with its zone, service and parameter descriptions and codes; all of its
    /// ids are int, unlike the long ids of the corrective actions.
    /// </summary>
    public class BLGetElementsForMappping
    {
        public int dbElementID { get; set; }
        public string dbElementDescription { get; set; }
        public int dbRowNo { get; set; }
        public int dbParameterRowNo { get; set; }
        public int dbZonaId { get; set; }
        public string dbZona { get; set; }
        public int dbServiceId { get; set; }
        public string dbService { get; set; }
        /// <summary>
        /// A bool that defaults to false, so a row built without setting it reads as not requiring
        /// parameters.
        /// </summary>
        public bool dbIsParametersRequired { get; set; }
        public string dbParameterDescription { get; set; }
        public string dbMedidasDescription { get; set; }
        public string dbDiagonisticDescription { get; set; }
        /// <summary>
        /// Diagnostic type code, for example "A" or "C".
        /// </summary>
        public string dbDiagniosticoType { get; set; }
        /// <summary>
        /// Non-conformity level code: "B", "M" or "E".
        /// </summary>
        public string dbNCLevel { get; set; }
        public bool dbANC { get; set; }
        public string dbPhoto { get; set; }
    }
    /// <summary>
    /// Holds, for one project, a template, a placeholder and a bookmark together with a form
    /// field's name, control and default value; mFormFieldNameId has no db prefix, unlike its
    /// neighbours.
    /// </summary>
    public class BLProjectRelatorio
    {
        public long ProjectId { get; set; }
        public string ReportTemplate { get; set; }
        public string ReportPlaceholder { get; set; }
        public long mFormFieldNameId { get; set; }
        public string dbBookMark { get; set; }
        public string dbDefaultValue { get; set; }
        public string dbSourceFormField { get; set; }
        public string dbControlName { get; set; }
        public string dbControlType { get; set; }
        public string dbFieldName { get; set; }
    }
    /// <summary>
    /// The two flags are independent bools, and both are false unless the row sets them.
    /// </summary>
    public class BLProjectDocuments
    {
        public string dbDocumentPath { get; set; }
        public bool dbUsedforReport { get; set; }
        public bool dbDiversos { get; set; }
    }
    public class BLProjectServiceExecution
    {
        public string dbAttachmentPath { get; set; }
    }
    public class BLMastClassification
    {
        public int ClassificationId { get; set; }
        public string Description { get; set; }
    }
    /// <summary>
    /// The element type of BlAdHocExecution.dbImages.
    /// </summary>
    public class BLAdHocExecutionImages
    {
        public long ID { get; set; }
        public string dbImageName { get; set; }
    }
    public class BLEquipmentType
    {
        public int dbEquipmentTypeId { get; set; }
        public string dbEquipmentDescription { get; set; }
        public string dbCode { get; set; }
        public int dbServiceTypeId { get; set; }
        public string dbServiceType { get; set; }
    }
    public class BLObservation
    {
        public long dbAnswerId { get; set; }
        public string dbTableHeading { get; set; }
        public int dbRowNumber { get; set; }
        public string dbObservationText { get; set; }
    }
    public class BLPhotoManagement
    {
        public string dbPhotoAttachmentPath { get; set; }
        public string dbPhotos { get; set; }
        public string dbPhotoComment { get; set; }
        public string dbZonaName { get; set; }
        public string dbElementName { get; set; }
        public string dbParameterName { get; set; }
        /// <summary>
        /// The service id is held as text here, while BLGetElementsForMappping.dbServiceId is an
        /// int, so comparing the two needs a parse.
        /// </summary>
        public string dbServiceId { get; set; }
    }
    public class BLProjectObjects
    {
        /// <summary>
        /// Nullable, so an object without this id keeps null rather than 0.
        /// </summary>
        public int? dbNaturezaId { get; set; }
    }
    public class BLProjectSubReport
    {
        public long dbProjectSubReportId { get; set; }
        public string dbGeneratedReportPath { get; set; }
        public int dbServiceTypeId { get; set; }
        public string dbServiceType { get; set; }
    }
    /// <summary>
    /// ProjectID, ControlID and dbForm_ID are long and 0 when unset; Value and dbSourceFormField
    /// are text.
    /// </summary>
    public class BLReportFormFields
    {
        public long ProjectID { get; set; }
        public long ControlID { get; set; }
        public string Value { get; set; }
        public string dbSourceFormField { get; set; }
        public long dbForm_ID { get; set; }
    }
    public class BlAdHocExecution
    {
        public string dbReferenceNumber { get; set; }
        public string dbObservation { get; set; }
        public string dbStatus { get; set; }
        /// <summary>
        /// Not nullable, so an unset date is DateTime.MinValue, not null.
        /// </summary>
        public DateTime dbCreatedDate { get; set; }
        /// <summary>
        /// The class does not create this list, so it is null until the filler assigns one; code
        /// reading it must check for null before iterating.
        /// </summary>
        public List<BLAdHocExecutionImages> dbImages { get; set; }
    }
    public class BlAnswers
    {
        public string dbCorrectiveActions { get; set; }
        public long dbAnswerId { get; set; }
        public string dbBookMarkName { get; set; }
        /// <summary>
        /// The parent ids are kept as a single string, not as a list.
        /// </summary>
        public string dbParentIds { get; set; }
        public string dbDescription { get; set; }
    }
    /// <summary>
    /// One placeholder name and value attached to a bookmark of a project.
    /// </summary>
    public class BlBookMarkAnswers
    {
        public long ProjectId { get; set; }
        public string dbBookMarkName { get; set; }
        public string dbPholderName { get; set; }
        public string dbPholderValue { get; set; }
    }
    public class BlCheckListConfiguration
    {
        /// <summary>
        /// An int, so it is 0 when unset.
        /// </summary>
        public int dbTreeQuestionId { get; set; }
        public string dbChectlistType { get; set; }
        public string dbDescription { get; set; }
    }
    /// <summary>
    /// One non-conformity of the Checkhouse summary (Resumo ANC) report.
    /// </summary>
    public class ResumoANCDataSource
    {
        /// <summary>
        /// ServiceID is an int and defaults to 0; the descriptions are plain strings, null when not
        /// filled.
        /// </summary>
        public int ServiceID { get; set; }
        public string ServiceDescription { get; set; }
        public string ParameterDescription { get; set; }
        public string ProjectObjectDescription { get; set; }
        public string ZonaDescription { get; set; }
        public string ElementDescription { get; set; }
        public string ServiceExecutionObservation { get; set; }
        /// <summary>
        /// Comma-separated image ids, for example "4,7,9".
        /// </summary>
        public string Images { get; set; }
    }
}
