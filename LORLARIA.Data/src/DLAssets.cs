using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository base for asset master rows; each query method opens and disposes its own context,
    /// so returned entities are detached from it.
    /// </summary>
    public class DLAssets : Repository<PI_AssetMaster>,IDLAssets
    {


        /// <summary>
        /// This method is used to insert data into database
        /// </summary>
        /// <param name="objData">AssetMaster Object</param>
        /// <returns>ID of the record</returns>
        public long InsertData(PI_AssetMaster objData)
        {

            // This context is never used; the insert goes through the repository's Add, and the
            // returned ID is only the generated key if Add saves the row.
            using (pidevEntities ctx = new pidevEntities())
            {
                this.Add(objData);

                return objData.ID;

            }


        }

        /// <summary>
        /// This method is used to update data in database
        /// </summary>
        /// <param name="objData">AssetMaster Object</param>
        /// <returns>ID of the record</returns>
        public long UpdateData(PI_AssetMaster objData)
        {
            // As in InsertData, this context is unused and the repository's Update does the write.
            using (pidevEntities ctx = new pidevEntities())
            {
                 this.Update(objData);

                return objData.ID;
               
            }
 
        }


        /// <summary>
        /// This method is used to Get AssetMaster details
        /// </summary>
        /// <param name="pkId">AssetMaster ID</param>
        /// <returns>Object of AssetMaster</returns>
        public PI_AssetMaster GetAssetbyId(Int64 pkId)
        {
            PI_AssetMaster AssetMasterItem = new PI_AssetMaster();
            // The new PI_AssetMaster above is replaced by the query result, so a missing ID
            // returns null rather than an empty object.
            using (pidevEntities ctx = new pidevEntities())
            {
                AssetMasterItem = ctx.PI_AssetMaster.Where(u => u.ID == pkId).FirstOrDefault();


            }

            return AssetMasterItem;
        }


        /// <summary>
        /// Checks the AssetMaster is referenced in contract assets
        /// </summary>
        /// <param name="id">Asset ID</param>
        /// <returns>Count of references</returns>
        public int CheckContractAssetsDependencyRecordCount(long id)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // A nonzero count means contract assets point at this asset, so deleting it would
                // leave those rows dangling.
                return ctx.PI_ContractAssets.Where(a => a.ID_PI_AssetMaster == id).Select(a => a.ID).Count();
            }
        }

        /// <summary>
        /// Counts inspection asset rows that reference the asset; zero means no inspection schedule
        /// uses it.
        /// </summary>
        public int CheckInspectionAssetsDependencyRecordCount(long id)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                return ctx.PI_InspectionAssets.Where(a => a.ID_PI_AssetMaster == id).Select(a => a.ID).Count();
            }
        }

        /// <summary>
        /// Checks the AssetMaster is referenced in Asset Seals
        /// </summary>
        /// <param name="id">Asset ID</param>
        /// <returns>Count of references</returns>
        public int CheckAssetSealsDependencyRecordCount(long id)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                return ctx.PI_AssetSeals.Where(a => a.ID_PI_AssetMaster == id).Select(a => a.ID).Count();
            }
        }

        /// <summary>
        /// Lists the assets scheduled for one Agendamentor; ID is the inspection asset row ID, not
        /// the asset master ID, so callers must not use it to look up the asset.
        /// </summary>
        public List<AssetMaster> GetAllAssetsbyAgendamentor(long AgendamentorId)
        {
            try
            {
                using (pidevEntities ctx = new pidevEntities())
                {
                    // Inner join, so assets with no inspection asset row never appear, and an
                    // asset scheduled twice appears twice.
                    var AssetMasterList = ctx.PI_AssetMaster.Join(ctx.PI_InspectionAssets, AM => AM.ID, IA => IA.ID_PI_AssetMaster,

                        (AM , IA) => new { AM, IA }).Where(h => h.IA.AgendamentorId_CH_tblAgendamentor == AgendamentorId).Select(h => new AssetMaster
                        {
                            ID=h.IA.ID,
                            Description= h.AM.Description
                        
                        }).ToList();

                    return AssetMasterList;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The argument is an asset seal ID, not an asset master ID; it returns an anonymous
        /// object, or null when no seal matches.
        /// </summary>
        public object GetAssetDetailsbyAssetmaster(long AssetSealID)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // A missing publish date is replaced by the current time, so callers always get a
                // date when a row exists.
                var data = ctx.PI_AssetSeals.Join(ctx.PI_Seals, AS => AS.ID_PI_Seals, SS => SS.ID,
                     (AS, SS) => new { AS, SS }).Where(h => h.AS.ID == AssetSealID).Select(h => new 
                     {
                         publishDate = h.AS.Seal_PublishDate == null ? System.DateTime.Now : (DateTime?)h.AS.Seal_PublishDate,
                         Code = h.SS.Code
                        
                     }).FirstOrDefault();
                
                return data;
            }
        }
    }
}
