/*
 * Reads corrective actions for paging and checks their descriptions for duplicates. The paging
 * method joins each action to its group and keeps only groups of the given type and product. It
 * then optionally narrows by group and by a case-insensitive search, counts the matches into
 * RecordCount, and returns one page. Each method opens and disposes its own context, so returned
 * objects outlive the context that loaded them.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
   public class DLCorrectiveActions: Repository<PI_TblCorrectiveActions>, IDLPICorrectiveActions
    {
        public List<LORLARIA.Entity.CorrectiveActions> GetAllCorrectiveActionsPaging(int productId,int CorrectiveActionGroupId, string GroupType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var db = new pidevEntities())
            {
                List<PI_TblCorrectiveActions> AllProduct = new List<PI_TblCorrectiveActions>();
                List<int> results = new List<int>();

                var CorrectiveActions = (from a in db.PI_TblCorrectiveActions
                                         join b in db.PI_CorrectiveActionsGroup on a.ID_PI_CorrectiveActionsGroup equals b.ID
                             where b.GroupType == GroupType && b.Id_Product == productId
                             select new LORLARIA.Entity.CorrectiveActions
                         {
                             Id=a.Id,
                             ID_PI_CorrectiveActionsGroup=a.ID_PI_CorrectiveActionsGroup,
                             Description=a.Description,
                             Category=b.Description,
                             ProductId=b.Id_Product
                           
                         });
                // A group id of zero or less applies no group filter, so every group of the
                // product and type is listed.
                if (CorrectiveActionGroupId > 0)
                {
                    CorrectiveActions = CorrectiveActions.Where(a => a.ID_PI_CorrectiveActionsGroup == CorrectiveActionGroupId);

                }
                if (!string.IsNullOrEmpty(Search))
                {
                    // Both sides are lowercased, so the search ignores case and matches either the
                    // action description or the group description (Category).
                    Search = Search.ToLower();
                    CorrectiveActions = CorrectiveActions.Where(a => a.Description.ToLower().Contains(Search) || a.Category.ToLower().Contains(Search));

                }
                // The count is taken after the filters but before Skip/Take, so RecordCount is the
                // total number of matches and not the size of the page.
                RecordCount = CorrectiveActions.Count();
                CorrectiveActions = CorrectiveActions.OrderByDescending(a => a.Description);
                // Example: jtStartIndex 20 and jtPageSize 10 return matches 21 to 30 of the
                // descending-description order.
                return CorrectiveActions.Skip(jtStartIndex).Take(jtPageSize).Select(a => a).ToList();
            }
        }

        /// <summary>
        /// Counts other actions in the same group whose description matches ignoring case;
        /// excluding the action's own Id lets an edit that keeps its description return 0.
        /// </summary>
        public int CheckDuplicationCorrectiveActions(string description, int Id_PI_CorrectiveActionsGroup, int ID)
        {
            using (var db = new pidevEntities())
            {

                var count = db.PI_TblCorrectiveActions.Where(a => a.Description.ToLower() == description.ToLower() && a.ID_PI_CorrectiveActionsGroup == Id_PI_CorrectiveActionsGroup && a.Id != ID).Count();
                return count;
            }
        }

        public PI_TblCorrectiveActions GetCorrectiveActions(long Id)
        {
            using (var db = new pidevEntities())
            {

                // Returns null when no action has this Id.
                return db.PI_TblCorrectiveActions.Where(a => a.Id == Id).FirstOrDefault(); 
            }

        }
    }
}
