/*
 * Builds lists of Lookup items for corrective actions, cancel-inspection reasons, recommendation
 * comments, technicians and predefined comments. Each method opens its own pidevEntities context,
 * runs one LINQ query and calls ToList before the context is disposed, so callers receive detached
 * in-memory lists. Corrective-action groups are told apart by their GroupType code ("CM", "CN" or
 * "RM"). Actions point to their group through ID_PI_CorrectiveActionsGroup, and groups point to a
 * product through Id_Product. The group IDs returned by the group methods are the values the
 * per-group action methods take as input.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Returns every "CM" group for all products; ParentId carries the group's product ID so a
        /// caller can filter by product afterwards.
        /// </summary>
        public List<Lookup> GetAllCorrectiveActionsGroup()
        {
            List<Lookup> lstLookupCorrentiveActionGrps = new List<Lookup>();
            // ToList runs the query inside the using block; returning an unevaluated query would
            // fail once the context is disposed.
            using (var context = new pidevEntities())
            {
                return context.PI_CorrectiveActionsGroup
                .Where(a => a.GroupType == "CM")
                .Select(a => new Lookup
                {
                    Description = a.Description,
                    Value = a.ID,
                    ParentId = a.Id_Product
                }).ToList();
            }
        }

        public List<Lookup> GetAllCorrectiveActions(long ProductId)
        {
            List<Lookup> lstLookupCorrentiveAction = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                // A ProductId of 0 returns every action of every group type, with ParentId set to
                // the owning group's ID. Any other value, including a negative one, takes the join
                // branch.
                if (ProductId == 0)
                {
                    lstLookupCorrentiveAction = context.PI_TblCorrectiveActions
                    .Select(a => new Lookup
                    {
                        Description = a.Description,
                        Value = a.Id,
                        ParentId = a.ID_PI_CorrectiveActionsGroup
                    }).ToList();
                }
                else
                {
                    // The inner join keeps only actions whose group belongs to the product, for
                    // example ProductId 7 keeps actions of groups with Id_Product 7. GroupType is
                    // not checked here, so "CM", "CN" and "RM" actions are all included.
                    var lstLookupCorrentiveAction1 = from a in context.PI_TblCorrectiveActions
                                                     join b in context.PI_CorrectiveActionsGroup on a.ID_PI_CorrectiveActionsGroup equals b.ID
                                                     where b.Id_Product == ProductId
                                                     select new Lookup
                                                     {
                                                         Description = a.Description,
                                                         Value = a.Id,
                                                         ParentId = a.ID_PI_CorrectiveActionsGroup
                                                     };
                    // The query is only sent to the database at this ToList call.
                    lstLookupCorrentiveAction = lstLookupCorrentiveAction1.ToList();
                }
                return lstLookupCorrentiveAction;
            }
        }
        /// <summary>
        /// Returns "CN" groups; unlike the other group methods, the group ID is placed in
        /// Category_ID and Value is left unset.
        /// </summary>
        public List<Lookup> GetAllCancelInspectionGroup(long ProductId)
        {
            List<Lookup> lstLookupCorrentiveActionGrps = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                IQueryable<PI_CorrectiveActionsGroup> lstCancelInspectionGrps = context.PI_CorrectiveActionsGroup
                       .Where(CAG => CAG.GroupType == "CN").AsQueryable();
                // Only positive IDs narrow the query, so 0 or a negative value returns "CN" groups
                // of every product.
                if (ProductId > 0)
                {
                    lstCancelInspectionGrps = lstCancelInspectionGrps.Where(a => a.Id_Product == ProductId);
                }

                // Distinct compares the projected Description and ID together, so two groups
                // sharing a description but with different IDs both remain.
                lstLookupCorrentiveActionGrps = lstCancelInspectionGrps
                .Select(a => new Lookup
                {
                    Description = a.Description,
                    Category_ID = a.ID
                }).Distinct()
                .ToList();
            }
            return lstLookupCorrentiveActionGrps;
        }

        /// <summary>
        /// Takes a group ID, normally one from GetAllCancelInspectionGroup, and returns that
        /// group's actions with the action ID in Category_ID. The group's type is not checked, so
        /// any group ID works.
        /// </summary>
        public List<Lookup> GetAllCancelInspection(long CancelInspectionGroupId)
        {
            List<Lookup> lstLookupCorrentiveActions = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                lstLookupCorrentiveActions = context.PI_TblCorrectiveActions
                .Where(CA => CA.ID_PI_CorrectiveActionsGroup == CancelInspectionGroupId)
                .AsQueryable()
                .Select(a => new Lookup
                {
                    Description = a.Description,
                    Category_ID = a.Id
                }).Distinct()
                .ToList();
            }
            return lstLookupCorrentiveActions;
        }

        /// <summary>
        /// Same filtering as GetAllCancelInspectionGroup but for "RM" groups, with the group ID
        /// placed in Value instead of Category_ID.
        /// </summary>
        public List<Lookup> GetAllCorrectiveActionGroup(long ProductId)
        {
            List<Lookup> lstCorrectiveAction = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                IQueryable<PI_CorrectiveActionsGroup> lstCorrectiveActions = context.PI_CorrectiveActionsGroup
                       .Where(CAG => CAG.GroupType == "RM").AsQueryable();
                if (ProductId > 0)
                {
                    lstCorrectiveActions = lstCorrectiveActions.Where(a => a.Id_Product == ProductId);
                }

                lstCorrectiveAction = lstCorrectiveActions
                .Select(a => new Lookup
                {
                    Description = a.Description,
                    Value = a.ID
                }).Distinct()
                .ToList();
            }
            return lstCorrectiveAction;
        }
        /// <summary>
        /// Counterpart of GetAllCancelInspection that puts the action ID in Value, matching the
        /// shape returned by GetAllCorrectiveActionGroup.
        /// </summary>
        public List<Lookup> GetAllCorrectiveAction(long CorrectiveActionGroupId)
        {
            List<Lookup> lstLookupCorrentiveActions = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                lstLookupCorrentiveActions = context.PI_TblCorrectiveActions
                .Where(CA => CA.ID_PI_CorrectiveActionsGroup == CorrectiveActionGroupId)
                .AsQueryable()
                .Select(a => new Lookup
                {
                    Description = a.Description,
                    Value = a.Id
                }).Distinct()
                .ToList();
            }
            return lstLookupCorrentiveActions;
        }

        /// <summary>
        /// Returns the actions of all "CM" groups across all products. Unlike
        /// GetAllCorrectiveActions, ParentId holds the group's product ID rather than the group ID,
        /// so callers can filter by product.
        /// </summary>
        public List<Lookup> GetAllRecommendationComment(long ProductId)
        {
            List<Lookup> lstLookupCorrentiveActions = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                var lstLookupCorrentiveActions1 = from CG in context.PI_CorrectiveActionsGroup
                                                  join CA in context.PI_TblCorrectiveActions on CG.ID equals CA.ID_PI_CorrectiveActionsGroup
                                                  where CG.GroupType == "CM"
                                                  select new Lookup
                                                  {
                                                      Description = CA.Description,
                                                      Value = CA.Id,
                                                      ParentId = CG.Id_Product
                                                  };

                return lstLookupCorrentiveActions1.ToList();
            }
        }

        /// <summary>
        /// Filters only by clientId and IsTecnico. An employee linked to the same client through
        /// more than one CompanyUsers row appears once per row, because no Distinct is applied.
        /// </summary>
        public List<Lookup> GetAllTechnician(int clientId, int languageId, int verticalId, long ParentID)
        {
            List<Lookup> lstTechnician = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                var objQuery1 = from EB in context.CH_tblEmployeeBasics
                                join CU in context.CompanyUsers on EB.EmployeeId equals CU.EmployeeId_CH_tblEmployeeBasics
                                where CU.ClientID_CH_tblClientBasic == clientId && EB.IsTecnico == true
                                select EB;

                // Sorting happens in the database before projection, so the list comes back
                // ordered by EmployeeName.
                return objQuery1
               .OrderBy(a => a.EmployeeName)
               .Select(a => new Lookup
               {
                   Description = a.EmployeeName,
                   Value = a.EmployeeId
               }).ToList();
            }
        }

        /// <summary>
        /// Fetching recommendation (Predefined Commments) from PI_LookupMaster and PI_LookupValues Tabels 
        /// </summary>
        /// <returns></returns>
        public List<Lookup> GetAllPredefinedComments()
        {
            List<Lookup> lstLookupCorrentiveActions = new List<Lookup>();
            using (var context = new pidevEntities())
            {
                // The inner join drops a master row that has no values, so an empty list is
                // returned when none exist. No ordering is applied, so the order of the results is
                // whatever the database returns.
                var lstLookupCorrentiveActions1 = from LM in context.PI_LookupMaster
                                                  join LV in context.PI_LookupValues on LM.ID equals LV.ID_PI_LookupMaster
                                                  where LM.ID == 3 //#---PI_LookupMaster ID of Predefined comments
                                                  select new Lookup
                                                  {
                                                      Description = LV.Description,
                                                      Value = LV.ID
                                                  };

                return lstLookupCorrentiveActions1.ToList();
            }
        }
    }
}
