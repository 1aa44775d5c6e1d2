/*
 * Reads and writes entity records and their product settings for the data layer. Each method opens
 * its own pidevEntities context inside a using block, so no context or tracked state is shared
 * between calls. Client scoping goes through EnterpriseEntities or through the entity type's
 * ClientID, depending on the method. NIF and email comparisons trim both sides before matching.
 * Inserts and updates of the entity itself go through the inherited Repository Add and Update,
 * while product settings are written directly on a local context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;
using CH.Business;
using System.Data;

namespace LORLARIA.Data
{
    public class DLEntity : Repository<PI_Entity>, LORLARIA.Data.IDLEntity
    {
        /// <summary>
        /// Scopes the lookup to a client through the entity's type. The row is returned only when
        /// its PI_EntityType has this ClientID; otherwise the result is null.
        /// </summary>
        public PI_Entity GetEntitybyId(long pkId, int? clientId)
        {
            PI_Entity objEntityInfo = new PI_Entity();

            using (pidevEntities db = new pidevEntities())
            {
                // The initial new instance is replaced here, so callers receive null rather than
                // an empty object when nothing matches.
                objEntityInfo = (from EN in db.PI_Entity join ET in db.PI_EntityType
                                 on EN.ID_PI_EntityType equals ET.ID where EN.ID == pkId && ET.ClientID == clientId
                                 select EN).FirstOrDefault();
            }

            return objEntityInfo;
        }

        /// <summary>
        /// The entity with this id whatever its client; null when there is none.
        /// </summary>
        public PI_Entity GetEntitybyId(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from EN in db.PI_Entity where EN.ID == pkId select EN).FirstOrDefault();
            }
        }

        /// <summary>
        /// Reads only the name column, and returns null when no entity has this id.
        /// </summary>
        public string GetEntityNamebyId(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_Entity where a.ID == pkId select a.Name).FirstOrDefault();
            }
        }

        /// <summary>
        /// Finds the first non-deleted entity linked to the client through EnterpriseEntities whose
        /// NIF equals nif once both are trimmed. For example, " 123 " matches a stored "123".
        /// Returns null when none matches.
        /// </summary>
        public PI_Entity GetEntitybyNIF(int clientId, string nif)
        {
            PI_Entity objEntityInfo = new PI_Entity();

            using (pidevEntities db = new pidevEntities())
            {
                objEntityInfo = (from en in db.PI_Entity
                                 join ee in db.EnterpriseEntities
                                 on en.ID equals ee.ID_PI_Entity
                                 where ee.ClientID_CH_tblClientBasic == clientId
                                 && en.NIF.Trim() == nif.Trim()
                                 && en.IsDeleted == false
                                 select en).FirstOrDefault();

            }

            return objEntityInfo;
        }

        /// <summary>
        /// Pages the client's non-deleted entities as lookups: Value holds the id, Description the
        /// name and SubDescription the NIF.
        /// </summary>
        public List<Lookup> GetAllLookupEntity(int clientId, string filterCondition, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {
                List<LORLARIA.Entity.Lookup> lstEntity = new List<LORLARIA.Entity.Lookup>();

                using (pidevEntities db = new pidevEntities())
                {
                    var query = (from EN in db.PI_Entity  join EE in db.EnterpriseEntities
                                 on EN.ID equals EE.ID_PI_Entity where EE.ClientID_CH_tblClientBasic == clientId
                                 && EN.IsDeleted == false
                                 select EN);

                    // The filter is trimmed only for this emptiness test. The match below uses the
                    // untrimmed text, so surrounding spaces take part in the search.
                    // A null filterCondition applies no filter either.
                    if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                    {
                        // Both sides are lowered, so the match ignores case on name and NIF alike.
                        // A hit in either column keeps the row.
                        query = query.Where(a=>a.Name.ToLower().Contains(filterCondition.ToLower())
                                                            || a.NIF.ToLower().Contains(filterCondition.ToLower()));
                    }

                    // Counted after filtering but before ordering and paging, so recordCount is
                    // the total number of matches, not the size of the page returned.
                    recordCount = query.Count();
                    // Ordering by name before Skip keeps pages consistent between calls, and LINQ
                    // to Entities requires an order before Skip.
                    query = query.OrderBy(a => a.Name);

                    // pageIndex is zero-based. With pageIndex 2 and pageSize 20, Skip passes over
                    // 40 rows and Take returns matches 41 to 60 by name.
                    lstEntity = query.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup
                    {
                        Description = a.Name,
                        Value = a.ID,
                        SubDescription = a.NIF
                    }).ToList();

                }

                return lstEntity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Removes every import row that references the entity.
        /// </summary>
        public void DeleteImportDatabyEntityID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                List<PI_INSP_IMPORT> lstdata = (from a in db.PI_INSP_IMPORT where a.ID_PI_Entity == ID select a).ToList();

                // SaveChanges runs only when there is something to remove, so an entity with no
                // import rows causes no database write.
                if (lstdata.Count > 0)
                {
                    db.PI_INSP_IMPORT.RemoveRange(lstdata);
                    db.SaveChanges();
                }

            }


        }

        /// <summary>
        /// Reads only the email column, and returns null when no entity has this id.
        /// </summary>
        public string GetEntityEmailbyId(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_Entity where a.ID == pkId select a.Email).FirstOrDefault();
            }
        }




        /// <summary>
        /// Counts projects whose entity column points at this entity.
        /// </summary>
        public int GetEntitiesProjectCount(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
				return (from a in db.CH_tblProjectBasics where a.EntityId_PI_Entity ==  pkId select a.ProjectId).Count();
            }
        }

         /// <summary>
         /// Counts project objects in which this entity is the distributor.
         /// </summary>
         public int GetEntitiesProjectObjectCount(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
				return (from a in db.CH_tblProjectObjects where a.ID_PI_Entity_Distributor ==  pkId select a.ProjectId).Count();
            }
        }

        /// <summary>
        /// Counts asset master rows that reference this entity.
        /// </summary>
        public int GetEntitiesAssetCount(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
				return (from a in db.PI_AssetMaster where a.ID_PI_Entity == pkId select a.ID).Count();
            }
        }

        /// <summary>
        /// A contract matches when the entity is either its owner or its producer. A contract where
        /// it is both counts once, because the OR is tested per row.
        /// </summary>
        public int GetEntitiesContractCount(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
				return (from a in db.PI_ContractMaster where a.ID_PI_Entity_Owner == pkId || a.ID_PI_Entity_Producer == pkId select a.ID).Count();
            }
        }

        /// <summary>
        /// Counts the establishment rows that reference this entity.
        /// </summary>
        public int GetEntitiesObjectCount(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
				return (from a in db.PI_Establishment where a.ID_PI_Entity == pkId select a.ID).Count();
            }
        }


        /// <summary>
        /// Counts the brands that reference this entity.
        /// </summary>
        public int GetEntitiesBrandCount(long pkId)
        {
            using (pidevEntities db = new pidevEntities())
            {
				return (from a in db.PI_Brand where a.ID_PI_Entity == pkId select a.ID).Count();
            }
        }

        /// <summary>
        /// Saving is left to the inherited Repository Add, and the context opened here is not
        /// passed to it. The method returns whatever ID objData holds after that call.
        /// </summary>
        public long InsertData(PI_Entity objData)
        {
            using (pidevEntities db = new pidevEntities())
            {

                Add(objData);

                return objData.ID;
            }
        }

        /// <summary>
        /// Works like InsertData but through the inherited Update. The returned ID is the one
        /// objData holds after the call.
        /// </summary>
        public long UpdateData(PI_Entity objData)
        {
            using (pidevEntities db = new pidevEntities())
            {

                Update(objData);

                return objData.ID;
            }
        }

        /// <summary>
        /// Counts the join rows for the client whose NIF matches after trimming. Unlike
        /// GetEntitybyNIF, deleted entities are counted as well.
        /// </summary>
        public int GetEntityRegistrationNIFCount(int clientId, int verticalId, string nif)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_Entity
                        join b in db.EnterpriseEntities
                        on a.ID equals b.ID_PI_Entity
                        where b.ClientID_CH_tblClientBasic == clientId
                        && a.NIF.Trim() == nif.Trim()
                        select a).Count();
            }
        }

        /// <summary>
        /// Counts the users with client portal access whose company, linked to the client, has
        /// this NIF.
        /// </summary>
        public long CheckClientPortalAccessUsingNIF(int clientId, string nifNumber)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Only employees whose ClientPortalAccess is true are counted; false and null are
                // both left out.
                return (from u in db.CH_tblEmployeeBasics
                        join en in db.PI_Entity on u.ID_PI_Entity equals en.ID
                        join ee in db.EnterpriseEntities on en.ID equals ee.ID_PI_Entity
                        where ee.ClientID_CH_tblClientBasic == clientId
                        && en.NIF.Trim() == nifNumber.Trim()
                        && u.ClientPortalAccess == true
                        select u.EmployeeId).Count();
            }
        }

        /// <summary>
        /// Checks all entities with no client scope. Both sides are lowered and trimmed, so values
        /// that differ only in case or surrounding spaces count as duplicates.
        /// </summary>
        public long CheckDuplicateEmail(string email)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_Entity where a.Email.ToLower().Trim() == email.ToLower().Trim() 
                    select a).Count();
            }
        }

        /// <summary>
        /// Compares the name as given, without trimming or lowering, across all entities regardless
        /// of client.
        /// </summary>
        public long CheckDuplicateEntityName(string name)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_Entity where a.Name == name
                        select a).Count();
            }
        }

        /// <summary>
        /// Returns false both when no such employee exists and when AccessAllEntities is null.
        /// </summary>
        public bool GetAccessAllEntity(int EmployeeId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.CH_tblEmployeeBasics
                        where a.EmployeeId == EmployeeId select a.AccessAllEntities).FirstOrDefault()?? false;
            }

        }


            /// <summary>
            /// Lists product settings together with the product description from
            /// PI_TblMasterServiceType, newest first.
            /// </summary>
            public List<LORLARIA.Entity.EntityProduct> GetEntityProductSettingsPaging(int productId, long entityId, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {

                List<LORLARIA.Entity.EntityProduct> lstEntityProd = new List<LORLARIA.Entity.EntityProduct>();


                using (pidevEntities db = new pidevEntities())
                {
                    var query = from a in db.PI_EntityProduct select a;

                    // A productId or entityId of zero or less leaves that filter off, so passing
                    // zero for both lists every setting.
                    if (productId > 0)
                        query = query.Where(a => a.PIServiceTypeId_PI_TblMasterServiceType == productId);

                    if (entityId > 0)
                        query = query.Where(a => a.ID_PI_Entity == entityId);


                    // The inner join drops settings whose service type has no master row. ToList
                    // loads every match into memory before paging.
                    lstEntityProd = query.Join(db.PI_TblMasterServiceType, a => a.PIServiceTypeId_PI_TblMasterServiceType, c => c.PIServiceTypeId,
                      (a, c) => new LORLARIA.Entity.EntityProduct
                      {
                          ID = a.ID,
                          Product = c.Description,
                          Default = a.IsDefault,
                          ID_PI_Entity = a.ID_PI_Entity,
                          PIServiceTypeId_PI_TblMasterServiceType = a.PIServiceTypeId_PI_TblMasterServiceType,
                          CreatedDate = a.CreatedDate
                      }).ToList();

                    // recordCount is taken from the full joined list, before paging.
                    recordCount = lstEntityProd.Count();

                    // The sort runs in memory on the loaded list, not in the database.
                    lstEntityProd = lstEntityProd.OrderByDescending(a => a.CreatedDate).ToList();
                    lstEntityProd = lstEntityProd.Skip(pageIndex).Take(pageSize).Select(a => a).ToList();
                }


                return lstEntityProd;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts other settings with the same product and entity. The row with this ID is
        /// excluded, so an edit does not count itself.
        /// </summary>
        public int CheckEntityProductDuplication(int? productId, long? entityId, long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_EntityProduct where a.PIServiceTypeId_PI_TblMasterServiceType == productId && a.ID_PI_Entity == entityId && a.ID !=ID select a).Count();
            }
        }

        /// <summary>
        /// Counts all product settings of the entity.
        /// </summary>
        public int GetEntityProductCount(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (from a in db.PI_EntityProduct where a.ID_PI_Entity == ID select a).Count();
            }
        }

        /// <summary>
        /// Clears IsDefault on every product setting of the entity; productId does not narrow which
        /// rows are affected.
        /// </summary>
        public bool RemoveDefaultForOtherProduct(int? productId, long? entityId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var lstProduct = (from a in db.PI_EntityProduct where a.ID_PI_Entity == entityId select a).ToList();

                lstProduct.ForEach(a => { a.IsDefault = false; });
                // The same context that loaded the rows tracks them, so one SaveChanges writes
                // every change. With no rows nothing is written, and true is returned either way.
                db.SaveChanges();

                return true;
            }
        }


        /// <summary>
        /// Adds the setting and saves it on its own context. The ID is read after SaveChanges, once
        /// the insert has run.
        /// </summary>
        public long InsertEntityProduct(PI_EntityProduct objEntityProduct)
        {
            using (pidevEntities db = new pidevEntities())
            {
                db.PI_EntityProduct.Add(objEntityProduct);
                db.SaveChanges();
                return objEntityProduct.ID;
            }

        }


        /// <summary>
        /// Looks up the row by ID and removes it within the same context, then saves.
        /// </summary>
        public bool DeleteEntityProductSetting(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                db.PI_EntityProduct.Remove((from a in db.PI_EntityProduct where a.ID == ID select a).FirstOrDefault());
                db.SaveChanges();
                return true;
            }

        }

        /// <summary>
        /// Lists the id and name of the entities assigned to the user through PI_UserEntity.
        /// Deleted entities are not filtered out.
        /// </summary>
        public List<LORLARIA.Entity.Entity> GetAllEntity(int userId)
        {
            try
            {

                List<LORLARIA.Entity.Entity> lstEntity = new List<LORLARIA.Entity.Entity>();


                using (pidevEntities db = new pidevEntities())
                {
                    var query = (from PE in db.PI_Entity select PE);
                    // The join yields one result per assignment row, so an entity assigned twice
                    // to the user appears twice.
                    lstEntity = query.Join(db.PI_UserEntity, PE => PE.ID, UE => UE.ID_PI_Entity,
                                         (PE, UE) => new { PE, UE }).Where(h => h.UE.EmployeeId_CH_tblEmployeeBasics == userId).Select(h => new Entity.Entity { ID = h.PE.ID, Name = h.PE.Name }).ToList();
                }

                return lstEntity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// The technician (employee) set on the entity; null when none is set.
        /// </summary>
        public EntityProductUsers GetUserDetails(long EntityId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The inner join on the technician column also yields null when the entity id is
                // unknown.
                return (from a in db.PI_Entity
                        join e in db.CH_tblEmployeeBasics on a.EmployeeId_CH_tblEmployeeBasics_Technico equals e.EmployeeId
                        where a.ID == EntityId
                        select new EntityProductUsers { EmployeeId = e.EmployeeId, EmployeeName = e.EmployeeName }).FirstOrDefault();
            }
        }

    }
}
