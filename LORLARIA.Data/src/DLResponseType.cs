/*
 * Data access for response types in PI_TblMastTypes, each with a description and a positive or
 * negative Type flag. Reads work on single rows, and inserts and updates go through the inherited
 * Repository methods. The paged listing is scoped to a business vertical and adds a translated
 * Positive or Negative label. A duplicate check counts rows with the same description, and two
 * dependency checks count uses of a type in checklist configuration and in checklist execution
 * details.
 */
using System.Data.Entity;
using System.Linq;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web;
using PI.TranslationLayer;

namespace LORLARIA.Data
{
    public class DLResponseType : Repository<PI_TblMastTypes>, IDLResponseType
    {
        #region CONSTRUCTOR And LOCAL VARIABLES

        
        #endregion

        #region CRUD Operation Section Start

        #region READ Begins

        /// <summary>
        /// Returns the response type with the given TypeId, or null.
        /// </summary>
        public PI_TblMastTypes GetResponseTypebyID(int ID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_TblMastTypes.Where(a => a.TypeId == ID).FirstOrDefault();
            }
        }
        #endregion

        #region Create Begins

        public long InsertData(PI_TblMastTypes objResponseType)
        {
            Add(objResponseType);
            return objResponseType.TypeId;
        }
        #endregion

        #region Update Begins
        public long UpdateData(PI_TblMastTypes objResponseType)
        {
            Update(objResponseType);
            return objResponseType.TypeId;
        }
        #endregion

        #endregion CRUD Operation Section End

        #region Get Response Types

        public List<LORLARIA.Entity.ResponseType> GetAllResponseTypePaging(long? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                // ToList runs before the projection, so the vertical's rows are loaded sorted by
                // description and the Translation.GetString calls for the label run in memory; a
                // Type of true gives the lbl_Positive text and any other value gives the
                // lbl_Negative text.
                var resultData = (from f in context.PI_TblMastTypes.Where(a => a.ID_BusinessVerticals == BusinessVerticalId).OrderBy(b => b.Description).ToList()
                                 select new LORLARIA.Entity.ResponseType()
                                 {
                                     ID = f.TypeId,
                                     Description = f.Description,
                                     Type = f.Type,
                                     CreatedDate = f.CreatedDate,
                                     CreatedUserId = f.CreatedUserId,
                                     ModifiedDate = f.ModifiedDate,
                                     ModifiedUserId = f.ModifiedUserId,
                                     TypeDesc = f.Type == true ? PI.TranslationLayer.Translation.GetString("lbl_Positive", "Positive") : PI.TranslationLayer.Translation.GetString("lbl_Negative", "Negative"),
                                 }).ToList();

                // The search compares lower-cased text against both the description and the
                // translated label, so "neg" lists the negative types while the label reads
                // Negative; the filtered list is sorted by description again.
                if (Search.Trim() != string.Empty)
                {
                    resultData = resultData.Where(a => a.Description.ToLower().Contains(Search.ToLower()) || a.TypeDesc.ToLower().Contains(Search.ToLower())).OrderBy(b => b.Description).ToList();
                }

                // RecordCount counts the filtered rows before the page is cut with Skip and Take.
                RecordCount = resultData.Count();

                return resultData.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Counts other rows in the same business vertical whose description matches ignoring case;
        /// the row with TypeId equal to ID is left out, so a row being edited is not counted as its
        /// own duplicate.
        /// </summary>
        public int CheckDuplicateRecords(int ID, long BusinessVerticalID, string Description)
        {
            using (var context = new pidevEntities())
            {
                int resultBusinessVertical = context.PI_TblMastTypes.Where(a => a.ID_BusinessVerticals == BusinessVerticalID && a.Description.ToLower() == Description.ToLower() && a.TypeId != ID).Count();
                return resultBusinessVertical;
            }
        }
        #endregion

        #region Other Modules Interdependency Check
        /// <summary>
        /// Returns how many checklist configuration rows use this response type; zero means none
        /// refers to it.
        /// </summary>
        public int CheckDependencyRecordsInChecklistConfiguration(int ID)
        {
            using (var context = new pidevEntities())
            {
                int result = context.PI_ChecklistConfiguration.Where(a => a.TypeID_PI_TblMastTypes == ID).Count();
                return result;
            }
        }
        /// <summary>
        /// Returns how many checklist execution detail rows use this response type.
        /// </summary>
        public int CheckDependencyRecordsInChecklistExecutionDetails(int ID)
        {
            using (var context = new pidevEntities())
            {
                int result = context.PI_ChecklistExecutionDetails.Where(a => a.TypeId_PI_tblMastTypes == ID).Count();
                return result;
            }
        }
        #endregion
    }
}
