/*
 * Reads contract asset rows and related data through Entity Framework; every method here that
 * opens a pidevEntities context disposes it before returning, so results leave detached. Count
 * methods back dependency and duplicate checks, and single-row lookups return null when nothing
 * matches. The listing methods project rows into ContractAssets or ContractAssetsCustomer view
 * models, filter and sort them, set RecordCount to the filtered total and then page.
 * SelectContractAssets builds the wide projection shared by the single lookup, the producer
 * listing and the notification query, and SortContractAssets orders by whichever property
 * jtSorting names. The one delete reads the row and hands it to the base Repository's Remove.
 */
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
            // The empty object made here is overwritten by the query result before any use, so
            // callers get either the loaded row or null, never this blank instance.
            PI_ContractAssets objContractAssets = new PI_ContractAssets();
            using (pidevEntities db = new pidevEntities())
            {
                // The entity leaves with its context disposed, so navigation properties that were
                // not loaded here cannot be fetched from it later.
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
                // Selecting only the ID keeps the database work to a count; for example, three
                // inspection assets pointing at contract asset 12 give 3.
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
                // The ID inequality skips the row being edited. With a row 5 holding contract 2
                // and asset 9, the arguments (5, 2, 9) give 0, while an id matching no row, as for
                // a new record, gives 1.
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
                // Returns 0 when the contract master has no contract assets.
                int Result = db.PI_ContractAssets.Where(CS => CS.ID_PI_ContractMaster == ID).Count();
                return Result;
            }
        }
        /// <summary>
        /// Loads every contract asset into memory, then filters, sorts and pages the list.
        /// RecordCount is the total after filtering and before paging.
        /// </summary>
        public List<ContractAssets> GetAllContractAssetsPaging(long contractId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = new BM_Configuration();
                // Only the first configuration row is read, and its Currency is shown on every
                // row.
                objData = db.BM_Configuration.FirstOrDefault();
                List<ContractAssets> lstResult = new List<ContractAssets>();
                // The projection and the ContractToDate ordering run in the database, where
                // navigation paths such as a.PI_AssetMaster.PI_AssetCategory.Description become
                // joins; the contract and search filters below then work on this full in-memory
                // list.
                lstResult = (from a in db.PI_ContractAssets
                             orderby a.ContractToDate descending
                             select new ContractAssets()
                             {
                                 ID = a.ID,
                                 ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                                 Brand = a.PI_AssetMaster.Brand,
                                 AssetCategory = a.PI_AssetMaster.PI_AssetCategory.Description,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 AssetSeals = a.PI_AssetSeals.SealsCode,
                                 CurrenyDisplay = objData.Currency,
                                 ContractToDate = a.ContractToDate,
                                 SealPublishDate = a.PI_AssetSeals.SealDate
                             }).ToList();

                // A contractId of 0 means no contract filter.
                if (contractId != 0)
                {
                    // For example, contractId 7 keeps only rows whose ID_PI_ContractMaster is 7.
                    lstResult = lstResult.Where(a => a.ID_PI_ContractMaster == contractId).ToList();
                }
                // The match ignores case because both sides are lowered. A null or empty search
                // skips the filter.
                if (!String.IsNullOrEmpty(search))
                {

                    // The new items copy every field that the select above fills.
                    lstResult = lstResult.Where(a => (a.Brand ?? "").ToLower().Contains(search.ToLower()) || a.AssetCategory.ToLower().Contains(search.ToLower()) || (a.AssetName ?? "").ToLower().Contains(search.ToLower()) || (a.AssetSeals != null && a.AssetSeals.ToLower().Contains(search.ToLower())) || a.SealPublishDate.ToString().ToLower().Contains(search.ToLower())).Select(a => new ContractAssets()
                    {
                        ID = a.ID,
                        ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                        Brand = a.Brand,
                        AssetCategory = a.AssetCategory,
                        AssetName = a.AssetName,
                        AssetSeals = a.AssetSeals,
                        CurrenyDisplay = a.CurrenyDisplay,
                        ContractToDate = a.ContractToDate,
                        SealPublishDate = a.SealPublishDate
                    }).ToList();
                }
                // jtSorting is applied whenever it is given; without it the list keeps its
                // ContractToDate descending order. With both jtStartIndex and jtPageSize at -1 the
                // whole list is returned.
                if (jtSorting != null)
                {
                    // A value like "AssetName DESC" splits into "AssetName" and "DESC" and matches
                    // exactly one branch below. The checks are case-sensitive, so "assetname desc"
                    // matches none. A lone known field such as "Brand" has no second element and
                    // throws when strTemp[1] is read; any other lone word fails the first test and
                    // never reaches strTemp[1].
                    if (jtSorting != null)
                    {
                        // jtSorting has the form "Field ASC" or "Field DESC". An unknown field
                        // name leaves the order unchanged.
                        string[] strTemp = jtSorting.Split(' ');
                        // LINQ OrderBy is stable, so rows with equal values keep the
                        // ContractToDate descending order they had before.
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
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    return lstResult;
                }
                // For example, with 45 matching rows, jtStartIndex 20 and jtPageSize 10 return
                // rows 21 to 30 while RecordCount stays 45. If only the start is -1, Skip treats
                // it as 0; a negative page size makes Take return an empty list.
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
                // Reads only the asset master column of the seal row rather than the whole seal
                // entity.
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
            // Remove is called after the using block ends, so the object passed comes from a
            // context that is already disposed.
            Remove(ObjContractAsset);
        }
        /// <summary>
        /// Counts rows with this contract and seal. Null arguments compare against null columns.
        /// </summary>
        public int CheckDuplicateRecords(long? ContractId, long? AssetSealId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Unlike CheckDuplicateRecord, no row is excluded by ID, so when an existing row
                // is edited it counts itself.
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
                // Same in-memory approach as the paged listing: every contract asset is loaded
                // first, and the filters below work on the list.
                lstResult = (from a in db.PI_ContractAssets
                             orderby a.ContractToDate descending
                             select new ContractAssets()
                             {
                                 ID = a.ID,
                                 ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                                 Brand = a.PI_AssetMaster.Brand,
                                 AssetCategory = a.PI_AssetMaster.PI_AssetCategory.Description,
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

                    // Each field and the search are lowered before Contains. SealPublishDate is
                    // turned into text with ToString, so a search can match part of the date as
                    // formatted for the current culture.
                    lstResult = lstResult.Where(a => (a.Brand ?? "").ToLower().Contains(search.ToLower()) || a.AssetCategory.ToLower().Contains(search.ToLower()) || (a.AssetName ?? "").ToLower().Contains(search.ToLower()) || (a.AssetSeals != null && a.AssetSeals.ToLower().Contains(search.ToLower())) || a.SealPublishDate.ToString().ToLower().Contains(search.ToLower())).Select(a => new ContractAssets()
                    {
                        ID = a.ID,
                        ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                        Brand = a.Brand,
                        AssetCategory = a.AssetCategory,
                        AssetName = a.AssetName,
                        AssetSeals = a.AssetSeals,
                        CurrenyDisplay = a.CurrenyDisplay,
                        ContractToDate = a.ContractToDate,
                        SealPublishDate = a.SealPublishDate
                    }).ToList();
                }


                // Nothing is paged here, so RecordCount always equals the length of the returned
                // list.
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
                // Gives the same number as CheckInspectionAssetsDependencyRecordCount for the same
                // ID.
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
                // Any service communication pointing at the contract asset counts, whatever its
                // status.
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
                // ServiceStatus comes from a correlated subquery on the contract asset, not from
                // the joined b, and falls back to "Sem contato" when the asset has no
                // communication or the status read is null. ContractToDate is taken from the
                // contract master's DateTo, while the ordering uses the asset's own
                // ContractToDate.
                lstResult = (from a in db.PI_ContractAssets
                             join b in db.PI_ServiceCommunication on a.ID equals b.ID_PI_ContractAssets into table1
                             from b in table1.DefaultIfEmpty()
                             orderby a.ContractToDate descending
                             select new ContractAssetsCustomer()
                             {
                                 ID = a.ID,
                                 ContractName = a.PI_ContractMaster.ContractName,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 ServiceType = a.PI_AssetMaster.PI_AssetCategory.Description,
                                 CurrenyDisplay = objData.Currency,
                                 SignatureDate = a.PI_ContractMaster.SignatureDate,
                                 ContractToDate = a.PI_ContractMaster.DateTo,
                                 CustomerId = a.PI_ContractMaster.ClientID_CH_tblClientBasic,
                                 ServiceStatus = (from p in db.PI_ServiceCommunication where p.ID_PI_ContractAssets == a.ID select p.Status).FirstOrDefault() ?? "Sem contato",
                             }).ToList();

                // The customer filter runs after every contract asset has been loaded into memory.
                lstResult = lstResult.Where(a => a.CustomerId == CustomerId).ToList();

                if (!String.IsNullOrEmpty(search))
                {
                    // The search matches ContractName, AssetName or ServiceType; only AssetName is
                    // guarded with ?? before ToLower.
                    lstResult = lstResult.Where(a => a.ContractName.ToLower().Contains(search.ToLower()) || (a.AssetName ?? "").ToLower().Contains(search.ToLower()) || a.ServiceType.ToLower().Contains(search.ToLower())).Select(a => new ContractAssetsCustomer()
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
                // Parsed the same exact-match way as the other listing. The six fields recognised
                // here are ContractName, AssetName, AssetStatus, SignatureDate, ContractToDate and
                // SignaturePossibleDate; any other name, such as ServiceType, leaves the order
                // unchanged.
                if (jtSorting != null)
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
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    return lstResult;
                }
                // Paging follows the same rules as the other listings: -1 for both returns
                // everything, and RecordCount is the count before Skip and Take.
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Get Contract Assets by ID; null when no contract asset has this ID.
        /// </summary>
        public ContractAssets GetContractAssetsbyID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // FirstOrDefault is applied to the composed IQueryable, so the shared projection
                // and the ID filter run as a single query.
                return SelectContractAssets(db, db.PI_ContractAssets.Where(a => a.ID == ID)).FirstOrDefault();
            }
        }
        /// <summary>
        /// Asset details by asset master ID, with no contract; the producer is the asset's entity.
        /// </summary>
        public ContractAssets GetAssetDetailsbyID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = db.BM_Configuration.FirstOrDefault();
                // When no configuration row exists, currency stays null, so Currency is never read
                // from a null object.
                string currency = objData != null ? objData.Currency : null;
                // This reads the asset master, not a contract asset, so contract and seal fields
                // of the result keep their defaults. ProducerID becomes 0 when the asset has no
                // entity.
                return (from a in db.PI_AssetMaster
                        where a.ID == ID
                        select new ContractAssets()
                        {
                            ID_PI_AssetMaster = a.ID,
                            ID_PI_AssetCategory = a.ID_PI_AssetCategory,
                            ID_PI_Entity = a.ID_PI_Entity,
                            ID_PI_Brand = a.ID_PI_Brand,
                            ID_PI_Establishment = a.ID_PI_Establishment,
                            Active = a.Active,
                            AssetDescription = a.Description,
                            AssetCode = a.Code,
                            AssetName = a.AssetName,
                            AssetStatus = a.AssetStatus,
                            Brand = a.Brand,
                            AssetCategory = a.PI_AssetCategory.Description,
                            BusinessVerticalID = a.ID_BusinessVerticals,
                            ProducerID = a.ID_PI_Entity ?? 0,
                            ProducerName = a.PI_Entity.Name,
                            ProducerEmail = a.PI_Entity.Email,
                            ProducerAddress = a.PI_Entity.Address,
                            ProducerDoorNo = a.PI_Entity.DoorNo,
                            ProducerFloor = a.PI_Entity.Floor,
                            ProducerBlock = a.PI_Entity.Block,
                            ProducerContactName = a.PI_Entity.Contact,
                            CurrenyDisplay = currency,
                            CreatorUserId = a.CreatedUserId,
                            CreationDate = a.CreatedDate,
                            ModifierUserId = a.ModifiedUserId,
                            ModifiedDate = a.ModifiedDate
                        }).FirstOrDefault();
            }
        }
        /// <summary>
        /// Lists the contract assets of the producer's contracts. All rows are loaded first, then
        /// filtered, sorted and paged in memory; RecordCount counts every matching row.
        /// </summary>
        public List<ContractAssets> GetAllContractAssetsForProducerPaging(long ProducerId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The producer filter runs in the database before the projection, and the
                // ContractToDate ordering is also applied there because it sits on the IQueryable
                // before ToList.
                List<ContractAssets> lstResult = SelectContractAssets(db, db.PI_ContractAssets.Where(a => a.PI_ContractMaster.ID_PI_Entity_Producer == ProducerId))
                                                 .OrderByDescending(a => a.ContractToDate).ToList();
                if (!String.IsNullOrEmpty(Search))
                {
                    // Every searched field is null-coalesced, so a null contract number, name,
                    // seal or status simply fails to match instead of throwing.
                    lstResult = lstResult.Where(a => (a.ContractNumber ?? "").ToLower().Contains(Search.ToLower()) || (a.ContractName ?? "").ToLower().Contains(Search.ToLower()) || (a.AssetName ?? "").ToLower().Contains(Search.ToLower()) || (a.AssetSeals ?? "").ToLower().Contains(Search.ToLower()) || (a.AssetStatus ?? "").ToLower().Contains(Search.ToLower())).ToList();
                }
                if (jtSorting != null)
                {
                    // SortContractAssets accepts any public ContractAssets property name, not a
                    // fixed list of fields.
                    lstResult = SortContractAssets(lstResult, jtSorting);
                }
                RecordCount = lstResult.Count();
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    return lstResult;
                }
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Lists the seals of the brand's assets that the contract does not hold yet, newest
        /// publication first; RecordCount counts every matching row before paging.
        /// </summary>
        public List<ContractAssets> GetAllAssetSealForContractPaging(long BrandId, long ContractId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns seals of assets whose brand is BrandId, leaving out any seal already
                // linked to ContractId by a contract asset row. For example, if brand 4 has seals
                // 10, 11 and 12 and contract 2 holds seal 11, seals 10 and 12 come back.
                List<ContractAssets> lstResult = (from s in db.PI_AssetSeals
                                                  where s.PI_AssetMaster.ID_PI_Brand == BrandId
                                                  && !db.PI_ContractAssets.Any(c => c.ID_PI_ContractMaster == ContractId && c.ID_PI_AssetSeals == s.ID)
                                                  orderby s.Seal_PublishDate descending
                                                  select new ContractAssets()
                                                  {
                                                      // Here ID carries the seal's ID, not a contract
                                                      // asset ID as in the other listings.
                                                      ID = s.ID,
                                                      ID_PI_ContractMaster = ContractId,
                                                      ID_PI_AssetMaster = s.ID_PI_AssetMaster,
                                                      ID_PI_AssetSeals = s.ID,
                                                      ID_PI_Brand = s.PI_AssetMaster.ID_PI_Brand,
                                                      ID_PI_AssetCategory = s.PI_AssetMaster.ID_PI_AssetCategory,
                                                      Brand = s.PI_AssetMaster.Brand,
                                                      AssetCategory = s.PI_AssetMaster.PI_AssetCategory.Description,
                                                      AssetName = s.PI_AssetMaster.AssetName,
                                                      AssetCode = s.PI_AssetMaster.Code,
                                                      AssetDescription = s.PI_AssetMaster.Description,
                                                      AssetSeals = s.SealsCode,
                                                      SealType = s.PI_Seals.Description,
                                                      SealPublishDate = s.Seal_PublishDate,
                                                      CandidaturePossibleDate = s.Candidature_Possible_Date,
                                                      SignaturePossibleDate = s.Signature_Possible_Date
                                                  }).ToList();
                // SealPublishDate here comes from Seal_PublishDate, the column used for the
                // default order, whereas SelectContractAssets fills SealPublishDate from SealDate.
                if (jtSorting != null)
                {
                    lstResult = SortContractAssets(lstResult, jtSorting);
                }
                RecordCount = lstResult.Count();
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    return lstResult;
                }
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Contract assets of the business vertical that are due for the template's notification:
        /// the date chosen by conditionField (1 contract end, 2 seal removal, 3 signature possible,
        /// 4 candidature possible, any other value the contract asset's valid-to date) falls on or
        /// before filterDateTime. Unless isReSend is set, assets already sent a mail by a job of
        /// this template are left out.
        /// </summary>
        public List<ContractAssets> GetEmailNotificationsList(long businessVerticalId, long serviceTemplateId, int conditionField, DateTime filterDateTime, bool isReSend)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The business vertical filter goes through the contract master, so it uses the
                // contract's vertical, not the asset's.
                var query = db.PI_ContractAssets.Where(a => a.PI_ContractMaster.ID_BusinessVerticals == businessVerticalId);
                // Each case adds a single Where to the same query. A row whose chosen date is null
                // never satisfies the <= comparison in SQL, so it is left out.
                switch (conditionField)
                {
                    case 1:
                        query = query.Where(a => a.ContractToDate <= filterDateTime);
                        break;
                    case 2:
                        query = query.Where(a => a.Seal_Removal_Date <= filterDateTime);
                        break;
                    case 3:
                        query = query.Where(a => a.PI_AssetSeals.Signature_Possible_Date <= filterDateTime);
                        break;
                    case 4:
                        query = query.Where(a => a.PI_AssetSeals.Candidature_Possible_Date <= filterDateTime);
                        break;
                    default:
                        query = query.Where(a => a.ValidTo <= filterDateTime);
                        break;
                }
                if (!isReSend)
                {
                    // Only communications with status "C" whose completed job belongs to this
                    // template block an asset. An asset with such a communication from template 5
                    // is excluded for serviceTemplateId 5 but still returned for 6.
                    query = query.Where(a => !a.PI_ServiceCommunication.Any(s => s.Status == "C" && s.PI_Jobs_Completed.ID_PI_ServiceCommunicationTemplate == serviceTemplateId));
                }
                // The projection is composed onto the filtered query, so the filters, joins and
                // selection run in one database round trip.
                return SelectContractAssets(db, query).ToList();
            }
        }

        /// <summary>
        /// Orders by a jtSorting of the form "Field ASC" or "Field DESC"; an unknown field leaves
        /// the order unchanged.
        /// </summary>
        private static List<ContractAssets> SortContractAssets(List<ContractAssets> lstResult, string jtSorting)
        {
            // Splits on a single space. For example, "ContractName DESC" gives the property name
            // and the direction.
            string[] strTemp = jtSorting.Split(' ');
            // A value without a direction, such as "ContractName", returns the list in its current
            // order.
            if (strTemp.Length < 2)
                return lstResult;
            // GetProperty finds public properties by exact, case-sensitive name, so "contractname"
            // yields null.
            System.Reflection.PropertyInfo property = typeof(ContractAssets).GetProperty(strTemp[0]);
            if (property == null)
                return lstResult;
            // Only the exact word "DESC" sorts descending; any other second word, such as "asc" or
            // "Desc", falls through to ascending.
            if (strTemp[1] == "DESC")
                return lstResult.OrderByDescending(a => property.GetValue(a, null)).ToList();
            // Values are compared as objects through the default comparer, so each property type
            // must implement IComparable; null values sort before non-null ones when ascending.
            return lstResult.OrderBy(a => property.GetValue(a, null)).ToList();
        }

        /// <summary>
        /// The wide contract asset row: asset, category, seal, contract, producer, client and
        /// certification data, with the configured currency.
        /// </summary>
        internal static IQueryable<ContractAssets> SelectContractAssets(pidevEntities db, IQueryable<PI_ContractAssets> contractAssets)
        {
            BM_Configuration objData = db.BM_Configuration.FirstOrDefault();
            // A missing configuration row gives a null currency on every row instead of an
            // exception.
            string currency = objData != null ? objData.Currency : null;
            // Each join uses "into" with DefaultIfEmpty, making it a left join, so a missing
            // producer, certification level, contract type, status or client keeps the contract
            // asset with null values. The (long?) and (int?) casts match key types to the nullable
            // foreign keys. The result is a deferred IQueryable and must be enumerated before the
            // caller disposes db.
            return from a in contractAssets
                   join P in db.PI_Entity on a.PI_ContractMaster.ID_PI_Entity_Producer equals (long?)P.ID into producers
                   from P in producers.DefaultIfEmpty()
                   join CL in db.PI_CertificationLevel on a.ID_PI_CertificationLevel equals (long?)CL.ID into levels
                   from CL in levels.DefaultIfEmpty()
                   join CT in db.PI_ContractType on a.PI_ContractMaster.ID_PI_ContractType equals (long?)CT.ID into types
                   from CT in types.DefaultIfEmpty()
                   join CS in db.PI_ContractStatus on a.PI_ContractMaster.ContractStatus equals CS.Code into statuses
                   from CS in statuses.DefaultIfEmpty()
                   join CB in db.CH_tblClientBasic on a.PI_ContractMaster.ClientID_CH_tblClientBasic equals (int?)CB.ClientID into clients
                   from CB in clients.DefaultIfEmpty()
                   select new ContractAssets()
                   {
                       // ProducerID becomes 0 when no producer joins. ContractStatusName falls
                       // back to the raw contract status code when no status row matches, so
                       // callers always get some label text.
                       ID = a.ID,
                       ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                       ID_PI_AssetMaster = a.ID_PI_AssetMaster,
                       ID_PI_AssetSeals = a.ID_PI_AssetSeals,
                       ID_PI_AssetCategory = a.PI_AssetMaster.ID_PI_AssetCategory,
                       ID_PI_Entity = a.PI_AssetMaster.ID_PI_Entity,
                       ID_PI_Brand = a.PI_AssetMaster.ID_PI_Brand,
                       ID_PI_Establishment = a.PI_AssetMaster.ID_PI_Establishment,
                       ValidTo = a.ValidTo,
                       Active = a.Active,
                       SealType = a.PI_AssetSeals.PI_Seals.Description,
                       AssetDescription = a.PI_AssetMaster.Description,
                       SignatureDate = a.PI_ContractMaster.SignatureDate,
                       SealRemovalDate = a.Seal_Removal_Date,
                       Brand = a.PI_AssetMaster.Brand,
                       AssetCategory = a.PI_AssetMaster.PI_AssetCategory.Description,
                       AssetName = a.PI_AssetMaster.AssetName,
                       AssetSeals = a.PI_AssetSeals.SealsCode,
                       SealPublishDate = a.PI_AssetSeals.SealDate,
                       AssetCode = a.PI_AssetMaster.Code,
                       CertificationLevel = a.ID_PI_CertificationLevel,
                       CertificationDesc = a.Certification_Desc,
                       CertificationCode = CL.Code,
                       AssetStatus = a.Status,
                       CandidaturePossibleDate = a.PI_AssetSeals.Candidature_Possible_Date,
                       SignaturePossibleDate = a.PI_AssetSeals.Signature_Possible_Date,
                       ContractToDate = a.ContractToDate,
                       CreatorUserId = a.CreatedUserId,
                       CreationDate = a.CreatedDate,
                       ModifierUserId = a.ModifiedUserId,
                       ModifiedDate = a.ModifiedDate,
                       ProducerID = P != null ? P.ID : 0,
                       ProducerName = P.Name,
                       ProducerAddress = P.Address,
                       ProducerDoorNo = P.DoorNo,
                       ProducerFloor = P.Floor,
                       ProducerBlock = P.Block,
                       ProducerEmail = P.Email,
                       ProducerContactName = P.Contact,
                       ContractNumber = a.PI_ContractMaster.ContractNumber,
                       ReferenceNumber = a.PI_ContractMaster.UserContractReference,
                       ContractType = CT.Description,
                       ContractName = a.PI_ContractMaster.ContractName,
                       DownloadLink = a.PI_ContractMaster.DocumentUrl,
                       Observation = a.LongDescription,
                       LicenseNumber = a.AssetLicenceNumber,
                       BusinessVerticalID = a.PI_ContractMaster.ID_BusinessVerticals,
                       ClientName = CB.ClientName,
                       CandidatureDate = a.CandidatureDate,
                       ContractStatusID = a.PI_ContractMaster.ContractStatus,
                       ContractStatusName = CS != null ? CS.Description : a.PI_ContractMaster.ContractStatus,
                       CurrenyDisplay = currency,
                       EntityId = a.PI_ContractMaster.PI_PlanningMaster.ID_PI_Entity
                   };
        }
    }
}
