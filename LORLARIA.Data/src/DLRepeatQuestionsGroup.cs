using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for repeat question groups. It follows the same read-context and inherited-write
    /// pattern as the region repository.
    /// </summary>
    public class DLRepeatQuestionsGroup : Repository<RepeatQuestionsGroup>, IDLPIRepeatQuestionsGroup
    {
        /// <summary>
        /// Function to get RepeatQuestionsGroup object based on id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public RepeatQuestionsGroup GetRepeatQuestionsID(long ID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Returns null when no group has this id.
                return DataEntities.RepeatQuestionsGroups.Where(a => a.ID == ID).FirstOrDefault();
            }

        }

        /// <summary>
        /// Function to get all records
        /// </summary>
        /// <param name="Search"></param>
        /// <returns></returns>
        public List<RepeatQuestionsGroup> GetAllRepeatQuestions(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Every group is loaded, with no client filter. Filtering, sorting and paging are
                // then done in memory.
                IEnumerable<RepeatQuestionsGroup> lstRepeatQuestions = DataEntities.RepeatQuestionsGroups.OrderBy(a => a.Description).ToList();
                // Search must not be null. A blank search returns all groups.
                if (Search.Trim() != string.Empty)
                {
                    lstRepeatQuestions = lstRepeatQuestions.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // Any sort key other than the two Description values falls back to ascending
                // order.
                switch (jtSorting)
                {
                    case "Description ASC": lstRepeatQuestions = lstRepeatQuestions.OrderBy(a => a.Description).ToList(); break;
                    case "Description DESC": lstRepeatQuestions = lstRepeatQuestions.OrderByDescending(a => a.Description).ToList(); break;
                    default: lstRepeatQuestions = lstRepeatQuestions.OrderBy(a => a.Description).ToList(); break;

                }

                // This is the total after the search filter and before Skip and Take, so it can be
                // larger than the returned page.
                RecordCount = lstRepeatQuestions.Count();
                return lstRepeatQuestions.Skip(jtStartIndex).Take(jtPageSize).ToList();


            }
        }

        /// <summary>
        /// Function to insert record in data base
        /// </summary>
        /// <param name="objRepeatQuestions"></param>
        /// <returns></returns>
        public long InsertData(RepeatQuestionsGroup objRepeatQuestions)
        {

            Add(objRepeatQuestions);

            // ID carries the new key only once Add has saved and the store has filled it back.
            return objRepeatQuestions.ID;
        }

        /// <summary>
        /// Function to update record in data base
        /// </summary>
        /// <param name="objRepeatQuestions"></param>
        /// <returns></returns>
        public long UpdateData(RepeatQuestionsGroup objRepeatQuestions)
        {
            Update(objRepeatQuestions);
            return objRepeatQuestions.ID;

        }

        /// <summary>
        /// Function to Check dependency records.
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Counts checklist execution details that refer to this group; a non-zero result
                // means references exist.
                return DataEntities.PI_ChecklistExecutionDetails.Where(a => a.ID_RepeatQuestionsGroup == ID).Count();
            }
        }


    }
}
