/*
 * Declares the data-layer contract for PI_ChecklistExecutionDetails records, with reads and
 * deletes keyed by execution, question configuration, inspection asset, or a schedule and brand
 * pair. The bulk deletes return bool, while the answer-level delete returns nothing.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Contains all DL functions of Check LIst Execution Details
    /// </summary>
    public interface IDLCheckListExecutionDetails : IRepository<PI_ChecklistExecutionDetails>
    {
        PI_ChecklistExecutionDetails GetExecutionDetailsbyQuestionID(long ExecutionID, long ConfigurationID);
        List<PI_ChecklistExecutionDetails> GetExecutionDetailsbyChecklistExecutionID(long ChecklistExecutionID);
        long InsertData(PI_ChecklistExecutionDetails objData);
        bool DeleteCheckListExecutionDetails(long ChecklistExecutionID);
        /// <summary>
        /// Takes a list of answer ids with one execution id and returns void, so the caller gets no
        /// count or success flag back.
        /// </summary>
        void DeleteSingleResponseDetails(List<long> AnswerIDs,  long ExecutionID);
        List<PI_ChecklistExecutionDetails> GetExecutionDetailsbyInspectionAssetID(long inspectionAssetId);
        bool DeleteCheckListExecutionDetailsbyInspectionAssetID(long inspectionAssetId);
        List<PI_ChecklistExecutionDetails> GetCheckListExecutionDetailsbyScheduleBrand(long scheduleId, long brandId);
        bool DeleteCheckListExecutionDetailsbyBrandID(long scheduleId, long brandId);
    }
}
