/*
 * Plain data classes for checklist configuration. ChecklistConfiguration carries one node's
 * settings, and through AnswerList and QuestionList it also carries the nodes beneath it, so one
 * instance can hold a whole tree built elsewhere. ChecklistConfigurationlist wraps lists of those
 * nodes. ChecklistMastAnswer and checklistAnswerList carry answer options, and ProjectImages,
 * ActivityList and ChecklistImages nest image records under activities. None of these classes has
 * logic or a constructor, so every list property starts null and every non-nullable number or bool
 * starts at 0 or false until a caller sets it.
 */
using System;
using System.Collections.Generic;


namespace LORLARIA.Entity
{
    /// <summary>
    /// Nullable members such as IsMandatory or ScaleValue can tell "not set" (null) apart from
    /// false or zero. TemplateID, Terminate, IsActive, CheckListID, JumpId and the four sequence
    /// numbers cannot be null, so they read as 0 or false when nothing assigned them.
    /// </summary>
    public class ChecklistConfiguration
    {
        public long ID { get; set; }
        /// <summary>
        /// A null ParentID is how this class marks a node without a parent value. ParentIDs is a
        /// separate string, and nothing in this class keeps the two in step.
        /// </summary>
        public long? ParentID { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public bool? IsMandatory { get; set; }
        public bool? Haschild { get; set; }
        public int TemplateID { get; set; }
        public bool? IsFreeText { get; set; }
        public bool? IsPositive { get; set; }
        public int? AnswerTypeID { get; set; }
        public string AnswerType { get; set; }
        public int? ScaleId { get; set; }
        public decimal? ScaleValue { get; set; }
        public string ScaleColor { get; set; }
        public bool? IsMultipleResponse { get; set; }

        public string BookMarkName { get; set; }

        public long? ID_PI_Articles { get; set; }

        public string DefaultDesc { get; set; }

        public bool Terminate { get; set; }

        public string FreeTextType { get; set; }

        public string FreeTextList { get; set; }

        public bool? RepeatLQ { get; set; }
        public string RepeatLQTrans { get; set; }

        public string AlternateText { get; set; }

        public string Alert { get; set; }

        public bool? HideInReportGen { get; set; }
        public long? ID_PI_ChecklistConfiguration_DefaultAnswer { get; set; }
        public long? ID_PI_PassCutoffConfiguration { get; set; }

        public bool? Is_Critical { get; set; }

        public bool? RiskFactorRequired { get; set; }

        public bool? DynamicFieldMapping { get; set; }

        public bool? isMultilineObservation { get; set; }


        public int? ID_PI_CCCascadingDropdownMaster { get; set; }

        public long? MoveTo { get; set; }

        public string MoveDescription { get; set; }

        public string QuestionDescription { get; set; }
        public long? SortOrder { get; set; }

        public string ParentIDs { get; set; }
        public string ScaleDescription { get; set; }

        public string MastTypeDescription { get; set; }
        public bool IsActive { get; set; }

        public long? UniqueCode { get; set; }
        public long CheckListID { get; set; }
        public bool? IsForceTask { get; set; }

        public bool? IsForceAttachment { get; set; }

        public bool? IsForceComments { get; set; }

        public string PreAttachedImage { get; set; }

        public string PreAttachedImageUrl { get; set; }
        public string Alert_Image_Url { get; set; }

        public long? ServiceTypeID_CH_tblMastServiceType { get; set; }
        public long JumpId { get; set; }
        public bool? IsUndeletable { get; set; }
        public string CorrectiveActions { get; set; }

        public long? ID_PI_ChecklistKPI { get; set; }
        public string KPICode { get; set; }

        public bool? IsDynamicResponse { get; set; }

        public long? ID_PI_ChecklistConfiguration_Positive { get; set; }

        public long? ID_PI_ChecklistConfiguration_Negative { get; set; }

        public long? ID_PI_FormulaHeader { get; set; }

        public string Expression { get; set; }

        public decimal? FromValue { get; set; }

        public decimal? ToValue { get; set; }

        public string RepeatQuestionId { get; set; }

        public bool? IsUploadObservationDocuments { get; set; }
        public string UploadDocumentTo { get; set; }

        public string ConsentData { get; set; }

        public long? Id_InternalTable { get; set; }
        public string ForceTaskType { get; set; }

        /// <summary>
        /// MinValue and MaxValue are whole numbers but Interval is a decimal, so a step such as 0.5
        /// can be stored even though neither bound can be fractional.
        /// </summary>
        public int? MinValue { get; set; }
        public int? MaxValue { get; set; }
        public Decimal? Interval { get; set; }

        public int? MaxLevelOrder { get; set; }
        public string LevelGuid { get; set; }
        public string Clause { get; set; }
        public bool? CopyResponse { get; set; }
        public bool? HideQuestion { get; set; }
        public string SelectOutput { get; set; }
        /// <summary>
        /// AnswerList and QuestionList hold children of this same type, so a configuration can nest
        /// to any depth. Both start null rather than empty, so a caller has to check them before
        /// iterating.
        /// </summary>
        public List<ChecklistConfiguration> AnswerList { get; set; }

        public List<ChecklistConfiguration> QuestionList { get; set; }

        /// <summary>
        /// Each RepeatLevelList entry pairs a RepeatLevelId string with an int RepeatLevelOrder.
        /// </summary>
        public List<RepeatLevelList> RepeatLevelList { get; set; }
        /// <summary>
        /// Where a question found by a search stands: its phase, section and sub-section texts and
        /// their sequence numbers.
        /// </summary>
        public string Phase { get; set; }
        public string Section { get; set; }
        public string SubSection { get; set; }
        public string Question { get; set; }
        /// <summary>
        /// The sequence numbers are plain ints, so a search result that never set them reports 0
        /// for every level.
        /// </summary>
        public int PhaseSequenceID { get; set; }
        public int SectionSequenceID { get; set; }
        public int SubSectionSequenceID { get; set; }
        public int QuestionSequenceID { get; set; }
        public bool IsSubSectionParent { get; set; }
    }

    /// <summary>
    /// Keeps two separate lists of the same node type plus an IsTemplateChecklist flag; nothing
    /// here ties the contents of the two lists together.
    /// </summary>
    public class ChecklistConfigurationlist
    {
        public List<ChecklistConfiguration> ChecklistConfiguration { get; set; }
        public List<ChecklistConfiguration> AllChecklistConfiguration { get; set; }
        public bool IsTemplateChecklist { get; set; }
    }

    public class ChecklistMastAnswer
    {
        public long ID { get; set; }
        /// <summary>
        /// IsFreeText is an int here, unlike the bool? of the same name on ChecklistConfiguration,
        /// so moving the value from one to the other needs an explicit conversion.
        /// </summary>
        public int IsFreeText { get; set; }
        public List<checklistAnswerList> AnswerList { get; set; }

    }

    /// <summary>
    /// Nests three levels: a list of ActivityList, each activity with its own list of
    /// ChecklistImages, and each image holding a name and a file path.
    /// </summary>
    public class ProjectImages
    {
        public List<ActivityList> lstActivityImages { get; set; }



    }
    public class ActivityList
    {
        public long ID { get; set; }
        public string ActivityName { get; set; }
        public int? AgendamentorId { get; set; }
        public List<ChecklistImages> lstchecklistImage { get; set; }
    }
    public class ChecklistImages
    {
        public long ID { get; set; }
        public string ImageName { get; set; }
        public string FilePath { get; set; }
    }

    /// <summary>
    /// Every field is a string, ImportedDate included, so any date formatting has to happen before
    /// a value is stored here.
    /// </summary>
    public class ImportLog
    {
        public string FileName { get; set; }
        public string ImportedBy { get; set; }
        public string ImportedDate { get; set; }
        public string status { get; set; }
        public string Download { get; set; }

    }

    public class checklistAnswerList
    {
        public long ID_PI_ResponseMaster { get; set; }
        public long ID { get; set; }
        public string color { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// type is a non-nullable bool, so an answer whose type was never set reads as false.
        /// </summary>
        public bool type { get; set; }
        public int? MastType { get; set; }
        public string FreetextType { get; set; }
        public string List { get; set; }
        /// <summary>
        /// MinValue, MaxValue and Interval are non-nullable ints here, while ChecklistConfiguration
        /// holds them as int? with a decimal? Interval. Copying from there to here needs a default
        /// for null and an explicit decimal-to-int conversion; a cast turns an Interval of 2.5 into
        /// 2.
        /// </summary>
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int Interval { get; set; }
        public bool ForceAttchment { get; set; }
    }

    public class DefaultChecklistAnswer
    {
        /// <summary>
        /// isAlreadyExecuted is an int rather than a bool, so values other than 0 and 1 can also be
        /// stored.
        /// </summary>
        public int isAlreadyExecuted { get; set; }

        public List<ChecklistMastAnswer> checklistAnswer { get; set; }
    }
}
