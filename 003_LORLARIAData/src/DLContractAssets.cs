using LORLARIA.Entity;
using LORLARIA.Entity.Model;
using PI.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for contract assets. Each read opens its own context and disposes it before
    /// returning.
    /// </summary>
    public class DLContractAssets : Repository<PI_ContractAssets>, IDLContractAssets
    {
        /// <summary>
        /// Returns null when no contract asset has this ID.
        /// </summary>
        public PI_ContractAssets GetContractAssetbyId(long pkId)
        {
            PI_ContractAssets objContractAssets = new PI_ContractAssets();
            using (pidevEntities db = new pidevEntities())
            {
                objContractAssets = db.PI_ContractAssets.Where(a => a.ID == pkId).FirstOrDefault();
                return objContractAssets;
            }
        }
        /// <summary>
        /// Counts inspection assets that point at this contract asset. A non-zero result means
        /// other rows depend on it.
        /// </summary>
        public int CheckInspectionAssetsDependencyRecordCount(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_InspectionAssets.Where(a => a.ID_PI_ContractAssets == id).Select(a => a.ID).Count();
            }
        }
        /// <summary>
        /// To check duplicate contract
        /// </summary>
        public int CheckDuplicateRecord(long id, long contractId, long assetId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_ContractAssets.Where(a => a.ID_PI_ContractMaster == contractId && a.ID_PI_AssetMaster == assetId && a.ID != id).Select(a => a.ID).Count();
            }
        }
        /// <summary>
        /// Get Contract Assets count by Contract ID
        /// </summary>
        public int GetContractAssetsbyContractID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                int Result = db.PI_ContractAssets.Where(CS => CS.ID_PI_ContractMaster == ID).Count();
                return Result;
            }
        }
        /// <summary>
        /// Loads every contract asset into memory, then filters, sorts and pages the list.
        /// RecordCount is the total after filtering and before paging.
        /// </summary>
        public List<ContractAssets> GetAllContractAssetsbyContractIdPaging(long producerId, long contractId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = new BM_Configuration();
                // Only the first configuration row is read, and its Currency is shown on every
                // row.
                objData = db.BM_Configuration.FirstOrDefault();
                List<ContractAssets> lstResult = new List<ContractAssets>();
                lstResult = (from a in db.PI_ContractAssets
                             orderby a.ContractToDate descending
                             select new ContractAssets()
                             {
                                 ID = a.ID,
                                 Brand = a.PI_AssetMaster.Brand,
                                 AssetCategory = a.PI_AssetMaster.PI_AssetCategoryMasters.CategoryName,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 AssetSeals = a.PI_AssetSeals.SealsCode,
                                 CurrenyDisplay = objData.Currency,
                                 ContractToDate = a.ContractToDate,
                                 SealPublishDate = a.PI_AssetSeals.SealDate
                             }).ToList();

                // A contractId of 0 means no contract filter.
                if (contractId != 0)
                {
                    lstResult = lstResult.Where(a => a.ID_PI_ContractMaster == contractId).ToList();
                }
                // The match ignores case because both sides are lowered. A null or empty search
                // skips the filter.
                if (!String.IsNullOrEmpty(search))
                {

                    // The new items copy only the fields listed here; CurrenyDisplay and
                    // ContractToDate are not carried over.
                    lstResult = lstResult.Where(a => a.Brand.ToLower().Contains(search.ToLower()) || a.AssetCategory.ToLower().Contains(search.ToLower()) || a.AssetName.ToLower().Contains(search.ToLower()) || a.AssetSeals.ToLower().Contains(search.ToLower()) || a.SealPublishDate.ToString().ToLower().Contains(search.ToLower())).Select(a => new ContractAssets()
                    {
                        ID = a.ID,
                        Brand = a.Brand,
                        AssetCategory = a.AssetCategory,
                        AssetName = a.AssetName,
                        AssetSeals = a.AssetSeals,
                        SealPublishDate = a.SealPublishDate
                    }).ToList();
                }
                // jtSorting is applied only when both jtStartIndex and jtPageSize are -1.
                // Otherwise the list keeps its ContractToDate descending order.
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    if (jtSorting != null)
                    {
                        // jtSorting has the form "Field ASC" or "Field DESC". An unknown field
                        // name leaves the order unchanged.
                        string[] strTemp = jtSorting.Split(' ');
                        if (strTemp[0] == "Brand" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.Brand).ToList();
                        }
                        if (strTemp[0] == "Brand" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.Brand).ToList();
                        }
                        if (strTemp[0] == "AssetCategory" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.AssetCategory).ToList();
                        }
                        if (strTemp[0] == "AssetCategory" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.AssetCategory).ToList();
                        }
                        if (strTemp[0] == "AssetName" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.AssetName).ToList();
                        }
                        if (strTemp[0] == "AssetName" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.AssetName).ToList();
                        }
                        if (strTemp[0] == "AssetSeals" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.AssetSeals).ToList();
                        }
                        if (strTemp[0] == "AssetSeals" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.AssetSeals).ToList();
                        }
                        if (strTemp[0] == "SealPublishDate" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.SealPublishDate).ToList();
                        }
                        if (strTemp[0] == "SealPublishDate" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.SealPublishDate).ToList();
                        }
                    }
                }

                // RecordCount is set before Skip and Take, so it counts every matching row, not
                // just the page.
                RecordCount = lstResult.Count();
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Get Asset Master Id
        /// </summary>
        public long? GetAssetMasterId(long? AssetSealId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                long? Id = (from a in db.PI_AssetSeals
                            where a.ID == AssetSealId
                            select a.ID_PI_AssetMaster).FirstOrDefault();
                return Id;
            }
        }
        /// <summary>
        /// The row is read in a short-lived context and then handed to the base Remove. If no row
        /// matches, null is passed.
        /// </summary>
        public void DeleteContractAssets(long ID)
        {
            PI_ContractAssets ObjContractAsset = new PI_ContractAssets();
            using (pidevEntities db = new pidevEntities())
            {
                ObjContractAsset = db.PI_ContractAssets.Where(l => l.ID == ID).FirstOrDefault();

            }
            Remove(ObjContractAsset);
        }
        /// <summary>
        /// Counts rows with this contract and seal. Null arguments compare against null columns.
        /// </summary>
        public int CheckDuplicateRecords(long? ContractId, long? AssetSealId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_ContractAssets.Where(a => a.ID_PI_ContractMaster == ContractId && a.ID_PI_AssetSeals == AssetSealId).Count();
            }

        }
        /// <summary>
        /// Unpaged overload: filters the same way as the paged one but does not sort or page.
        /// </summary>
        public List<ContractAssets> GetAllContractAssetsbyContractIdPaging(long producerId, long contractId, string search, out long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = new BM_Configuration();
                objData = db.BM_Configuration.FirstOrDefault();
                List<ContractAssets> lstResult = new List<ContractAssets>();
                lstResult = (from a in db.PI_ContractAssets
                             orderby a.ContractToDate descending
                             select new ContractAssets()
                             {
                                 ID = a.ID,
                                 Brand = a.PI_AssetMaster.Brand,
                                 AssetCategory = a.PI_AssetMaster.PI_AssetCategoryMasters.CategoryName,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 AssetSeals = a.PI_AssetSeals.SealsCode,
                                 CurrenyDisplay = objData.Currency,
                                 ContractToDate = a.ContractToDate,
                                 SealPublishDate = a.PI_AssetSeals.SealDate
                             }).ToList();

                if (contractId != 0)
                {
                    lstResult = lstResult.Where(a => a.ID_PI_ContractMaster == contractId).ToList();
                }
                if (!String.IsNullOrEmpty(search))
                {

                    lstResult = lstResult.Where(a => a.Brand.ToLower().Contains(search.ToLower()) || a.AssetCategory.ToLower().Contains(search.ToLower()) || a.AssetName.ToLower().Contains(search.ToLower()) || a.AssetSeals.ToLower().Contains(search.ToLower()) || a.SealPublishDate.ToString().ToLower().Contains(search.ToLower())).Select(a => new ContractAssets()
                    {
                        ID = a.ID,
                        Brand = a.Brand,
                        AssetCategory = a.AssetCategory,
                        AssetName = a.AssetName,
                        AssetSeals = a.AssetSeals,
                        SealPublishDate = a.SealPublishDate
                    }).ToList();
                }


                RecordCount = lstResult.Count();
                return lstResult;
            }
        }
        /// <summary>
        /// Counts inspection assets that reference this contract asset.
        /// </summary>
        public int CheckInspectionAssetDependencyCount(long contractAssetId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                int result = db.PI_InspectionAssets.Where(a => a.ID_PI_ContractAssets == contractAssetId).Count();

                return result;
            }
        }
        /// <summary>
        /// Counts service communications that reference this contract asset. Only this count is
        /// returned.
        /// </summary>
        public int CheckServiceCommunicationDependencyCount(long contractAssetId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                int result = db.PI_ServiceCommunication.Where(a => a.ID_PI_ContractAssets == contractAssetId).Count();
                if (result == 0)
                {
                    var clientId = db.PI_ContractAssets.Where(a => a.ID == contractAssetId).Select(a => a.ID_PI_ContractMaster).FirstOrDefault();
                }
                return result;
            }
        }

        /// <summary>
        /// The left join gives one row per service communication, or a single row when the asset
        /// has none.
        /// </summary>
        public List<ContractAssetsCustomer> GetAllContractAssetsbyCustomerIdPaging(long CustomerId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = new BM_Configuration();
                objData = db.BM_Configuration.FirstOrDefault();
                List<ContractAssetsCustomer> lstResult = new List<ContractAssetsCustomer>();
                lstResult = (from a in db.PI_ContractAssets
                             join b in db.PI_ServiceCommunication on a.ID equals b.ID_PI_ContractAssets into table1
                             from b in table1.DefaultIfEmpty()
                             orderby a.ContractToDate descending
                             select new ContractAssetsCustomer()
                             {
                                 ID = a.ID,
                                 ContractName = a.PI_ContractMaster.ContractName,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 ServiceType = a.PI_AssetMaster.PI_ServiceTypes.ServiceName,
                                 CurrenyDisplay = objData.Currency,
                                 SignatureDate = a.PI_ContractMaster.SignatureDate,
                                 ContractToDate = a.PI_ContractMaster.DateTo,
                                 CustomerId = a.PI_ContractMaster.ClientID_CH_tblClientBasic,
                                 ServiceStatus = (from p in db.PI_ServiceCommunication where p.ID_PI_ContractAssets == a.ID select p.PI_ServiceType.Name).FirstOrDefault() ?? "Sem contato",
                             }).ToList();

                // The customer filter runs after every contract asset has been loaded into memory.
                lstResult = lstResult.Where(a => a.CustomerId == CustomerId).ToList();

                if (!String.IsNullOrEmpty(search))
                {
                    lstResult = lstResult.Where(a => a.ContractName.ToLower().Contains(search.ToLower()) || a.AssetName.ToLower().Contains(search.ToLower()) || a.ServiceType.ToLower().Contains(search.ToLower())).Select(a => new ContractAssetsCustomer()
                    {
                        ID = a.ID,
                        ContractName = a.ContractName,
                        AssetName = a.AssetName,
                        ServiceType = a.ServiceType,
                        SignatureDate = a.SignatureDate,
                        ContractToDate = a.ContractToDate,
                        ServiceStatus = a.ServiceStatus,
                        CurrenyDisplay = a.CurrenyDisplay,
                    }).ToList();
                }
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    if (jtSorting != null)
                    {
                        string[] strTemp = jtSorting.Split(' ');
                        if (strTemp[0] == "ContractName" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.ContractName).ToList();
                        }
                        if (strTemp[0] == "ContractName" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.ContractName).ToList();
                        }
                        if (strTemp[0] == "AssetName" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.AssetName).ToList();
                        }
                        if (strTemp[0] == "AssetName" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.AssetName).ToList();
                        }
                        if (strTemp[0] == "AssetStatus" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.AssetStatus).ToList();
                        }
                        if (strTemp[0] == "AssetStatus" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.AssetStatus).ToList();
                        }
                        if (strTemp[0] == "SignatureDate" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.SignatureDate).ToList();
                        }
                        if (strTemp[0] == "SignatureDate" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.SignatureDate).ToList();
                        }
                        if (strTemp[0] == "ContractToDate" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.ContractToDate).ToList();
                        }
                        if (strTemp[0] == "ContractToDate" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.ContractToDate).ToList();
                        }
                        if (strTemp[0] == "SignaturePossibleDate" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.SignaturePossibleDate).ToList();
                        }
                        if (strTemp[0] == "SignaturePossibleDate" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.SignaturePossibleDate).ToList();
                        }
                    }
                }

                RecordCount = lstResult.Count();
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
    }
}
