/*
 * Queries contracts and their assets for list pages, detail views and dependency checks, on top of
 * the Repository base for PI_ContractMaster. Every method opens its own pidevEntities context in a
 * using block and gets its result inside that block. The two list methods project contract-asset
 * rows, together with their contract and asset, into ContractAssets. After ToList they filter by
 * entity, search and sort in memory, and the first of them also pages. The detail methods match
 * one contract by ID using left joins, so the contract is still returned when its type, producer,
 * owner or status row is missing.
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
    public class DLContracts : Repository<PI_ContractMaster>, IDLContracts
    {
        /// <summary>
        /// Returns the contract entity with this primary key, or null when none exists. The
        /// PI_ContractMaster created first is replaced as soon as the query result is assigned.
        /// </summary>
        public PI_ContractMaster GetContractbyId(long pkId)
        {
            PI_ContractMaster objContracts = new PI_ContractMaster();
            using (pidevEntities db = new pidevEntities())
            {
                objContracts = db.PI_ContractMaster.Where(a => a.ID == pkId).FirstOrDefault();
            }
            return objContracts;
        }
        /// <summary>
        /// To check Record Count of Dependecny of ContractAssets
        /// </summary>
        public int CheckContractAssetsDependencyRecordCount(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Counts the asset rows that point at the contract. A non-zero result means the
                // contract still has dependants, and an unknown ID gives 0.
                return db.PI_ContractAssets.Where(a => a.ID_PI_ContractMaster == id).Select(a => a.ID).Count();
            }
        }
        /// <summary>
        /// Counts the service-communication rows that reference the contract through
        /// ID_PI_ContractMaster. The result is 0 when none do, including for an ID that matches no
        /// contract.
        /// </summary>
        public int CheckServiceCommunicationDependencyRecordCount(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_ServiceCommunication.Where(a => a.ID_PI_ContractMaster == id).Select(a => a.ID).Count();
            }
        }
        /// <summary>
        /// Returns only the contract's ContractStatus value. It is null when no contract has this
        /// ID or when the status itself is null.
        /// </summary>
        public string GetContractStatus(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                string ContractStatus = db.PI_ContractMaster.Where(a => a.ID == id).Select(a => a.ContractStatus).FirstOrDefault();
                return ContractStatus;
            }
        }
        /// <summary>
        /// Lists the asset rows of contracts whose planning belongs to EntityId, optionally
        /// searched and sorted. RecordCount is set to the number of matches before paging.
        /// </summary>
        public List<ContractAssets> GetAllContractsForProducerPaging(long EntityId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = new BM_Configuration();
                // The first configuration row supplies the currency shown on every row, and no
                // ordering decides which row that is.
                objData = db.BM_Configuration.FirstOrDefault();
                List<ContractAssets> lstResult = new List<ContractAssets>();
                // The query runs in the database up to ToList, with the newest SignatureDate
                // first. Every later step filters or reorders the resulting list in memory.
                lstResult = (from a in db.PI_ContractAssets
                             orderby a.PI_ContractMaster.SignatureDate descending
                             select new ContractAssets()
                             {
                                 // EntityId comes from the contract's planning record and is
                                 // carried so the next step can filter on it.
                                 ID = a.ID,
                                 ContractName = a.PI_ContractMaster.ContractName,
                                 ContractNumber = a.PI_ContractMaster.ContractNumber,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 AssetSeals = a.PI_AssetSeals.SealsCode,
                                 AssetStatus = a.PI_AssetMaster.AssetStatus,
                                 CurrenyDisplay = objData.Currency,
                                 SignatureDate = a.PI_ContractMaster.SignatureDate,
                                 ContractToDate = a.PI_ContractMaster.DateTo,
                                 EntityId = a.PI_ContractMaster.PI_PlanningMaster.ID_PI_Entity
                             }).ToList();

                // Entity filtering happens after loading, so asset rows of all entities are read
                // before the ones belonging to other entities are dropped.
                lstResult = lstResult.Where(a => a.EntityId == EntityId).ToList();

                // A null or empty search leaves the list unchanged.
                if (!String.IsNullOrEmpty(search))
                {
                    // Matching ignores case and needs the text in any one of contract number,
                    // contract name, asset name, seals code or asset status. The rebuilt rows
                    // carry only the listed fields, so CurrenyDisplay and EntityId are not copied
                    // into them.
                    lstResult = lstResult.Where(a => a.ContractNumber.ToLower().Contains(search.ToLower()) || a.ContractName.ToLower().Contains(search.ToLower()) || a.AssetName.ToLower().Contains(search.ToLower()) || (a.AssetSeals != null && a.AssetSeals.ToLower().Contains(search.ToLower())) || a.AssetStatus.ToLower().Contains(search.ToLower())).Select(a => new ContractAssets()
                    {
                        ID = a.ID,
                        ContractNumber = a.ContractNumber,
                        ContractName = a.ContractName,
                        AssetName = a.AssetName,
                        AssetSeals = a.AssetSeals,
                        AssetStatus = a.AssetStatus,
                        SignatureDate = a.SignatureDate,
                        ContractToDate = a.ContractToDate
                    }).ToList();
                }
                // jtSorting is applied whenever it is given; without it the list keeps its
                // SignatureDate descending order. With both jtStartIndex and jtPageSize at -1 the
                // whole list is returned.
                if (jtSorting != null)
                {
                    if (jtSorting != null)
                    {
                        // jtSorting is read as a field name and a direction separated by a space.
                        // For example, "ContractName DESC" gives strTemp[0] "ContractName" and
                        // strTemp[1] "DESC".
                        string[] strTemp = jtSorting.Split(' ');
                        // Field names and directions must match exactly, including case. A pair
                        // that matches none of the twelve branches leaves the SignatureDate
                        // descending order in place.
                        if (strTemp[0] == "ContractNumber" && strTemp[1] == "ASC")
                        {
                            lstResult = lstResult.OrderBy(a => a.ContractNumber).ToList();
                        }
                        if (strTemp[0] == "ContractNumber" && strTemp[1] == "DESC")
                        {
                            lstResult = lstResult.OrderByDescending(a => a.ContractNumber).ToList();
                        }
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
                    }
                }

                // RecordCount counts every row left after the entity filter and the search, not
                // just the returned page.
                RecordCount = lstResult.Count();
                if (jtStartIndex == -1 && jtPageSize == -1)
                {
                    return lstResult;
                }
                // For example, with 45 rows, jtStartIndex 40 and jtPageSize 20 return the last 5
                // rows while RecordCount stays 45.
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Gives the same listing as the paging method above, but without sorting or paging. It
        /// returns every matching row, and RecordCount equals the length of the list.
        /// </summary>
        public List<ContractAssets> GetAllContractbyEntityIdPaging(long EntityId, string search, out long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                BM_Configuration objData = new BM_Configuration();
                objData = db.BM_Configuration.FirstOrDefault();
                List<ContractAssets> lstResult = new List<ContractAssets>();
                lstResult = (from a in db.PI_ContractAssets
                             orderby a.PI_ContractMaster.SignatureDate descending
                             select new ContractAssets()
                             {
                                 // AssetSeals is not set in this projection, unlike in the paging
                                 // method above, so the seals codes from the database are not
                                 // searched below.
                                 ID = a.ID,
                                 ContractName = a.PI_ContractMaster.ContractName,
                                 ContractNumber = a.PI_ContractMaster.ContractNumber,
                                 AssetName = a.PI_AssetMaster.AssetName,
                                 AssetStatus = a.PI_AssetMaster.AssetStatus,
                                 CurrenyDisplay = objData.Currency,
                                 SignatureDate = a.PI_ContractMaster.SignatureDate,
                                 ContractToDate = a.PI_ContractMaster.DateTo,
                                 EntityId = a.PI_ContractMaster.PI_PlanningMaster.ID_PI_Entity
                             }).ToList();

                // Rows of other entities are dropped in memory after every contract asset has been
                // loaded.
                lstResult = lstResult.Where(a => a.EntityId == EntityId).ToList();

                if (!String.IsNullOrEmpty(search))
                {
                    // Rows found by the search are rebuilt without CurrenyDisplay and EntityId, as
                    // in the paging method.
                    lstResult = lstResult.Where(a => a.ContractNumber.ToLower().Contains(search.ToLower()) || a.ContractName.ToLower().Contains(search.ToLower()) || a.AssetName.ToLower().Contains(search.ToLower()) || (a.AssetSeals != null && a.AssetSeals.ToLower().Contains(search.ToLower())) || a.AssetStatus.ToLower().Contains(search.ToLower())).Select(a => new ContractAssets()
                    {
                        ID = a.ID,
                        ContractNumber = a.ContractNumber,
                        ContractName = a.ContractName,
                        AssetName = a.AssetName,
                        AssetSeals = a.AssetSeals,
                        AssetStatus = a.AssetStatus,
                        SignatureDate = a.SignatureDate,
                        ContractToDate = a.ContractToDate
                    }).ToList();
                }

                RecordCount = lstResult.Count();
                return lstResult;
            }
        }
        /// <summary>
        /// Returns the Name of the PI_Entity with this ID, or null when no entity has that ID.
        /// </summary>
        public string GetProducerbyEntityId(long EntityId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_Entity.Where(a => a.ID == EntityId).Select(a => a.Name).FirstOrDefault();
            }
        }

        /// <summary>
        /// Contract details with the producer, owner and contract type names; null when no
        /// contract has this ID.
        /// </summary>
        public Contracts GetContractDetailsbyId(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Each join groups into a set and takes DefaultIfEmpty, which makes it a left
                // join. The (long?) casts give the keys the same type as the nullable foreign keys
                // they are compared with.
                return (from a in db.PI_ContractMaster
                        where a.ID == pkId
                        join CT in db.PI_ContractType on a.ID_PI_ContractType equals (long?)CT.ID into types
                        from CT in types.DefaultIfEmpty()
                        join P in db.PI_Entity on a.ID_PI_Entity_Producer equals (long?)P.ID into producers
                        from P in producers.DefaultIfEmpty()
                        join O in db.PI_Entity on a.ID_PI_Entity_Owner equals (long?)O.ID into owners
                        from O in owners.DefaultIfEmpty()
                        select new Contracts()
                        {
                            // A contract with no matching type, producer or owner is still
                            // returned. Observation is read from the Observations column.
                            ID = a.ID,
                            ID_BusinessVerticals = a.ID_BusinessVerticals,
                            ID_PI_ContractType = a.ID_PI_ContractType,
                            ID_PI_Entity_Producer = a.ID_PI_Entity_Producer,
                            ID_PI_Entity_Owner = a.ID_PI_Entity_Owner,
                            EntityProducer = P.Name,
                            EntityOwner = O.Name,
                            ContractType = CT.Description,
                            InternalContractNumber = a.InternalContractNumber,
                            UserContractReference = a.UserContractReference,
                            ContractName = a.ContractName,
                            Description = a.Description,
                            ContractStatus = a.ContractStatus,
                            Signature_Date = a.Signature_Date,
                            ContractValidTo = a.ContractValidTo,
                            Active = a.Active,
                            CreatedUserId = a.CreatedUserId,
                            CreatedDate = a.CreatedDate,
                            ModifiedUserId = a.ModifiedUserId,
                            ModifiedDate = a.ModifiedDate,
                            DocumentUrl = a.DocumentUrl,
                            Observation = a.Observations,
                            DocumentUrl1 = a.DocumentUrl1,
                            Email = a.Email
                        }).FirstOrDefault();
            }
        }
        /// <summary>
        /// The contract as a ContractAssets row (no asset fields); null when no contract has this
        /// ID.
        /// </summary>
        public ContractAssets GetContractsbyId(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The first configuration row supplies the currency. When there is no row,
                // currency stays null instead of throwing.
                BM_Configuration objData = db.BM_Configuration.FirstOrDefault();
                string currency = objData != null ? objData.Currency : null;
                // Left joins again keep the contract when its type, producer or status row is
                // missing. The status join compares the contract's ContractStatus with
                // PI_ContractStatus.Code.
                return (from a in db.PI_ContractMaster
                        where a.ID == ID
                        join CT in db.PI_ContractType on a.ID_PI_ContractType equals (long?)CT.ID into types
                        from CT in types.DefaultIfEmpty()
                        join P in db.PI_Entity on a.ID_PI_Entity_Producer equals (long?)P.ID into producers
                        from P in producers.DefaultIfEmpty()
                        join CS in db.PI_ContractStatus on a.ContractStatus equals CS.Code into statuses
                        from CS in statuses.DefaultIfEmpty()
                        select new ContractAssets()
                        {
                            // ID and ID_PI_ContractMaster both hold the contract ID. Without a
                            // producer row ProducerID becomes 0, and without a status row
                            // ContractStatusName falls back to the raw ContractStatus code, so a
                            // code with no PI_ContractStatus entry is shown as it is.
                            ID = a.ID,
                            ID_PI_ContractMaster = a.ID,
                            ContractName = a.ContractName,
                            ContractNumber = a.ContractNumber,
                            ReferenceNumber = a.UserContractReference,
                            ContractType = CT.Description,
                            SignatureDate = a.SignatureDate,
                            ContractToDate = a.DateTo,
                            ProducerID = P != null ? P.ID : 0,
                            ProducerName = P.Name,
                            ProducerEmail = P.Email,
                            ProducerContactName = P.Contact,
                            DownloadLink = a.DocumentUrl,
                            Observation = a.Observations,
                            BusinessVerticalID = a.ID_BusinessVerticals,
                            ContractStatusID = a.ContractStatus,
                            ContractStatusName = CS != null ? CS.Description : a.ContractStatus,
                            CurrenyDisplay = currency,
                            EntityId = a.PI_PlanningMaster.ID_PI_Entity,
                            CreatorUserId = a.CreatedUserId,
                            CreationDate = a.CreatedDate,
                            ModifierUserId = a.ModifiedUserId,
                            ModifiedDate = a.ModifiedDate
                        }).FirstOrDefault();
            }
        }
        /// <summary>
        /// The first contract asset of the contract, with the data its mails need; null when the
        /// contract has no asset.
        /// </summary>
        public ContractAssets GetContractAssetsbyContractID(long contractId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The row query and projection come from DLContractAssets.SelectContractAssets.
                // Ordering by ID ascending makes the result the asset with the lowest ID, and
                // FirstOrDefault runs the query while the context is still open.
                return DLContractAssets.SelectContractAssets(db, db.PI_ContractAssets.Where(a => a.ID_PI_ContractMaster == contractId)).OrderBy(a => a.ID).FirstOrDefault();
            }
        }
    }
}
