/*
 * Declares reads, list insert and bool deletes for PI_ChecklistExecutionObservations records.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    public interface IDLExecutionObservations : IRepository<PI_ChecklistExecutionObservations>
    {
        List<PI_ChecklistExecutionObservations> GetExecutionObservationsbyDetailsID(long ExecutionDetailID);
        /// <summary>
        /// Takes a whole list and returns void.
        /// </summary>
        void InsertList(List<PI_ChecklistExecutionObservations> objList);
        bool DeleteRange(long ExecutionDetailID);
        bool DeleteSingleResponeObservations(List<long> AnswerIDs, long ExecutionID);
    }
}
