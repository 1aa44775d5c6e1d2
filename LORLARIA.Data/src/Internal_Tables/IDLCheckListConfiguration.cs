/*
 * Repository contract for PI_ChecklistConfiguration rows, which carry parent ids and belong to a
 * checklist that may be a template. Reads come back either as entities or as
 * LORLARIA.Entity.ChecklistConfigurationlist groupings, some of them limited by an isActiveOnly
 * flag. GetData and Getdata split one read into two steps. GetData hands out an IQueryable that
 * the caller may refine, and Getdata turns it into a List of
 * LORLARIA.Entity.ChecklistConfiguration. Several checks return Nullable values, so callers must
 * handle null as a separate outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data.Internal_Tables
{
    public interface IDLCheckListConfiguration : IRepository<PI_ChecklistConfiguration>
    {
        long AddLevel(PI_ChecklistConfiguration obj);
        PI_ChecklistConfiguration GetbyId(long pkID);
        LORLARIA.Entity.ChecklistConfigurationlist GetChildbyParentID(long pParentId, bool isActiveOnly);
        List<PI_ChecklistConfiguration> GetChecklistConfiguration(long pkid);
        bool GetChecklistConfigurationDetails(long checklistId, long configurationId);
        LORLARIA.Entity.ChecklistConfigurationlist GetlevelbyTemplateID(long pTemplateID, bool isActiveOnly);
        LORLARIA.Entity.ChecklistConfigurationlist GetAllConfigurationList(long pTemplateID, bool isActiveOnly);
        bool IsTemplateChecklist(long checklistId);
        Nullable<bool> IsParentChecklistTemplate(long checklistId);
        List<LORLARIA.Entity.Lookup> GetScaleValue(int clientId);
        /// <summary>
        /// count is a ref int, so callers pass an initialized int that the implementation can
        /// update alongside the returned row.
        /// </summary>
        PI_ChecklistConfiguration DeleteChecklistConfiguaration(long pkid, ref int count);
        LORLARIA.Entity.ChecklistConfigurationlist GetCheckListDetails(int ChecklistID);
        int GetExecutionDetails(long ChecklistID);
        List<long> GetAnswersforSingleResponseQuestions(long AnswerID);
        List<long> GetExecutionDetailsIdByResponseID(long AnswerID, long ExecutionID);
        int CheckDependencyRecords(long ConfigurationID);
        int GetCheckListMaxUniqueCode(long CheckListID);
        /// <summary>
        /// The result is Nullable&lt;int&gt;, so a missing max may come back as null, unlike
        /// GetCheckListMaxUniqueCode, whose return type is a plain int.
        /// </summary>
        Nullable<int> GetCheckListMaxTemplateUniqueCode(long CheckListId);
        List<PI_ChecklistConfiguration> GetUniqueCodeMappedList(long CheckListID, long UniqueCode);
        List<LORLARIA.Entity.Lookup> GetObservationColumns();
        long UpdateData(PI_ChecklistConfiguration objData);
        long ChecklistConfigurationRecordExists(long checklistId);
        int CheckChecklistExecuted(long ConfigurationID);
        List<PI_ChecklistConfiguration> GetAllChildByParentId(long configurationID);
        int CheckAnswerExecuted(long id);
        List<PI_ChecklistConfiguration> GetAllChildsByChecklistId(int checklistId);
        string GetParentNameById(long id);
        /// <summary>
        /// Returns an IQueryable, so no rows load until it is enumerated, for example by passing it
        /// to Getdata.
        /// </summary>
        IQueryable<PI_ChecklistConfiguration> GetData();
        /// <summary>
        /// agendamentorId is optional; null is accepted.
        /// </summary>
        List<LORLARIA.Entity.ChecklistConfiguration> Getdata(IQueryable<PI_ChecklistConfiguration> configurations, Nullable<int> agendamentorId);
        string GetPassCutoffConfigurationValue(long id_PassConfig);
        string GetDescriptionByMoveId(long checklistID, long uniqueId);
        string GetTypebyId(long id);
        /// <summary>
        /// These three checks return Nullable&lt;bool&gt;; treat null separately from false rather
        /// than casting it away.
        /// </summary>
        Nullable<bool> CheckQuestionIsUndeletable(long Id, long checklistId);
        Nullable<bool> CheckAnswerIsUndeletable(long Id, long checklistId);
        Nullable<bool> CheckLevelIsUndeletable(long Id, long checklistId);
        int CheckTemplateRecordsCopied(long id, long checklistId);
        LORLARIA.Entity.ChecklistConfigurationlist GetNewRecordsInTemplateChecklist(long checklistId, long parentId);
        bool UpdateKPICodeToAnswer(long QuestionID);
        /// <summary>
        /// KPICode is Nullable&lt;long&gt; here and in the next method, so null may be passed.
        /// </summary>
        bool UpdateKPI_LevelQuestionAnswer(long LevelID, Nullable<long> KPICode);
        bool UpdateKPI_IFEmptyLevelQuestionAnswer(long LevelID, Nullable<long> KPICode);
        /// <summary>
        /// parentId is nullable, so the same check accepts items with no parent.
        /// </summary>
        bool CheckDuplicateBookmark(int clientId, int checklistId, long Id, Nullable<long> parentId, string bookmarkText, string strType);
        bool RemoveRepeateQuestionAnswersBookmark(long questionId);
        /// <summary>
        /// ServiceTypeId is nullable, so callers may omit it.
        /// </summary>
        long GetRecordCountsInChecklistConfiguration(Nullable<long> ServiceTypeId);
        long GetSubLevelCount(long levelId);
        List<PI_ChecklistConfiguration> GetAllReponseChecklistConfigurationByChecklistId(long checklistId);
    }
}
