/*
 * Reads and writes asset import records and answers the lookups used while importing rows. Each
 * method opens its own pidevEntities context and disposes it before returning, while saving goes
 * through the inherited Repository Add and Update. The paged listing joins imports to business
 * verticals and employees. The existence checks compare text ignoring case and surrounding spaces,
 * and return an ID, an entity, zero or a count.
 */
using System;
using System.Linq;

namespace LORLARIA.Data
{
   public class DLImportAssets : Repository<PI_ImportAssets>, IDLImportAssets
    {
        /// <summary>
        /// The client's asset imports created between fromDate and the end of toDate, newest
        /// first, with the name of the user who ran each; recordcount is the total before paging.
        /// </summary>
        public System.Collections.Generic.List<LORLARIA.Entity.ImportAssets> GetAllImportAssetsPaging(int clientId, string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount)
        {
            // The left join to employees keeps imports that have no matching employee, and their
            // UserName comes back null.
            using (var db = new pidevEntities())
            {
                // Extends toDate toward the end of its day, so imports made on that day are
                // included: a toDate at midnight becomes 23:59 on the same day.
                toDate = toDate.AddHours(23).AddMinutes(59);
                var data = (from a in db.PI_ImportAssets
                            join b in db.BUSINESSVERTICALS on a.ID_BusinessVerticals equals b.ID
                            join u in db.CH_tblEmployeeBasics on a.CreatedUserId equals u.EmployeeId into users
                            from u in users.DefaultIfEmpty()
                            where b.ID_CLIENTBASIC == clientId && a.CreatedDate >= fromDate && a.CreatedDate <= toDate
                            orderby a.ID descending
                            select new LORLARIA.Entity.ImportAssets
                            {
                                ID = a.ID,
                                FileName = a.FileName,
                                FileCode = a.FileCode,
                                SuccessCount = a.SuccessCount,
                                ErrorCount = a.ErrorCount,
                                FileStatus = a.FileStatus,
                                CreatedDate = a.CreatedDate,
                                CreatedUserId = a.CreatedUserId,
                                UserName = u.EmployeeName
                            }).ToList();
                // The search runs in memory after the database query. It is a trimmed,
                // case-insensitive substring match on FileCode or FileName, and a blank or
                // whitespace-only Search skips it.
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    data = data.Where(a => (a.FileCode != null && a.FileCode.ToLower().Contains(Search.Trim().ToLower())) || (a.FileName != null && a.FileName.ToLower().Contains(Search.Trim().ToLower()))).ToList();
                }
                // The count is taken after the search. For example, 120 imports in range with 30
                // matches gives recordcount 30, and then jtStartIndex 20 with jtPageSize 10
                // returns matches 21 to 30.
                recordcount = data.Count();
                return data.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// to get the import assets record by id
        /// </summary>
        /// <param name="ID">import assets id</param>
        /// <returns>returns the import assets record</returns>
        public PI_ImportAssets GetImportAssetsbyID(long ID)
        {
            // The placeholder is overwritten by the query result, so null is returned when no
            // import has this ID.
            var data = new PI_ImportAssets();
            using (var db = new pidevEntities())
            {
                data =
                    db.PI_ImportAssets.Where(a => a.ID == ID).FirstOrDefault();
            }
            return data;
        }

        public long SaveImportAssets(PI_ImportAssets objData)
        {
            // An ID above zero means an existing row to update; otherwise the object is added as a
            // new row. Either way, the ID that objData holds after the repository call is
            // returned.
            if (objData.ID > 0)
            {
                this.Update(objData);
                return objData.ID;
            }
            else
            {
                this.Add(objData);
                return objData.ID;
            }
        }

        /// <summary>
        /// Counts imports with this FileCode across all clients, and the inner join counts only
        /// imports whose business vertical row exists. A count above zero means the code is already
        /// used.
        /// </summary>
        public int GetImportFileExistCount(string filename)
        {
            using (var db = new pidevEntities())
            {
                var data =
                                  db.PI_ImportAssets.Join(db.BUSINESSVERTICALS, a => a.ID_BusinessVerticals, b => b.ID,
                                      (a, b) => new { a, b })
                             
                                      .Where(h => h.a.FileCode.ToLower().Trim() == filename.ToLower().Trim())
                                  .Select(h => h.a).Count();
                              
                return data;
            }
        }

        /// <summary>
        /// Returns the first matching category's ID, or 0 when none matches. As with the file
        /// check, only categories linked to an existing business vertical are considered.
        /// </summary>
        public long CheckAssetCategoryExists(string description)
        {
            using (var db = new pidevEntities())
            {
                var data =
                                   db.PI_AssetCategory.Join(db.BUSINESSVERTICALS, a => a.ID_BusinessVerticals, b => b.ID,
                                       (a, b) => new { a, b })
                                      
                                       .Where(h => h.a.Description.ToLower().Trim() == description.ToLower().Trim())
                                   .Select(h => h.a).FirstOrDefault();
                               
                if (data != null)
                {
                    return data.ID;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// This check has no join and returns the brand entity itself, or null when no description
        /// matches.
        /// </summary>
        public PI_Brand CheckBrandExists(string description)
        {
            using (var db = new pidevEntities())
            {
                var data =
                              db.PI_Brand
                              .Where(a => a.Description.ToLower().Trim() == description.ToLower().Trim())
                              .FirstOrDefault();
                return data;
            }
        }

        /// <summary>
        /// Checks whether an Asset with the given Code exists
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public long CheckAssetDescriptionOrCodeExists(string  code)
        {
            // Returns the ID of the first asset whose Code matches, or 0 when none does.
            using (var db = new pidevEntities())
            {
                var data =
                                   db.PI_AssetMaster.Join(db.BUSINESSVERTICALS, a => a.ID_BusinessVerticals, b => b.ID,
                                       (a, b) => new { a, b })
                                      
                                       .Where(h => h.a.Code.ToLower().Trim() == code.ToLower().Trim())
                                   .Select(h => h.a).FirstOrDefault();
                if (data != null)
                {
                    return data.ID;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Checks whether Asset Description Unique By Seal Date
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="sealId"></param>
        /// <param name="dateToCheck"></param>
        /// <returns></returns>
        public long CheckAssetDescriptionUniqueBySealDate(long assetId, long sealId, DateTime dateToCheck)
        {
            // Matches the exact publish date. The join to PI_Seals ignores links whose seal row is
            // missing, and because only the ID is selected, FirstOrDefault gives 0 when nothing
            // matches.
            using (var db = new pidevEntities())
            {
                var data =
                              db.PI_AssetSeals.Join(db.PI_Seals, a => a.ID_PI_Seals, b => b.ID,
                                  (a, b) => new { a, b })
                                  .Where(a => a.a.ID_PI_AssetMaster == assetId && a.a.ID_PI_Seals == sealId && a.a.Seal_PublishDate == dateToCheck)
                                  .Select(a => a.a.ID)
                              .FirstOrDefault();
                // Returns assetId, not the link ID: asset 5 with matching link 17 returns 5, and
                // no link returns 0.
                if (data > 0)
                {
                    return assetId;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public DLImportAssets()
            : base()
        {
        }
    }
}
