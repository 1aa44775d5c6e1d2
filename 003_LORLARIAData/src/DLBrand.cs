#region Using Directives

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
            // Each call opens its own short-lived context, so the returned entity is detached once
            // the context is disposed.
            using (pidevEntities objEnt = new pidevEntities())
            {
                // Returns null when no brand has this ID.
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
        /// Counts brands with the same description in any business line of the client, excluding
        /// the record with this id so an edit does not match itself; zero means no duplicate.
        /// </summary>
        public int CheckDuplicateRecords(long id, long? entityId, string description, int clientId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The description comparison here is exact, with no trimming or lower-casing.
                return (from BRAND in objEntity.PI_Brand
                        join BUSINESSVERTICALS in objEntity.BUSINESSVERTICALS
                        on BRAND.ID_BusinessVerticals equals BUSINESSVERTICALS.ID
                        where BUSINESSVERTICALS.ID_CLIENTBASIC == clientId && BRAND.Description == description && BRAND.ID != id
                        select BRAND).Count();
            }
        }
    }
}
