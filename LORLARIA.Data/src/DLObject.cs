/*
 * Reads and writes establishment rows (PI_Establishment), plus the checklist settings and consent
 * data attached to them. Nearly every method opens its own pidevEntities context in a using block
 * and disposes it before returning, so calls share no tracked state and returned entities are
 * detached. Most lookups skip soft-deleted rows through IsDeleted, and several limit results to
 * one client, either through the establishment's Natureza row or through the product's client
 * column. The paged readers fill recordCount with the full filtered total before cutting out one
 * page. Writers call SaveChanges at once, so ordering between them rests with the caller.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data;
using System.Data.Entity.Infrastructure;

namespace LORLARIA.Data
{
    /// <summary>
    /// Establishment repository. Related PI_Entity rows are loaded with Include before the context
    /// is disposed, because the returned objects leave the context at the end of each using block.
    /// </summary>
    public class DLObject : Repository<PI_Establishment>, IDLObject
    {
        /// <summary>
        /// Get object by object id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="scheduleId">the schedule the object is read for, or 0</param>
        /// <returns></returns>
        public PI_Establishment GetObjectbyId(long id, int? clientId, int scheduleId = 0)
        {
            PI_Establishment ObjObject = new PI_Establishment();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The client filter goes through the Natureza row, so an establishment with no
                // Natureza never matches and null is returned. Read for a schedule, an object deleted
                // since is still returned.
                ObjObject = objEntity.PI_Establishment.Include(en => en.PI_Entity).Include(ot => ot.CH_tblMastNatureza).Where(a => a.ID == id && (a.IsDeleted == false || scheduleId > 0) && a.CH_tblMastNatureza.ClientID == clientId).FirstOrDefault();
            }
            return ObjObject;
        }

        /// <summary>
        /// Get object list by object ids
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<PI_Establishment> GetObjectbyId(List<long> ids)
        {
            // Always replaced by the query result below, so the method never returns this empty
            // list.
            List<PI_Establishment> ObjObject = new List<PI_Establishment>();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Same filter as GetBulkObjectbyIds. An empty ids list matches nothing and gives
                // an empty list. Ids that are unknown or soft-deleted are simply absent, so the
                // result can be shorter than ids.
                ObjObject = objEntity.PI_Establishment.Include(en => en.PI_Entity).Where(a => ids.Contains(a.ID) && a.IsDeleted == false).ToList();
            }
            return ObjObject;
        }

        /// <summary>
        /// Get object name by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetObjectNamebyId(long id)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Only the name column is projected, so Include adds no join to the result. The
                // method returns null when the id is missing or soft-deleted.
                return (from a in objEntity.PI_Establishment
                        .Include(en => en.PI_Entity)
                        .Where(a => a.ID == id && a.IsDeleted == false)
                        select a.NameofEstablishment).FirstOrDefault();
            }
        }
        /// <summary>
        /// Get object Type by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetObjectTypebyId(long id)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Projects the Natureza description through the navigation property. The result is
                // null when the establishment is missing or deleted, or when it has no Natureza
                // row.
                return (from a in objEntity.PI_Establishment.Include(en => en.CH_tblMastNatureza)
                        .Where(a => a.ID == id && a.IsDeleted == false)
                        select a.CH_tblMastNatureza.Description).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get object NIF by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetObjectNIFbyId(long id)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns the stored NIF as is, untrimmed. It is null when no live row has this
                // id.
                return (from a in objEntity.PI_Establishment.Include(en => en.PI_Entity)
                        .Where(a => a.ID == id && a.IsDeleted == false)
                        select a.NIF).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get Bulk Object by ids
        /// </summary>
        /// <param name="pkIds"></param>
        /// <returns></returns>
        public List<PI_Establishment> GetBulkObjectbyIds(List<long> pkIds)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns one entity per matching id. Duplicate ids in pkIds still yield each row
                // once, because the query is a filter on the table and not a loop over the list.
                return (from a in objEntity.PI_Establishment.Include(en => en.PI_Entity)
                        .Where(a => pkIds.Contains(a.ID) && a.IsDeleted == false)
                        select a).ToList();
            }
        }

        /// <summary>
        /// Get object by NIF
        /// </summary>
        /// <param name="nif"></param>
        /// <returns></returns>
        public PI_Establishment GetObjectbyNIF(string nif)
        {
            PI_Establishment ObjObject = new PI_Establishment();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Both sides are trimmed, so a stored " 501234567 " matches "501234567". There is
                // no client filter and no ordering, so if several live rows share a NIF, whichever
                // the database returns first wins. No match gives null.
                ObjObject = objEntity.PI_Establishment.Include(en => en.PI_Entity).Where(a => a.NIF.Trim() == nif.Trim() && a.IsDeleted == false).FirstOrDefault();
            }
            return ObjObject;
        }

        /// <summary>
        /// Get object by asset number within the client
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="assetNumber"></param>
        /// <returns></returns>
        public PI_Establishment GetObjectbyAssetNumber(int clientId, string assetNumber)
        {
            PI_Establishment ObjObject = new PI_Establishment();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Trimmed on both sides like the NIF; the client goes through the Natureza row as
                // in GetObjectbyId. Null when nothing matches.
                ObjObject = objEntity.PI_Establishment.Include(en => en.PI_Entity).Where(a => a.AssetNumber.Trim() == assetNumber.Trim() && a.IsDeleted == false && a.CH_tblMastNatureza.ClientID == clientId).FirstOrDefault();
            }
            return ObjObject;
        }

        /// <summary>
        /// Get object by CUI id within the client
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="cuiId"></param>
        /// <returns></returns>
        public PI_Establishment GetObjectbyCUIId(int clientId, string cuiId)
        {
            PI_Establishment ObjObject = new PI_Establishment();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Same matching rules as GetObjectbyAssetNumber, applied to the CUI id.
                ObjObject = objEntity.PI_Establishment.Include(en => en.PI_Entity).Where(a => a.CUIId.Trim() == cuiId.Trim() && a.IsDeleted == false && a.CH_tblMastNatureza.ClientID == clientId).FirstOrDefault();
            }
            return ObjObject;
        }

        /// <summary>
        /// Get Object by Entity ID
        /// </summary>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public PI_Establishment GetObjectbyEntityId(long entityId)
        {
            PI_Establishment ObjObject = new PI_Establishment();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // There is no Include here, so PI_Entity is not loaded. If an entity has several
                // live establishments, the first one the database returns is given, with no
                // ordering.
                ObjObject = objEntity.PI_Establishment.Where(a => a.ID_PI_Entity == entityId && a.IsDeleted == false).FirstOrDefault();
            }
            return ObjObject;
        }

        /// <summary>
        /// Get Object Id By ERP Address Code
        /// </summary>
        /// <param name="erpAddressCode"></param>
        /// <returns></returns>
        public long GetObjectIdbyErpAddressCode(string erpAddressCode)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Both codes are trimmed before comparing. Because ID is a long, no match yields 0
                // rather than null, so callers must treat 0 as "not found".
                return objEntity.PI_Establishment.Where(a => a.Erp_AddressCode.Trim() == erpAddressCode.Trim() && a.IsDeleted == false).Select(a => a.ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get lookup objects by entity
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.Lookup> GetAllLookupObject(long entityId, string filterCondition, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {
                List<LORLARIA.Entity.Lookup> Objectlst = new List<LORLARIA.Entity.Lookup>();
                using (pidevEntities objEntity = new pidevEntities())
                {
                    // Starts from the live establishments of one entity. The optional text filter
                    // and the paging below are added to this query before anything runs.
                    var query_results = objEntity.PI_Establishment.Where(ES => ES.ID_PI_Entity == entityId && ES.IsDeleted == false);

                    // The filter is matched case-insensitively against the name or the tax number,
                    // with each value lowered on both sides. A null, empty or blank
                    // filterCondition skips the filter.
                    if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                    {
                        query_results = query_results.Where(a => (a.NameofEstablishment.ToLower().Contains(filterCondition.ToLower())
                                                              || a.NIF.ToLower().Contains(filterCondition.ToLower())
                                                                  ));
                    }
                    // The total is counted after filtering but before paging, so the caller can
                    // work out the page count.
                    recordCount = query_results.Count();
                    // Entity Framework only accepts Skip on ordered input. Ordering by name also
                    // keeps pages stable from call to call.
                    query_results = query_results.OrderBy(a => a.NameofEstablishment);
                    // Skips whole pages. For example, pageIndex 2 with pageSize 10 skips 20 rows
                    // and returns rows 21 to 30, so pageIndex is zero-based. Only the name and ID
                    // are read, as Description and Value.
                    Objectlst = query_results.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup { Description = a.NameofEstablishment, Value = a.ID }).ToList();
                }
                return Objectlst;
            }
            catch (Exception ex)
            {
                // Rethrows whatever the query raised, so callers see the same exception type.
                throw ex;
            }
        }

        /// <summary>
        /// Fetch NaturezaId by establishmentId
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetObjectNaturezaId(int id)
        {
            try
            {
                using (pidevEntities objEntity = new pidevEntities())
                {
                    // No IsDeleted filter here, so a soft-deleted establishment still reports its
                    // Natureza. The projected column is nullable, and it is also null when no row
                    // exists.
                    var ObjObject = objEntity.PI_Establishment.Where(ES => ES.ID == id).Select(ES => ES.NaturezaId_CH_tblMastNatureza).FirstOrDefault();
                    // Both "no establishment" and "establishment without Natureza" collapse to 0.
                    if (!ObjObject.HasValue)
                    {
                        return 0;
                    }
                    return ObjObject.Value;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Establishment Email by establishment id
        /// </summary>
        /// <param name="pkId"></param>
        /// <returns></returns>
        public string GetEstablishmentEmailbyId(long? pkId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Reads the email even for soft-deleted rows. It returns null when no row matches.
                return objEntity.PI_Establishment.Where(a => a.ID == pkId).Select(b => b.EMail).FirstOrDefault();
            }
        }

        /// <summary>
        /// Update Object Cluster
        /// </summary>
        /// <param name="id"></param>
        /// <param name="clusterId"></param>
        /// <returns></returns>
        public long UpdateObjectCluster(int ClientID, int id, long clusterId)
        {

            using (pidevEntities objEntity = new pidevEntities())
            {
                // Loaded into this context so that the change is tracked and SaveChanges below
                // writes an UPDATE for the two changed columns.
                var objEstablishment = objEntity.PI_Establishment.Where(a => a.ID == id).Select(a => a).FirstOrDefault();
                objEstablishment.ID_PI_Cluster = clusterId;
                // The timestamp comes from BaseData for the given client, not from the server
                // clock.
                objEstablishment.ModifiedDate = BaseData.GetCurrentDateTime(ClientID);
                objEntity.SaveChanges();
                return objEstablishment.ID;
            }
        }

        public long UpdateData(PI_Establishment objEstablishment)
        {
            // Saving is left to the base Repository. The ID is read from the same object after the
            // call.
            this.Update(objEstablishment);
            return objEstablishment.ID;
        }

        public bool GetAccessAllEstablishment(int EmployeeId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Convert.ToBoolean turns a missing employee row, whose default is null or false,
                // into false. Such a user is therefore treated as having no access to all
                // establishments.
                return Convert.ToBoolean((from a in objEntity.CH_tblEmployeeBasics
                                          where a.EmployeeId == EmployeeId
                                          select a.AccessAllEstablishments).FirstOrDefault());
            }
        }

        public List<LORLARIA.Entity.ObjectChecklistSettings> GetObjectChecklistSettingsPaging(int productId, int checklistId, long objectId, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {
                List<LORLARIA.Entity.ObjectChecklistSettings> Objectlst = new List<LORLARIA.Entity.ObjectChecklistSettings>();
                using (pidevEntities objEntity = new pidevEntities())
                {

                    // Each filter below is applied only when its argument is positive, so passing
                    // 0 for an argument means "any".
                    var query_results = (from OS in objEntity.PI_ObjectChecklistSetting
                                         select OS);

                    if (productId > 0)
                        query_results = query_results.Where(a => a.PIServiceTypeId_PI_TblMasterServiceType == productId);

                    if (checklistId > 0)
                        query_results = query_results.Where(a => a.ServiceTypeId_CH_tblMastServiceType == checklistId);

                    if (objectId > 0)
                        query_results = query_results.Where(a => a.ID_PI_Establishment == objectId);

                    // Inner joins to the checklist and product masters: a setting whose checklist
                    // or product row is missing is dropped from both the list and the count. The
                    // whole filtered set is loaded into memory here.
                    var lstObjDefaultChecklist = (from a in query_results
                                                  join b in objEntity.CH_tblMastserviceType on a.ServiceTypeId_CH_tblMastServiceType equals b.ServiceTypeId
                                                  join c in objEntity.PI_TblMasterServiceType on a.PIServiceTypeId_PI_TblMasterServiceType equals c.PIServiceTypeId
                                                  select new LORLARIA.Entity.ObjectChecklistSettings
                                                  {
                                                      ID = a.ID,
                                                      Product = c.Description,
                                                      Checklist = b.ServiceType,
                                                      Default = a.IsDefault,
                                                      ID_PI_Establishment = a.ID_PI_Establishment,
                                                      ServiceTypeId_CH_tblMastServiceType = a.ServiceTypeId_CH_tblMastServiceType,
                                                      PIServiceTypeId_PI_TblMasterServiceType = a.PIServiceTypeId_PI_TblMasterServiceType,
                                                      CreatedDate=a.CreatedDate
                                                  }).ToList();
 
                    Objectlst = lstObjDefaultChecklist;
                    // The count is taken after the joins and before paging, matching the rows the
                    // caller can page through.
                    recordCount = Objectlst.Count();
                    // Sorted newest first in memory, after the full list has been loaded.
                    Objectlst = Objectlst.OrderByDescending(a => a.CreatedDate).ToList();
                    Objectlst = Objectlst.Skip(pageIndex).Take(pageSize).Select(a => a).ToList();

                }
                return Objectlst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every default-checklist setting of the client's products, with the product and
        /// checklist names; a user without access to all objects sees only the settings of the
        /// objects assigned to them. Newest first.
        /// </summary>
        public List<LORLARIA.Entity.ObjectChecklistSettings> GetAllObjectChecklistSetting(int ClientId, long VerticalId, long UserId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The client is taken from the product master, so only settings whose product
                // belongs to ClientId are returned. The inner joins drop settings with a missing
                // checklist or product.
                var query_results = (from a in objEntity.PI_ObjectChecklistSetting
                                     join b in objEntity.CH_tblMastserviceType on a.ServiceTypeId_CH_tblMastServiceType equals b.ServiceTypeId
                                     join c in objEntity.PI_TblMasterServiceType on a.PIServiceTypeId_PI_TblMasterServiceType equals c.PIServiceTypeId
                                     where c.ClientID_CH_tblClientBasic == ClientId
                                     select new { a, b, c });
                // This runs as a separate query in its own context, before the main query
                // executes. UserId is cast to int to match the employee key type.
                if (!GetAccessAllEstablishment((int)UserId))
                {
                    // Keeps a setting only if a PI_UserEstablishment row links this user to the
                    // setting's establishment. The check is translated into the same SQL query.
                    query_results = query_results.Where(h => objEntity.PI_UserEstablishment.Any(UE => UE.EmployeeId_CH_tblEmployeeBasics == UserId && UE.ID_PI_Establishment == h.a.ID_PI_Establishment));
                }
                return query_results.OrderByDescending(h => h.a.CreatedDate).Select(h => new LORLARIA.Entity.ObjectChecklistSettings
                {
                    ID = h.a.ID,
                    Product = h.c.Description,
                    Checklist = h.b.ServiceType,
                    Default = h.a.IsDefault,
                    ID_PI_Establishment = h.a.ID_PI_Establishment,
                    ServiceTypeId_CH_tblMastServiceType = h.a.ServiceTypeId_CH_tblMastServiceType,
                    PIServiceTypeId_PI_TblMasterServiceType = h.a.PIServiceTypeId_PI_TblMasterServiceType,
                    CreatedDate = h.a.CreatedDate
                }).ToList();
            }
        }

        /// <summary>
        /// The name and NIF of the parent object under the keys "ParentObjectName" and
        /// "ParentObjectNIF", to merge with the object's own fields; empty when there is no parent.
        /// </summary>
        public Dictionary<string, object> GetParentObject(Nullable<long> ObjectID)
        {
            Dictionary<string, object> parentObject = new Dictionary<string, object>();
            // A null, zero or negative id skips the database and returns an empty dictionary.
            if (ObjectID.HasValue && ObjectID.Value > 0)
            {
                using (pidevEntities objEntity = new pidevEntities())
                {
                    // Only the two columns are read. Soft-deleted parents are not filtered out, so
                    // a deleted parent is still reported.
                    var parent = objEntity.PI_Establishment.Where(a => a.ID == ObjectID.Value).Select(a => new { a.NameofEstablishment, a.NIF }).FirstOrDefault();
                    if (parent != null)
                    {
                        // Both keys are added together, so a non-empty result always holds both,
                        // even when the NIF value is null.
                        parentObject.Add("ParentObjectName", parent.NameofEstablishment);
                        parentObject.Add("ParentObjectNIF", parent.NIF);
                    }
                }
            }
            return parentObject;
        }

        public int CheckObjectChecklistDuplication(int? productId, int? checklistId, long? objectId, long ID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Counts other settings with the same product, checklist and establishment. The
                // row with this ID is excluded, so an edit does not match itself, and passing 0
                // for a new row counts every match.
                var count = objEntity.PI_ObjectChecklistSetting.Where(a => a.ServiceTypeId_CH_tblMastServiceType == checklistId && a.PIServiceTypeId_PI_TblMasterServiceType == productId && a.ID_PI_Establishment == objectId && a.ID != ID).Count();
                return count;
            }
        }

        public long InsertObjectChecklist(PI_ObjectChecklistSetting objChecklist)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The ID is filled in by SaveChanges from the database, and the same object then
                // returns it.
                objEntity.PI_ObjectChecklistSetting.Add(objChecklist);
                objEntity.SaveChanges();
                return objChecklist.ID;
            }
        }

        public bool RemoveDefaultForOtherChecklist(int? productId, long? objectId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Loads every setting for this product and establishment and clears IsDefault on
                // each one. Any row already marked default is cleared too, so a new default has to
                // be saved after this call.
                objEntity.PI_ObjectChecklistSetting.Where(x => x.PIServiceTypeId_PI_TblMasterServiceType == productId && x.ID_PI_Establishment == objectId).ToList().ForEach(a =>
                {
                    a.IsDefault = false;
                });

                // One SaveChanges writes every changed row together. With no matching rows nothing
                // is written, and the method still returns true.
                objEntity.SaveChanges();
                return true;
            }
        }

        public bool DeleteObjectChecklistSetting(long ID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The row is first loaded into this context, because Remove needs a tracked
                // entity. The delete is a hard delete, not an IsDeleted flag.
                objEntity.PI_ObjectChecklistSetting.Remove(objEntity.PI_ObjectChecklistSetting.Where(a => a.ID == ID).Select(a => a).FirstOrDefault());
                objEntity.SaveChanges();
                return true;
            }
        }

        public int GetObjectChecklistCount(long ID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Counts all settings attached to the establishment, with no product or checklist
                // filter.
                var count = objEntity.PI_ObjectChecklistSetting.Where(a => a.ID_PI_Establishment == ID).Count();
                return count;
            }
        }

        public int isExistsSubObject(long ObjectID)
        {
            using (pidevEntities objEntities = new pidevEntities())
            {
                // Counts direct children through ParentId only, soft-deleted ones included.
                // Grandchildren are not counted.
                return objEntities.PI_Establishment.Where(ES => ES.ParentId == ObjectID).Count();
            }
        }

        public List<LORLARIA.Entity.ConsentData> GetConsentDataPaging(long objectId, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {
                List<LORLARIA.Entity.ConsentData> Objectlst = new List<LORLARIA.Entity.ConsentData>();
                using (pidevEntities objEntity = new pidevEntities())
                {
                    var query_results = objEntity.PI_ConsentData.Where(CD => CD.ID_PI_Establishment == objectId);
                    // PI_ChecklistConfiguration is joined twice, once for the question text and
                    // once for the answer text. Inner joins drop any consent row whose question or
                    // answer row is missing.
                    var joinedResults = (from CD in query_results
                                         join Q in objEntity.PI_ChecklistConfiguration on CD.QuestionId equals Q.ID
                                         join A in objEntity.PI_ChecklistConfiguration on CD.AnswerId equals A.ID
                                         select new LORLARIA.Entity.ConsentData
                                         {
                                             ID = CD.ID,
                                             QuestionId = CD.QuestionId,
                                             QuestionDesc = Q.Description,
                                             AnswerId = CD.AnswerId,
                                             AnswerDesc = A.Description,
                                             ID_PI_ChecklistExecutionDetails = CD.ID_PI_ChecklistExecutionDetails,
                                             CreatedDate = CD.CreatedDate,
                                             ModifiedDate = CD.ModifiedDate
                                         });

                    // Every consent row of the establishment is loaded before counting and paging,
                    // so recordCount is the full total.
                    Objectlst = joinedResults.ToList();
                    recordCount = Objectlst.Count();

                    Objectlst = Objectlst.Skip(pageIndex).Take(pageSize).Select(a => a).ToList();
                }
                return Objectlst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get object by erp id
        /// </summary>
        /// <param name="erpId"></param>
        /// <returns></returns>
        public PI_Establishment GetObjectbyERPId(int? clientId, long entityId, string erpId)
        {
            PI_Establishment ObjObject = new PI_Establishment();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The ERP code is compared exactly, without the trimming
                // GetObjectIdbyErpAddressCode applies. The match is also limited to one entity.
                ObjObject = objEntity.PI_Establishment.Where(a => a.ID_PI_Entity == entityId && a.Erp_AddressCode == erpId && a.IsDeleted == false).FirstOrDefault();
            }
            return ObjObject;
        }

        public void InsertBulkDatabyEntityId(long entityId, string NameofEstablishment)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                int i = 0;
                int createdUserId = 0;
                int employeeId = 0;
                var lstObjUserEntity = new List<PI_UserEntity>();
                // Every user linked to the entity. Each of them gets access to each establishment
                // found below.
                lstObjUserEntity = objEntity.PI_UserEntity.Where(a => a.ID_PI_Entity == entityId).ToList();
                List<PI_UserEstablishment> lstObjUserEstablishment = new List<PI_UserEstablishment>();

                // Matches the name exactly and does not check IsDeleted, so soft-deleted
                // establishments with that name are included.
                List<long> ids = objEntity.PI_Establishment.Where(a => a.ID_PI_Entity == entityId && a.NameofEstablishment == NameofEstablishment).Select(a => a.ID).ToList();
                // Builds one link per establishment and user pair. For example, 2 establishments
                // and 3 users add 6 PI_UserEstablishment rows.
                foreach (var item in ids)
                {
                    
                    for (i = 0; i < lstObjUserEntity.Count; i++)
                    {
                        createdUserId = lstObjUserEntity[i].CreatorUserId;
                        employeeId = lstObjUserEntity[i].EmployeeId_CH_tblEmployeeBasics;
                        // Each link copies the employee and creator from the user-entity row, and
                        // its creation time is taken from the server clock.
                        lstObjUserEstablishment.Add(new PI_UserEstablishment() { EmployeeId_CH_tblEmployeeBasics = employeeId, ID_PI_Establishment = item, CreationDate = DateTime.Now, CreatorUserId = createdUserId });
                    }
                }
                // With no matching establishment nothing is saved. With establishments but no
                // users, an empty list is added and saved.
                if (ids.Count > 0)
                {
                    objEntity.PI_UserEstablishment.AddRange(lstObjUserEstablishment);
                    objEntity.SaveChanges();
                }
            }
        }
    }
}
