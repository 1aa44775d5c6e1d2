/*
 * Looks up corrective-action groups and answers two count checks on them: whether a description is
 * already used for the product and type, and how many actions still belong to a group.
 */
using LORLARIA.Entity;
using System;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLCorrectiveActionsGroup: Repository<PI_CorrectiveActionsGroup>,IDLPICorrectiveActionsGroup
    {
        public PI_CorrectiveActionsGroup GetCorrectiveActionsGroupByID(int id)
        {
            using (var db = new pidevEntities())
            {

                return db.PI_CorrectiveActionsGroup.Where(a => a.ID == id).FirstOrDefault();
            }
        }


        public int CheckDuplicationCorrectiveActionGroup(int productId,int id, string description,string GroupType)
        {
            using (var db = new pidevEntities())
            {
                // The description is compared with plain equality here, not lowercased, so case
                // handling depends on the database collation; the group's own ID is excluded so an
                // unchanged edit counts 0.
                var duplicationCorrectiveActionGroup = db.PI_CorrectiveActionsGroup.Where(a => a.Id_Product == productId && a.Description == description && a.GroupType == GroupType && a.ID != id).Count();
                return duplicationCorrectiveActionGroup;
            }
        }


        /// <summary>
        /// With no ordering, if several groups share the product and type, which one is returned is
        /// not fixed; null when none match.
        /// </summary>
        public PI_CorrectiveActionsGroup GetCorrectiveActionGroupbyProductId(int productId, string groupType)
        {
            using (var db = new pidevEntities())
            {
                return db.PI_CorrectiveActionsGroup.Where(a => a.Id_Product == productId && a.GroupType == groupType).FirstOrDefault();
            }
        }

        public int CheckDependencyCorrectiveActionGroup(int id)
        {
            using (var db = new pidevEntities())
            {

                // A nonzero count means actions still reference the group.
                var count = db.PI_TblCorrectiveActions.Where(a => a.ID_PI_CorrectiveActionsGroup == id).Count();
                return count;
            }
        }

    }
}
