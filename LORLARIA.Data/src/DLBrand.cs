/*
 * Data access for brand records: lookup by id, insert and update through the inherited repository
 * methods, a duplicate-description count and a paged list scoped to one client, a count of
 * contract assets using a brand, and a lookup of a brand with its producer's name. A brand belongs
 * to a client through its business vertical, so the client-scoped queries join on
 * BUSINESSVERTICALS and match ID_CLIENTBASIC. Each query method opens its own pidevEntities
 * context in a using block and materializes its result before the context is disposed.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

#endregion

namespace LORLARIA.Data
{
    /// <summary>
    /// Brand DL
    /// </summary>
    public class DLBrand : Repository<PI_Brand>, IDLBrand
    {
        /// <summary>
        /// GetBrandByID
        /// </summary>
        /// <param name="ID">Long</param>
        /// <returns>PI_Brand</returns>
        public PI_Brand GetBrandByID(long ID)
        {
            using (pidevEntities objEnt = new pidevEntities())
            {
                // FirstOrDefault yields null when no brand has this ID.
                return objEnt.PI_Brand.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// InsertData
        /// </summary>
        /// <param name="objBrand">PI_Brand</param>
        /// <returns>long ID</returns>
        public long InsertData(PI_Brand objBrand)
        {
            Add(objBrand);
            // Returns whatever ID the object holds once Add has returned.
            return objBrand.ID;
        }

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="objBrand">PI_Brand</param>
        /// <returns>long ID</returns>
        public long UpdateData(PI_Brand objBrand)
        {
            Update(objBrand);
            return objBrand.ID;
        }

        /// <summary>
        /// Counts brands of the same client whose description equals this one exactly, leaving out
        /// the brand with this id. On update, pass the edited brand's id so it does not count
        /// itself; above zero means a duplicate.
        /// </summary>
        public int CheckDuplicateRecords(long id, long? entityId, string description, int clientId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                return (from BRAND in objEntity.PI_Brand
                        join BUSINESSVERTICALS in objEntity.BUSINESSVERTICALS
                        on BRAND.ID_BusinessVerticals equals BUSINESSVERTICALS.ID
                        where BUSINESSVERTICALS.ID_CLIENTBASIC == clientId && BRAND.Description == description && BRAND.ID != id
                        select BRAND).Count();
            }
        }

        /// <summary>
        /// One page of the client's brands, optionally of one producer (entityId above zero), with
        /// the producer's name; Search matches the description or the producer's name.
        /// </summary>
        public List<LORLARIA.Entity.Brand> GetAllBrandPaging(int clientId, string Search, int entityId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // When entityId is 0 or below, the producer filter is off and every brand of the
                // client is listed; when it is 5, only producer 5's brands are listed. The let
                // subquery leaves EntityName null when no producer matches. ToList runs the query
                // here, so search, sorting and paging below all work in memory.
                IEnumerable<LORLARIA.Entity.Brand> lstBrand = (from BRAND in objEntity.PI_Brand
                        join BUSINESSVERTICALS in objEntity.BUSINESSVERTICALS
                        on BRAND.ID_BusinessVerticals equals BUSINESSVERTICALS.ID
                        let PRODUCER = objEntity.PI_Entity.FirstOrDefault(e => e.ID == BRAND.ID_PI_Entity)
                        where BUSINESSVERTICALS.ID_CLIENTBASIC == clientId && (entityId <= 0 || BRAND.ID_PI_Entity == entityId)
                        select new LORLARIA.Entity.Brand
                        {
                            ID = BRAND.ID,
                            Description = BRAND.Description,
                            ID_PI_Entity = BRAND.ID_PI_Entity,
                            ID_BusinessVerticals = BRAND.ID_BusinessVerticals,
                            EntityName = PRODUCER.Name
                        }).ToList();
                if (!string.IsNullOrWhiteSpace(Search))
                {
                    // This is a case-insensitive substring match on either field. A null
                    // description or producer name counts as empty. For example, "ac" matches
                    // "Acme".
                    lstBrand = lstBrand.Where(a => (a.Description ?? "").ToLower().Contains(Search.ToLower()) || (a.EntityName ?? "").ToLower().Contains(Search.ToLower())).ToList();
                }
                // Only the three strings below are recognized. Anything else, including null and
                // "Description ASC", sorts by description ascending.
                switch (jtSorting)
                {
                    case "Description DESC": lstBrand = lstBrand.OrderByDescending(a => a.Description).ToList(); break;
                    case "EntityName ASC": lstBrand = lstBrand.OrderBy(a => a.EntityName).ToList(); break;
                    case "EntityName DESC": lstBrand = lstBrand.OrderByDescending(a => a.EntityName).ToList(); break;
                    default: lstBrand = lstBrand.OrderBy(a => a.Description).ToList(); break;
                }
                // RecordCount is the total after the search and before paging. With 45 matches,
                // start 20 and size 10, rows 21 to 30 are returned and RecordCount is 45.
                RecordCount = lstBrand.Count();
                return lstBrand.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Counts the contract assets whose asset is of this brand; above zero means the brand is
        /// used in a contract.
        /// </summary>
        public int CheckBrandExistsinContract(long brandId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The where clause links each contract asset to its asset and keeps those of this
                // brand. The count is of contract-asset rows, so one asset appearing in two rows
                // counts twice.
                return (from CONTRACTASSET in objEntity.PI_ContractAssets
                        from ASSET in objEntity.PI_AssetMaster
                        where CONTRACTASSET.ID_PI_AssetMaster == ASSET.ID && ASSET.ID_PI_Brand == brandId
                        select CONTRACTASSET).Count();
            }
        }

        /// <summary>
        /// The brand with its producer (ID_PI_Entity and name); null when no brand has this id.
        /// </summary>
        public LORLARIA.Entity.Brand GetProducerByBrandId(long brandId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // ID_BusinessVerticals is not filled in here, and EntityName is null when no
                // producer matches the brand.
                return (from BRAND in objEntity.PI_Brand
                        let PRODUCER = objEntity.PI_Entity.FirstOrDefault(e => e.ID == BRAND.ID_PI_Entity)
                        where BRAND.ID == brandId
                        select new LORLARIA.Entity.Brand
                        {
                            ID = BRAND.ID,
                            Description = BRAND.Description,
                            ID_PI_Entity = BRAND.ID_PI_Entity,
                            EntityName = PRODUCER.Name
                        }).FirstOrDefault();
            }
        }
    }
}
