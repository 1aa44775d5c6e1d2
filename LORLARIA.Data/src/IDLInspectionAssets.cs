/*
 * Declares the repository for PI_InspectionAssets with reads by id, by schedule and by execution.
 * It also has an id lookup from a schedule and asset master, a validation check, and a delete by
 * schedule and brand.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLInspectionAssets : IRepository<PI_InspectionAssets>
    {
        PI_InspectionAssets GetInspectionAssetbyId(long id);
        LORLARIA.Entity.InspectionAssets GetInspectionAssetDetailsbyId(long id);
        List<LORLARIA.Entity.InspectionAssets> GetInspectionAssetsbyScheduleId(int scheduleId);
        /// <summary>
        /// The nullable return lets the implementation report no match as null. scheduleId is an
        /// int here but a long in DeleteInspectionAssetsbyBrandId.
        /// </summary>
        long? GetInspectionAssetIdbyAssetMasterId(int scheduleId, long assetMasterId);

        bool ValidateInspectionAsset(long inspectionAssetsId, int scheduleId, long assetsMasterId, long? contractAssetsId);

        void DeleteInspectionAssetsbyBrandId(long scheduleId, long brandId);
        List<LORLARIA.Entity.InspectionAssets> GetInspectionAssetsbyExecutionId(long executionId);
    }
}
