/*
 * Declares the data-layer contract for PI_CheckListExecutionImages records keyed by execution
 * detail id.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    public interface IDLExecutionImages : IRepository<PI_CheckListExecutionImages>
    {
        List<PI_CheckListExecutionImages> GetExecutionImagesbyExecutionDetailsID(long ExecutionDetailsID);
        long InsertData(PI_CheckListExecutionImages objData);
        long UpdateData(PI_CheckListExecutionImages objData);
        bool DeleteRange(long ExecutionDetailID);
        /// <summary>
        /// Takes a list of answer ids with one execution id, as the answer-level deletes for
        /// details and observations do.
        /// </summary>
        bool DeleteSingleResponeImages(List<long> AnswerIDs, long ExecutionID);
    }
}
