/*
 * Gives data access for asset-to-seal links. Each read opens its own pidevEntities context inside
 * a using block and returns materialized results before that context is disposed. Inserts, updates
 * and deletes go through Add, Update and Remove from Repository<PI_AssetSeals>. The paging method
 * loads all seal links for one asset into memory, then searches, sorts, counts and cuts a page
 * there.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLAssetSeals : Repository<PI_AssetSeals>, IDLAssetSeals
    {
        /// <summary>
        /// This method is used to get the AssetSeals details
        /// </summary>
        /// <param name="ID">AssetSeals ID</param>
        /// <returns>Object of AssetSeals</returns>

        public PI_AssetSeals GetAssetSealsbyID(long ID)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                 // Returns null when no row has this ID.
                 return ctx.PI_AssetSeals.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// This method is used to Get AssetSeals details by paging
        /// </summary>
        /// <returns>Total Asset Seal count</returns>
        /// <returns>List of Asset Seals</returns>
        public List<AssetSeals> GetAllAssetSealsPaging(long AssetMasterId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // The inner join drops any asset seal whose seal row is absent. ToList runs the
                // query here, so the search, sorting and paging below work on the in-memory list
                // for this asset.
                var Query = ctx.PI_AssetSeals.Join(ctx.PI_Seals, a => a.ID_PI_Seals, s => s.ID,
                       (a, s) => new
                       {
                           a,
                           s
                       })
                      .Where(a => a.a.ID_PI_AssetMaster == AssetMasterId)
                      .Select(a => new AssetSeals
                      {
                          ID = a.a.ID,
                          ID_Seals = a.a.ID_PI_Seals,
                          ID_AssetMaster = a.a.ID_PI_AssetMaster,
                          ProvidedDate = a.a.Seal_PublishDate,
                          Active = a.a.Active,
                          SealDescription = a.s.Description,
                      }).OrderBy(a => a.SealDescription).ToList();

                #region Search Items
                
                // Search must not be null because Trim is called on it. A blank or whitespace-only
                // search skips filtering.
                if (Search.Trim() != string.Empty)
                {
                        // Matching is case-insensitive on both sides. It also checks the text form
                        // of ProvidedDate, so a search can match part of a date as ToString
                        // renders it.
                        Query = Query.Where(a => a.SealDescription.ToLower().Contains(Search.ToLower()) || a.ProvidedDate.ToString().ToLower().Contains(Search.ToLower())).OrderBy(a=>a.SealDescription).ToList();
                }
              
                #endregion

                #region  Sorting
                // jtSorting must equal one of the four strings exactly, for example "ProvidedDate
                // DESC". Any other value, including null, falls to ascending by description.
                switch (jtSorting)
                {
                    case "SealDescription ASC":
                        Query = Query.OrderBy(a => a.SealDescription).ToList();
                        break;
                    case "SealDescription DESC":
                        Query = Query.OrderByDescending(a => a.SealDescription).ToList();
                        break;
                    case "ProvidedDate ASC":
                        Query = Query.OrderBy(a => a.ProvidedDate).ToList();
                        break;
                    case "ProvidedDate DESC":
                        Query = Query.OrderByDescending(a => a.ProvidedDate).ToList();
                        break;
                    default:
                        Query = Query.OrderBy(a => a.SealDescription).ToList();
                        break;

                }
                #endregion

                // The count is taken after filtering but before paging. For example, 23 matches
                // with start 20 and page size 10 give RecordCount 23 and a page of 3 rows.
                RecordCount = Query.Count();

                // A start index past the end yields an empty list, not an error.
                return Query.Skip(jtStartIndex).Take(jtPageSize).ToList();


                
            }
        }


        public List<PI_Seals> GetAllSeals()
        {
            try
            {
                List<PI_Seals> listAssetSeals;
                using (pidevEntities ctx = new pidevEntities())
                {
                    // Only seals with Active set to true are returned. The list is built before
                    // the context closes.
                    listAssetSeals = ctx.PI_Seals.Where(a => a.Active == true).ToList();
                }
                return listAssetSeals;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// This method is used to insert data into database
        /// </summary>
        /// <param name="objAssetSeals">AssetSeals Object</param>
        /// <returns>ID of the record</returns>
        public long InsertData(PI_AssetSeals objAssetSeals)
        {
            // The ID is read from the same object after Add, so it reflects whatever value Add
            // left on it.
            this.Add(objAssetSeals);

            return objAssetSeals.ID;
  
        }

        /// <summary>
        /// This method is used to update data in database
        /// </summary>
        /// <param name="objAssetSeals">AssetSeals Object</param>
        /// <returns>ID of the record</returns>
        public long UpdateData(PI_AssetSeals objAssetSeals)
        {
            this.Update(objAssetSeals);

            return  objAssetSeals.ID;
        }

        /// <summary>
        /// This method is used to delete the AssetSeals details
        /// </summary>
        /// <param name="ID">AssetSeals ID</param>
        public void DeleteAssetSeals(Int64 ID)
        {
            // The row is loaded in a separate context that is disposed before Remove runs. If no
            // row has this ID, the value passed to Remove is null.
            PI_AssetSeals AssetSealsItem = new PI_AssetSeals();
            using (pidevEntities ctx = new pidevEntities())
            {
                AssetSealsItem = ctx.PI_AssetSeals.Where(l => l.ID == ID).FirstOrDefault();
            }

            this.Remove(AssetSealsItem);
        }


        /// <summary>
        /// Checks the duplicata records of Asset Seals
        /// </summary>
        /// <param name="SealId">Seal ID</param>
        /// <param name="AssetMasterId">AssetMaster ID</param>
        /// <returns>Count of duplicate database records</returns>
        public int CheckDuplicateRecords(long? SealId,long? AssetMasterId)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // Zero means this seal is not yet linked to this asset. Any higher number counts
                // the existing links.
                return ctx.PI_AssetSeals.Where(a => a.ID_PI_Seals == SealId && a.ID_PI_AssetMaster == AssetMasterId).Count();
            }
        }


        public int CheckPublishedDateExists(long sealId, long assetMasterId, DateTime publishDate)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // The two date tests together mean "on or after". A row for the same seal and
                // asset published later than publishDate, or on the same value, is counted; an
                // earlier one is not.
                return ctx.PI_AssetSeals.Where(a => a.ID_PI_Seals == sealId && a.ID_PI_AssetMaster == assetMasterId && (a.Seal_PublishDate == publishDate || a.Seal_PublishDate > publishDate)).Count();
            }

        }


        public PI_AssetSeals GetAssetsSealsByAssetAndSealID(long assetMasterId, long sealId)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // Without an ordering, when several rows match, which one comes first is not
                // fixed. Null is returned when none match.
                PI_AssetSeals obj = ctx.PI_AssetSeals.Where(a => a.ID_PI_AssetMaster == assetMasterId && a.ID_PI_Seals == sealId).FirstOrDefault();
                return obj;
            }
        }

    }
}
