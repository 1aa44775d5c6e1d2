/*
 * Serves pass-cutoff configurations, listed as critical combinations, along with lookups and count
 * checks for their edit and delete screens. The paging method joins each configuration to its
 * master service type to get the product description. It loads every row for the business vertical
 * into memory, then filters by search, counts and slices the page there. The remaining methods
 * fetch one configuration by ID or count detail rows, checklist configurations, duplicate
 * descriptions or duplicate sort orders.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLCriticalCombinations : Repository<PI_PassCutoffConfiguration>, IDLCriticalCombinations
    {
        public List<CriticalCombinations> GetAllCriticalCombinationsPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var db = new pidevEntities())
            {
                // ToList runs the query here, so all configurations of the vertical are loaded
                // before search and paging; null MinScore and SortOrder become 0.
                var CriticalCombinations = (from PC in db.PI_PassCutoffConfiguration
                                            join P in db.PI_TblMasterServiceType on PC.Id_Product equals P.PIServiceTypeId
                                            where PC.ID_BusinessVerticals == businessVerticalId
                                            orderby PC.Description
                                            select new CriticalCombinations
                                            {
                                                ID = PC.ID,
                                                ProductId = P.PIServiceTypeId,
                                                Description = PC.Description,
                                                ProductDescription = P.Description,
                                                MinimumScore = PC.MinScore ?? 0,
                                                Order = PC.SortOrder ?? 0
                                            }).ToList();

                // Search must not be null, since Trim is called on it; empty or whitespace-only
                // text skips filtering. A match on product description, description or the score
                // as text counts, e.g. "7" matches a minimum score of 75.
                if (Search.Trim() != string.Empty)
                    CriticalCombinations = CriticalCombinations.Where(a => a.ProductDescription.ToLower().Contains(Search.ToLower()) || a.Description.ToLower().Contains(Search.ToLower()) || a.MinimumScore.ToString().ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();

                // RecordCount holds all matches before paging, for the pager's total.
                RecordCount = CriticalCombinations.Count();
                return CriticalCombinations.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public PI_PassCutoffConfiguration GetCriticalCombinationbyId(long ID)
        {
            using (var db = new pidevEntities())
            {

                PI_PassCutoffConfiguration _Details = db.PI_PassCutoffConfiguration.Where(a => a.ID == ID).FirstOrDefault();
                return _Details;
            }
        }

        /// <summary>
        /// Counts detail rows that reference this configuration; nonzero means it still has
        /// details.
        /// </summary>
        public int GetCriticalCombinationDetailsDependency(long ID)
        {
            using (var db = new pidevEntities())
            {

                var count = db.PI_PassCutoffConfigurationDetails.Where(a => a.ID_PI_PassCutoffConfiguration == ID).Count();
                return count;
            }
        }
        /// <summary>
        /// Counts checklist configurations that reference this configuration.
        /// </summary>
        public int GetCheckListConfigurationDependency(long ID)
        {
            using (var db = new pidevEntities())
            {

                var count = db.PI_ChecklistConfiguration.Where(a => a.ID_PI_PassCutoffConfiguration == ID).Count();
                return count;
            }
        }
        /// <summary>
        /// Counts other configurations of the same product with the same description; the record's
        /// own ID is excluded so an edit that keeps its description counts 0.
        /// </summary>
        public int CheckDuplicateRecords(long ID, int productId, string description)
        {
            using (var db = new pidevEntities())
            {

                var count = db.PI_PassCutoffConfiguration.Where(a => a.Description == description && a.Id_Product == productId && a.ID != ID).Count();
                return count;
            }
        }

        /// <summary>
        /// Sort order must be unique per product; rows whose SortOrder is null never equal the
        /// given order.
        /// </summary>
        public int CheckDuplicateOrder(long ID, int productId, int order)
        {
            using (var db = new pidevEntities())
            {
                var count = db.PI_PassCutoffConfiguration.Where(a => a.SortOrder == order && a.Id_Product == productId && a.ID != ID).Count();
                return count;
            }
        }
    }
}
