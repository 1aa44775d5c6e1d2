/*
 * Adds to the RepeatQuestionsGroup repository a lookup by id, a paged listing with no client
 * filter, insert, update and a dependency check.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    #region PI RepeatQuestions

    public interface IDLPIRepeatQuestionsGroup : IRepository<RepeatQuestionsGroup>
    {
        RepeatQuestionsGroup GetRepeatQuestionsID(long ID);

        /// <summary>
        /// RecordCount is ref, so it must hold a value before the call.
        /// </summary>
        List<RepeatQuestionsGroup> GetAllRepeatQuestions(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(RepeatQuestionsGroup objRepeatQuestions);
        long UpdateData(RepeatQuestionsGroup objRepeatQuestions);
        int CheckDependencyRecords(int ID);
    }
    #endregion
}
