/*
 * Reads, adds, updates and deletes checklist execution images, each linked to one execution detail
 * row. Queries and deletes open their own pidevEntities context, while inserts and updates go
 * through the Repository base methods. The delete methods first load the matching images, then
 * remove and save them only when at least one matched.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLExecutionImages : Repository<PI_CheckListExecutionImages>, IDLExecutionImages
    {
        public List<PI_CheckListExecutionImages> GetExecutionImagesbyExecutionDetailsID(long ExecutionDetailsID)
        {
            using (var cvDataContext = new pidevEntities())
            {
                return cvDataContext.PI_CheckListExecutionImages.Where(CEI => CEI.ID_PI_ChecklistExecutionDetails == ExecutionDetailsID).ToList();
            }
        }

        public long InsertData(PI_CheckListExecutionImages objData)
        {
            Add(objData);

            // The ID is read after Add returns, so it is whatever value Add leaves on the object.
            return objData.ID;
        }

        public long UpdateData(PI_CheckListExecutionImages objData)
        {
            Update(objData);

            return objData.ID;
        }
        public bool DeleteRange(long ExecutionDetailID)
        {
            using (var cvDataContext = new pidevEntities())
            {
                List<PI_CheckListExecutionImages> RList = cvDataContext.PI_CheckListExecutionImages.Where(a => a.ID_PI_ChecklistExecutionDetails == ExecutionDetailID).Select(a => a).ToList();
                // With no matches, SaveChanges is skipped and the method still returns true.
                if (RList.Count > 0)
                {
                    cvDataContext.PI_CheckListExecutionImages.RemoveRange(RList);
                    cvDataContext.SaveChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes the images of the execution's details answered with any of the given options.
        /// </summary>
        public bool DeleteSingleResponeImages(List<long> AnswerIDs, long ExecutionID)
        {
            using (var cvDataContext = new pidevEntities())
            {
                // Filters through the image's detail row, which must both belong to ExecutionID
                // and have a configuration ID in AnswerIDs; an empty AnswerIDs matches nothing.
                List<PI_CheckListExecutionImages> RList = cvDataContext.PI_CheckListExecutionImages.Where(a => AnswerIDs.Contains((long)a.PI_ChecklistExecutionDetails.ID_PI_ChecklistConfiguration) && a.PI_ChecklistExecutionDetails.ID_PI_ChecklistExecution == ExecutionID).Select(a => a).ToList();
                if (RList.Count > 0)
                {
                    cvDataContext.PI_CheckListExecutionImages.RemoveRange(RList);
                    cvDataContext.SaveChanges();
                }
                return true;
            }
        }
    }
}
