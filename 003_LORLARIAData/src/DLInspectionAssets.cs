using LORLARIA.Entity;
using System;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLInspectionAssets : Repository<PI_InspectionAssets>, IDLInspectionAssets
    {
        /// <summary>
        /// Returns null when no asset has this id.
        /// </summary>
        public PI_InspectionAssets GetInspectionAssetbyId(long id)
        {
            var inspectionAsset = new PI_InspectionAssets();
            using (var db = new pidevEntities())
            {
                inspectionAsset = db.PI_InspectionAssets.Where(IA => IA.ID == id).FirstOrDefault();
            }
            return inspectionAsset;
        }

        /// <summary>
        /// Returns the inspection asset id for the asset master in the schedule, or null when there
        /// is none.
        /// </summary>
        public long? GetInspectionAssetIdbyAssetMasterId(int scheduleId, long assetMasterId)
        {
            long? inspectionAssetId;
            using (var db = new pidevEntities())
            {
                inspectionAssetId = db.PI_InspectionAssets.Where(IA => IA.AgendamentorId_CH_tblAgendamentor == scheduleId && IA.ID_PI_AssetMaster == assetMasterId)
                                    .Select(IA => IA.ID).FirstOrDefault();
                // FirstOrDefault returns 0 when nothing matches, and that 0 is turned into null.
                if (inspectionAssetId == 0)
                {
                    inspectionAssetId = null;

                }
            }
            return inspectionAssetId;
        }

        /// <summary>
        /// True when no other inspection asset in the schedule has the same asset master and
        /// contract asset. The record's own id is excluded so it can be saved again.
        /// </summary>
        public bool ValidateInspectionAsset(long inspectionAssetsId, int scheduleId, long assetsMasterId, long? contractAssetsId)
        {
            bool status = false;
            using (var db = new pidevEntities())
            {
                // A contractAssetsId of 0 is treated as no contract, so it matches rows whose
                // contract asset is null.
                if (contractAssetsId == 0)
                {
                    contractAssetsId = null;
                }
                var AssetCount = db.PI_InspectionAssets.Where(IA => IA.ID != inspectionAssetsId && IA.AgendamentorId_CH_tblAgendamentor == scheduleId && IA.ID_PI_AssetMaster == assetsMasterId && IA.ID_PI_ContractAssets == contractAssetsId)
                                .Select(IA => IA.ID).Count();
                if (AssetCount == 0)
                {
                    status = true;

                }
            }
            return status;
        }

        /// <summary>
        /// Deletes every inspection asset in the schedule whose asset master belongs to the brand;
        /// nothing is saved when none match.
        /// </summary>
        public void DeleteInspectionAssetsbyBrandId(long scheduleId, long brandId)
        {
            using (var db = new pidevEntities())
            {
                var inspectionAssets = (from a in db.PI_AssetMaster
                                        join b in db.PI_InspectionAssets
                                        on a.ID equals b.ID_PI_AssetMaster
                                        where b.AgendamentorId_CH_tblAgendamentor == scheduleId
                                        && a.ID_PI_Brand == brandId
                                        select b).ToList();

                if (inspectionAssets.Count > 0)
                {
                    db.PI_InspectionAssets.RemoveRange(inspectionAssets);
                    db.SaveChanges();
                }
            }

        }

    }
}
