/*
 * Reads, checks and deletes the inspection assets attached to a schedule, and each method opens
 * and disposes its own Entity Framework context. Plain lookups return a PI_InspectionAssets row or
 * its ID. ValidateInspectionAsset checks that a schedule does not already hold the same asset
 * master and contract asset, and DeleteInspectionAssetsbyBrandId removes a schedule's assets of
 * one brand. The three detail readers pass a filtered query to SelectInspectionAssetDetails, which
 * adds the related asset, brand, contract and certification data. They run that deferred query
 * with ToList or FirstOrDefault while their context is still open.
 */
using LORLARIA.Entity;
using System;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLInspectionAssets : Repository<PI_InspectionAssets>, IDLInspectionAssets
    {
        public PI_InspectionAssets GetInspectionAssetbyId(long id)
        {
            // The new instance is replaced by the query result, so the method returns null when no
            // row has this ID.
            var inspectionAsset = new PI_InspectionAssets();
            using (var db = new pidevEntities())
            {
                inspectionAsset = db.PI_InspectionAssets.Where(IA => IA.ID == id).FirstOrDefault();
            }
            return inspectionAsset;
        }

        public long? GetInspectionAssetIdbyAssetMasterId(int scheduleId, long assetMasterId)
        {
            long? inspectionAssetId;
            using (var db = new pidevEntities())
            {
                // Selecting only the ID makes FirstOrDefault return 0 when no row matches; that 0
                // is turned into null below, so callers get null when the asset master is not in
                // this schedule.
                inspectionAssetId = db.PI_InspectionAssets.Where(IA => IA.AgendamentorId_CH_tblAgendamentor == scheduleId && IA.ID_PI_AssetMaster == assetMasterId)
                                    .Select(IA => IA.ID).FirstOrDefault();
                if (inspectionAssetId == 0)
                {
                    inspectionAssetId = null;

                }
            }
            return inspectionAssetId;
        }

        /// <summary>
        /// Returns true when no other inspection asset in the schedule has the same asset master
        /// and contract asset; excluding inspectionAssetsId lets a row being edited pass without
        /// counting against itself.
        /// </summary>
        public bool ValidateInspectionAsset(long inspectionAssetsId, int scheduleId, long assetsMasterId, long? contractAssetsId)
        {
            bool status = false;
            using (var db = new pidevEntities())
            {
                // A contract asset ID of 0 is turned into null, so it is compared against rows
                // that have no contract asset rather than against an ID of 0.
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

        public void DeleteInspectionAssetsbyBrandId(long scheduleId, long brandId)
        {
            using (var db = new pidevEntities())
            {
                // The asset master is joined only to reach its brand; the rows collected are this
                // schedule's inspection assets whose asset master has brandId, and nothing is
                // saved when there are none.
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

        public LORLARIA.Entity.InspectionAssets GetInspectionAssetDetailsbyId(long id)
        {
            // The shared query is ordered by ID, so when IDs repeat, FirstOrDefault takes the
            // lowest-ordered row; it returns null when none matches.
            using (var db = new pidevEntities())
            {
                return SelectInspectionAssetDetails(db, db.PI_InspectionAssets.Where(IA => IA.ID == id)).FirstOrDefault();
            }
        }

        public System.Collections.Generic.List<LORLARIA.Entity.InspectionAssets> GetInspectionAssetsbyScheduleId(int scheduleId)
        {
            using (var db = new pidevEntities())
            {
                // Runs the detail query for every inspection asset of the schedule, in ascending
                // ID order; an unknown schedule gives an empty list.
                return SelectInspectionAssetDetails(db, db.PI_InspectionAssets.Where(IA => IA.AgendamentorId_CH_tblAgendamentor == scheduleId)).ToList();
            }
        }

        /// <summary>
        /// The inspection assets of the execution's schedule.
        /// </summary>
        public System.Collections.Generic.List<LORLARIA.Entity.InspectionAssets> GetInspectionAssetsbyExecutionId(long executionId)
        {
            using (var db = new pidevEntities())
            {
                // The execution's schedule links the two tables; an execution ID that matches no
                // execution, or whose schedule has no inspection assets, yields an empty list.
                var inspectionAssets = from IA in db.PI_InspectionAssets
                                       join CE in db.PI_ChecklistExecution on IA.AgendamentorId_CH_tblAgendamentor equals CE.AgendamentorId_CH_tblAgendamentor
                                       where CE.ID == executionId
                                       select IA;
                return SelectInspectionAssetDetails(db, inspectionAssets).ToList();
            }
        }

        /// <summary>
        /// Adds the asset, category, brand, contract asset, producer, seal and certification
        /// details to each inspection asset; the contract-side fields stay empty when the
        /// inspection asset has no contract asset.
        /// </summary>
        private static IQueryable<LORLARIA.Entity.InspectionAssets> SelectInspectionAssetDetails(pidevEntities db, IQueryable<PI_InspectionAssets> inspectionAssets)
        {
            // Each join into a group followed by DefaultIfEmpty acts as a left join, so every
            // inspection asset in the input appears even when a related row is missing. Producer
            // and certification level are reached through the contract asset, so they are null
            // whenever it is. ValidTo is cast to DateTime? so it can hold that null. Ordering by
            // IA.ID gives callers a stable row order.
            return from IA in inspectionAssets
                   join CA in db.PI_ContractAssets on IA.ID_PI_ContractAssets equals (long?)CA.ID into contractAssets
                   from CA in contractAssets.DefaultIfEmpty()
                   join B in db.PI_Brand on IA.PI_AssetMaster.ID_PI_Brand equals (long?)B.ID into brands
                   from B in brands.DefaultIfEmpty()
                   join P in db.PI_Entity on CA.PI_ContractMaster.ID_PI_Entity_Producer equals (long?)P.ID into producers
                   from P in producers.DefaultIfEmpty()
                   join CL in db.PI_CertificationLevel on CA.ID_PI_CertificationLevel equals (long?)CL.ID into levels
                   from CL in levels.DefaultIfEmpty()
                   orderby IA.ID
                   select new LORLARIA.Entity.InspectionAssets
                   {
                       // Nullable schedule, asset-master, category and brand keys become 0 when
                       // null, while ID_PI_ContractAssets and ProducerID keep their null.
                       ID = IA.ID,
                       AgendamentorId_CH_tblAgendamentor = IA.AgendamentorId_CH_tblAgendamentor ?? 0,
                       ID_PI_AssetMaster = IA.ID_PI_AssetMaster ?? 0,
                       ID_PI_ContractAssets = IA.ID_PI_ContractAssets,
                       StartDate = IA.StartDate,
                       EndDate = IA.EndDate,
                       InspectionDate = IA.InspectionDate,
                       SystemResult = IA.SystemResult,
                       Result = IA.Result,
                       ResultDisplayText = IA.ResultDisplayText,
                       CreatedUserId = IA.CreatedUserId,
                       CreatedDate = IA.CreatedDate,
                       ModifiedUserId = IA.ModifiedUserId,
                       ModifiedDate = IA.ModifiedDate,
                       ID_PI_AssetCategory = IA.PI_AssetMaster.ID_PI_AssetCategory ?? 0,
                       AssetCategoryCode = IA.PI_AssetMaster.PI_AssetCategory.Code,
                       AssetCategoryDescription = IA.PI_AssetMaster.PI_AssetCategory.Description,
                       AssetCode = IA.PI_AssetMaster.Code,
                       AssetDescription = IA.PI_AssetMaster.Description,
                       ValidTo = (DateTime?)CA.ValidTo,
                       BrandID = IA.PI_AssetMaster.ID_PI_Brand ?? 0,
                       BrandDescription = B.Description,
                       ProducerID = CA.PI_ContractMaster.ID_PI_Entity_Producer,
                       ProducerDescription = P.Name,
                       AssetSealType = CA.PI_AssetSeals.PI_Seals.Description,
                       AssetLicenseNumber = CA.AssetLicenceNumber,
                       CertificationLevel = CL.Code
                   };
        }
    }
}
