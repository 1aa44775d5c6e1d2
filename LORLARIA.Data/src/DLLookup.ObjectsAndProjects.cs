/*
 * Serves paged pick lists of a client's employees, entities, objects, project codes, products,
 * checklists and inspection codes, and paged grids of a contract's asset categories, brands and
 * assets. Each method opens its own pidevEntities context and composes a deferred query: a base
 * filter, then conditions for id arguments above zero, a user-access helper where one is called,
 * and the text filter. Most then count matches into recordCount, order, skip and take a page, and
 * project into Lookup or grid entries, calling ToList before the context is disposed. Two
 * entity-kind lookups share GetAllLookUpEntityOfKind; two object lists share SelectEstablishments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// The paged lookups of employees, entities, objects, projects and products, and the asset and
    /// contract grids. Like the other lookups, a null or blank filterCondition means
    /// no text filter, recordCount is the total of the matches before paging and pageIndex is
    /// zero-based.
    /// </summary>
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// The client's active employees, like GetAllLookupEmployees, narrowed to those linked to
        /// the entity pParentID and to the organisation unit pParentID1 when either is above zero.
        /// </summary>
        public List<Lookup> GetAllLookupAuditEmployees(int clientId, int languageId, int verticalId, long pParentID, long pParentID1, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            // Each call uses its own context. The query is deferred and runs only at Count and
            // ToList, and both happen before the context is disposed at the end of the block.
            using (pidevEntities db = new pidevEntities())
            {
                // The base set is active employees joined to CompanyUsers, so only employees with
                // a company-user row for clientId remain; the join matches EmployeeId to the
                // company user's employee column.
                var model = from EB in db.CH_tblEmployeeBasics
                            join CU in db.CompanyUsers
                                on EB.EmployeeId equals CU.EmployeeId_CH_tblEmployeeBasics
                            where EB.IsActive == true && CU.ClientID_CH_tblClientBasic == clientId
                            select EB;
                if (pParentID > 0)
                {
                    // Any is used rather than a join, so each employee stays a single row however
                    // many PI_UserEntity links match, and the count and paging see one row per
                    // employee.
                    model = model.Where(a => db.PI_UserEntity.Any(UE => UE.EmployeeId_CH_tblEmployeeBasics == a.EmployeeId && UE.ID_PI_Entity == pParentID));
                }
                if (pParentID1 > 0)
                {
                    // Both filters may apply together: with pParentID 4 and pParentID1 9, an
                    // employee must be linked to entity 4 and also sit in organisation unit 9. A
                    // value of zero or less skips that condition.
                    model = model.Where(a => db.PI_EmployeeOrgHierarchy.Any(EO => EO.EmployeeId_ch_tblEmployeeBasics == a.EmployeeId && EO.ID_PI_OrgHierarchy == pParentID1));
                }
                // The blank test trims, but the text matched below is the untrimmed
                // filterCondition, so surrounding spaces stay part of the searched substring.
                // Null, empty or all-space input adds no filter.
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    // Lower-casing both sides makes the match case-insensitive. Contains matches
                    // anywhere in the name, so 'ana' finds both 'Joana' and 'Anabela'.
                    model = model.Where(a => a.EmployeeName.ToLower().Contains(filterCondition.ToLower()));
                }
                // The count is taken before paging, so recordCount is the total of all matches.
                // For example, 35 employees with pageSize 10 give four pages, and the last one
                // holds five rows.
                recordCount = model.Count();
                // Sorting by name gives every page a fixed slice of one order, so moving between
                // pages neither repeats nor skips rows.
                model = model.OrderBy(a => a.EmployeeName);
                // pageIndex is zero-based: pageIndex 2 with pageSize 10 skips 20 rows and returns
                // rows 21 to 30. A pageSize of 0 returns an empty list while recordCount still
                // holds the total.
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {
                    Description = a.EmployeeName,
                    Value = a.EmployeeId
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The client's entities the user may see that are linked to the product pParentID; zero
        /// or less lists every entity linked to any product.
        /// </summary>
        public List<Lookup> GetAllLookUpProductEntity(int clientId, int languageId, int verticalId, int userId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // An entity is kept only when it has an enterprise row for clientId, is not
                // deleted and has at least one PI_EntityProduct row. With pParentID above zero
                // that row must be for product pParentID; otherwise any product qualifies.
                var model = from EN in db.PI_Entity
                            join EE in db.EnterpriseEntities
                                on EN.ID equals EE.ID_PI_Entity
                            where EE.ClientID_CH_tblClientBasic == clientId && EN.IsDeleted == false
                            && db.PI_EntityProduct.Any(EP => EP.ID_PI_Entity == EN.ID && (pParentID <= 0 || EP.PIServiceTypeId_PI_TblMasterServiceType == pParentID))
                            select EN;
                // ApplyUserEntityAccess is applied to the composed query for userId before the
                // text filter and the count, so recordCount counts only what remains after it.
                model = ApplyUserEntityAccess(model, userId);
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Name.ToLower().Contains(filterCondition.ToLower()));
                }
                // The total is taken before the name-ordered page is cut. Value carries the entity
                // ID and Description carries its Name.
                recordCount = model.Count();
                model = model.OrderBy(a => a.Name);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {
                    Description = a.Name,
                    Value = a.ID
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The objects the user may see, by name; a positive parentId keeps the objects of that
        /// entity.
        /// </summary>
        public List<Lookup> GetAllLookUpObject(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // The starting set is every object (establishment) not marked deleted. No clientId
                // condition is applied here, so the rows left are those ApplyUserObjectAccess
                // keeps for userId, narrowed further by the filters below.
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false
                            select ES;
                model = ApplyUserObjectAccess(model, userId);
                if (parentId > 0)
                {
                    // The entity filter applies after the access step, and each entry's ParentId
                    // carries the same ID_PI_Entity.
                    model = model.Where(a => a.ID_PI_Entity == parentId);
                }
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.NameofEstablishment.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.NameofEstablishment);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {
                    Description = a.NameofEstablishment,
                    Value = a.ID,
                    ParentId = a.ID_PI_Entity
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The codes of the client's projects that are not deleted; a positive ParentID keeps the
        /// projects of that product and a positive parentId1 those of that entity.
        /// </summary>
        public List<Lookup> GetAllProjectCodes(int ClientId, int LanguageID, int VerticalID, long ParentID, long parentId1, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // ProjectCode != null is part of the base filter because the code is both the
                // searched text and the Description, so a project without a code never appears.
                var model = from PB in db.CH_tblProjectBasics
                            where PB.ClientId == ClientId && PB.IsDeleted == false && PB.ProjectCode != null
                            select PB;
                if (ParentID > 0)
                {
                    // ParentID is matched to the project's PIServiceTypeID. ParentID 3 with
                    // parentId1 0 lists every non-deleted project of product 3 for the client,
                    // across all entities.
                    model = model.Where(a => a.PIServiceTypeID == ParentID);
                }
                if (parentId1 > 0)
                {
                    model = model.Where(a => a.EntityId_PI_Entity == parentId1);
                }
                if (!string.IsNullOrEmpty(FilterCondition?.Trim()))
                {
                    model = model.Where(a => a.ProjectCode.ToLower().Contains(FilterCondition.ToLower()));
                }
                RecordCount = model.Count();
                // Codes are ordered as strings, so 'A-10' sorts before 'A-2'. RecordCount was
                // already set from the unpaged, filtered set.
                model = model.OrderBy(a => a.ProjectCode);
                lstLookup = model.Skip(PageIndex * PageSize).Take(PageSize).Select(a => new Lookup
                {
                    Description = a.ProjectCode,
                    Value = a.ProjectId
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The objects of the project ParentID that are not deleted, by name; Value is the object
        /// (establishment) id.
        /// </summary>
        public List<Lookup> GetAllObjectsinProject(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // EstablishmentID != null keeps out project-object rows that point at no object,
                // since the projection reads EstablishmentID.Value. ParentID is always applied, so
                // a ParentID of zero selects only rows with project id zero, not every project.
                var model = from PO in db.CH_tblProjectObjects
                            where PO.ProjectId == ParentID && PO.IsDeleted == false && PO.EstablishmentID != null
                            select PO;
                if (!string.IsNullOrEmpty(FilterCondition?.Trim()))
                {
                    // The search runs on the ObjectName stored on the project-object row, not on
                    // the establishment's own name.
                    model = model.Where(a => a.ObjectName.ToLower().Contains(FilterCondition.ToLower()));
                }
                RecordCount = model.Count();
                model = model.OrderBy(a => a.ObjectName);
                lstLookup = model.Skip(PageIndex * PageSize).Take(PageSize).Select(a => new Lookup
                {
                    Description = a.ObjectName,
                    Value = a.EstablishmentID.Value
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The objects the user may see with their object type: a positive ProjectID keeps the objects
        /// of that project, a positive parentId those of that entity and a positive objectTypeId
        /// those of that object type.
        /// </summary>
        public List<ObjectLookup> GetLookUpObjects(int clientId, int languageId, int verticalId, int userId, long ProjectID, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount, int objectTypeId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false
                            select ES;
                // The access step runs first, then each optional filter in turn, all combined with
                // AND. ProjectID 12, parentId 4 and objectTypeId 2 together keep only type-2
                // objects of entity 4 that are in project 12.
                model = ApplyUserObjectAccess(model, userId);
                if (ProjectID > 0)
                {
                    // Project membership is tested with Any, so an object listed twice in the same
                    // project still yields one entry. Deleted project-object rows do not count as
                    // membership.
                    model = model.Where(a => db.CH_tblProjectObjects.Any(PO => PO.ProjectId == ProjectID && PO.EstablishmentID == a.ID && PO.IsDeleted == false));
                }
                if (parentId > 0)
                {
                    model = model.Where(a => a.ID_PI_Entity == parentId);
                }
                if (objectTypeId > 0)
                {
                    // objectTypeId, the last parameter, is compared with
                    // NaturezaId_CH_tblMastNatureza; the same column is returned as
                    // InstallationTypeId in each ObjectLookup.
                    model = model.Where(a => a.NaturezaId_CH_tblMastNatureza == objectTypeId);
                }
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.NameofEstablishment.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.NameofEstablishment);
                // Paging is applied inside the query comprehension, so only one page of rows is
                // projected and loaded. The list is returned from inside the using block after
                // ToList has run.
                return (from ES in model.Skip(pageIndex * pageSize).Take(pageSize)
                        select new ObjectLookup
                        {
                            Description = ES.NameofEstablishment,
                            Value = ES.ID,
                            InstallationTypeId = ES.NaturezaId_CH_tblMastNatureza
                        }).ToList();
            }
        }

        /// <summary>
        /// The client's active checklists that are not templates, by name; a positive ParentID1
        /// keeps the checklists of that product.
        /// </summary>
        public List<Lookup> GetLookupActiveChecklist(int clientId, int languageId, int verticalId, long ParentID1)
        {
            using (pidevEntities _db = new pidevEntities())
            {
                // Checklists (CH_tblMastserviceType rows) reach the client only through their
                // product in PI_TblMasterServiceType. An IsTemplate of null counts as not a
                // template, and only rows with Active true are kept.
                var row = (from C in _db.CH_tblMastserviceType
                           join P in _db.PI_TblMasterServiceType on C.PIServiceTypeId equals P.PIServiceTypeId
                           where P.ClientID_CH_tblClientBasic == clientId
                           && (C.IsTemplate == null || C.IsTemplate == false)
                           && C.Active == true
                           select C);
                if (ParentID1 > 0)
                {
                    row = row.Where(a => a.PIServiceTypeId == ParentID1);
                }
                // There is no paging or count here. Distinct removes repeated (Description, Value,
                // ParentId) combinations before sorting by description, and ParentId carries each
                // checklist's product id.
                return row.Select(a => new Lookup() { Description = a.ServiceType, Value = a.ServiceTypeId, ParentId = a.PIServiceTypeId }).Distinct().OrderBy(a => a.Description).ToList();
            }
        }

        /// <summary>
        /// The objects of the cluster ParentID that the user may see, by name.
        /// </summary>
        public List<Lookup> GetAllLookupClusterObjects(int clientId, int languageId, int verticalId, int userId, long ParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // ParentID is compared directly with the cluster column, with no above-zero guard,
                // so zero or a negative value does not widen the list to every cluster.
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false && ES.ID_PI_Cluster == ParentID
                            select ES;
                // Access filtering comes after the cluster filter and before the text filter, and
                // recordCount counts what survives all three.
                model = ApplyUserObjectAccess(model, userId);
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.NameofEstablishment.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.NameofEstablishment);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {
                    Description = a.NameofEstablishment,
                    Value = a.ID
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The products of the entity parentId that are also assigned to the user; IsDefault is
        /// the entity's default flag.
        /// </summary>
        public List<Lookup> GetAllLookupEntityProducts(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // A product is kept when it is linked to entity parentId through PI_EntityProduct,
                // belongs to clientId and has a CH_tblEmployeeServices row for userId. Any keeps
                // that last check from multiplying rows when the employee has several service rows
                // for the product.
                var query = (from P in entityContext.PI_TblMasterServiceType
                             join EP in entityContext.PI_EntityProduct on P.PIServiceTypeId equals EP.PIServiceTypeId_PI_TblMasterServiceType
                             where EP.ID_PI_Entity == parentId && P.ClientID_CH_tblClientBasic == clientId
                             && entityContext.CH_tblEmployeeServices.Any(ES => ES.EmployeeId == userId && ES.ID_PI_TblMasterServiceType == P.PIServiceTypeId)
                             select new { P, EP });
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    query = query.Where(a => a.P.Description.ToLower().Contains(filterCondition.ToLower()));
                recordCount = query.Count();
                // The join row EP supplies IsDefault, so the flag is the entity-product setting,
                // while ParentId is the product's ID_AttributesFamily. For example, product 7
                // marked default for entity 4 returns IsDefault true when parentId is 4.
                return query.OrderBy(a => a.P.Description)
                            .Skip(pageIndex * pageSize).Take(pageSize)
                            .Select(a => new Lookup()
                            {
                                Description = a.P.Description,
                                Value = a.P.PIServiceTypeId,
                                IsDefault = a.EP.IsDefault,
                                ParentId = a.P.ID_AttributesFamily,
                            }).ToList();
            }
        }

        /// <summary>
        /// Like GetAllLookupUsersProducts, without the products that raise non-conformity tasks
        /// (IsTaskProduct).
        /// </summary>
        public List<Lookup> GetAllUsersProductswithoutNc(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // The product is joined to the user's CH_tblEmployeeServices rows, so IsDefault
                // here is the employee-service flag. A null IsTaskProduct counts as false, so only
                // products with IsTaskProduct true are excluded.
                var query = (from P in entityContext.PI_TblMasterServiceType
                             join ES in entityContext.CH_tblEmployeeServices on P.PIServiceTypeId equals ES.ID_PI_TblMasterServiceType
                             where ES.EmployeeId == userId && P.ClientID_CH_tblClientBasic == clientId && (P.IsTaskProduct == null || P.IsTaskProduct == false)
                             orderby P.Description
                             select new { P, ES });
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    query = query.Where(a => a.P.Description.ToLower().Contains(filterCondition.ToLower()));
                // LongCount gives the total over the joined product and service rows left after
                // the text filter.
                recordCount = query.LongCount();
                return query.Skip(pageIndex * pageSize).Take(pageSize)
                            .Select(a => new Lookup()
                            {
                                Description = a.P.Description,
                                Value = a.P.PIServiceTypeId,
                                IsDefault = a.ES.IsDefault,
                                ParentId = a.P.ID_AttributesFamily,
                            }).Distinct().ToList();
            }
        }

        /// <summary>
        /// The codes of the inspections (schedules) of the object parentId, newest first.
        /// </summary>
        public List<Lookup> GetAllLookUpInspectionCodeBasedOnObject(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // Inspections reach the object through CH_tblProjectObjects and reach the client
                // through the project in CH_tblProjectBasics. Schedules without a Code are left
                // out, since the code is the Description.
                var model = from AG in db.CH_tblAgendamentor
                            join PO in db.CH_tblProjectObjects on AG.ProjectObjectId equals PO.ProjectObjectId
                            join PB in db.CH_tblProjectBasics on PO.ProjectId equals PB.ProjectId
                            where PO.EstablishmentID == parentId && PB.ClientId == clientId && AG.Code != null
                            select AG;
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Code.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                // Rows are ordered by descending AgendamentorId, so with ids 40, 41 and 55 the
                // first page starts with 55.
                model = model.OrderByDescending(a => a.AgendamentorId);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {
                    Description = a.Code,
                    Value = a.AgendamentorId
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The client's entities of a distributor entity type ("D") that the user may see.
        /// </summary>
        public List<Lookup> GetAllLookUpDistributor(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // parentId is passed on; when it is above zero, it keeps only entities of that entity
            // type id within the distributor kind.
            return GetAllLookUpEntityOfKind(clientId, userId, "D", parentId, filterCondition, pageSize, pageIndex, ref recordCount);
        }

        /// <summary>
        /// The client's entities of a client (commercial) entity type ("C") that the user may see;
        /// a positive parentId keeps that entity type.
        /// </summary>
        public List<Lookup> GetAllLookUpEntityCommercial(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // This uses the same helper as the distributor lookup, with kind "C"; languageId and
            // verticalId are not passed on.
            return GetAllLookUpEntityOfKind(clientId, userId, "C", parentId, filterCondition, pageSize, pageIndex, ref recordCount);
        }

        /// <summary>
        /// The client's entities whose entity type has the given kind, as GetAllLookUpEntity
        /// lists them.
        /// </summary>
        private List<Lookup> GetAllLookUpEntityOfKind(int clientId, int userId, string entityKind, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // The entity type join tests the kind letter in ET.EntityType, and an entity
                // without a matching PI_EntityType row drops out. EnterpriseEntities ties the
                // entity to clientId.
                var model = from EN in db.PI_Entity
                            join EE in db.EnterpriseEntities
                                on EN.ID equals EE.ID_PI_Entity
                            join ET in db.PI_EntityType on EN.ID_PI_EntityType equals ET.ID
                            where EE.ClientID_CH_tblClientBasic == clientId && EN.IsDeleted == false && ET.EntityType == entityKind
                            select EN;
                model = ApplyUserEntityAccess(model, userId);
                if (parentId > 0)
                {
                    // parentId narrows the list to one entity type id. A type id of another kind
                    // gives an empty list, because the kind condition above still applies.
                    model = model.Where(a => a.ID_PI_EntityType == parentId);
                }
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Name.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.Name);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {
                    Description = a.Name,
                    Value = a.ID
                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// The client's products linked to the entity pParentID (every product of the client when
        /// it is zero or less), with the entity's default flag.
        /// </summary>
        public List<Lookup> GetAllLookUpInspectionProduct(int clientId, int languageId, int verticalId, int userId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // With pParentID zero or less, the entity condition is true for every row, so each
                // product appears once per PI_EntityProduct link before Distinct.
                var query = (from P in entityContext.PI_TblMasterServiceType
                             join EP in entityContext.PI_EntityProduct on P.PIServiceTypeId equals EP.PIServiceTypeId_PI_TblMasterServiceType
                             where P.ClientID_CH_tblClientBasic == clientId && (pParentID <= 0 || EP.ID_PI_Entity == pParentID)
                             select new { P, EP });
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    query = query.Where(a => a.P.Description.ToLower().Contains(filterCondition.ToLower()));
                // Distinct compares the whole projected entry, so a product linked to two entities
                // collapses to one row only when both links have the same IsDefault. Product 7,
                // default for entity A but not for B, gives two rows when pParentID is 0.
                var products = query.Select(a => new Lookup()
                {
                    Description = a.P.Description,
                    Value = a.P.PIServiceTypeId,
                    IsDefault = a.EP.IsDefault,
                    ParentId = a.P.ID_AttributesFamily,
                }).Distinct();
                // The count is taken after Distinct, so recordCount matches the rows that paging
                // can return.
                recordCount = products.Count();
                return products.OrderBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// The result descriptions (approved, pending, failed...) of the checklist parentId; Type
        /// holds the result type code. clientId is not needed to find them.
        /// </summary>
        public List<Lookup> GetReportAnswerType(long parentId, long? clientId)
        {
            using (pidevEntities objContext = new pidevEntities())
            {
                // Results are ordered by ResultType only. ParentId repeats parentId in each entry,
                // and the nullable clientId argument takes no part in the query.
                return objContext.PI_ResultDescription.Where(RD => RD.ServiceTypeId_CH_tblMastServiceType == parentId)
                    .OrderBy(RD => RD.ResultType)
                    .Select(RD => new Lookup { Description = RD.DisplayValue, Value = RD.ID, Type = RD.ResultType, ParentId = parentId }).ToList();
            }
        }

        /// <summary>
        /// The objects the user may see that can be the parent of an object of type ObjectTypeId:
        /// objects of another type that have no parent themselves, by name.
        /// </summary>
        public List<Lookup> GetParentObjects(int clientId, int languageId, int verticalId, int userId, long ObjectTypeId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Candidates exclude every object of type ObjectTypeId and any object that has a
                // ParentId, so only top-level objects of other types are offered. The list is
                // neither paged nor counted.
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false && ES.ParentId == null && ES.NaturezaId_CH_tblMastNatureza != ObjectTypeId
                            select ES;
                model = ApplyUserObjectAccess(model, userId);
                return model.OrderBy(a => a.NameofEstablishment).Select(a => new Lookup
                {
                    Description = a.NameofEstablishment,
                    Value = a.ID,
                    ParentId = a.ID_PI_Entity
                }).ToList();
            }
        }

        /// <summary>
        /// The client's active checklists of the product parentId (every product when zero or
        /// less) as Checklist entries; templates come only with isIncludeTemplate true. With an
        /// objectId the object's default checklist setting gives IsDefault.
        /// </summary>
        public List<Checklist> GetAllCustomChecklist(int clientId, int languageId, int verticalId, int userId, int parentId, bool isIncludeTemplate, long objectId)
        {
            using (pidevEntities _db = new pidevEntities())
            {
                // The base set is the client's active checklists, reached through their product;
                // the template and product filters below are each optional.
                var row = (from C in _db.CH_tblMastserviceType
                           join P in _db.PI_TblMasterServiceType on C.PIServiceTypeId equals P.PIServiceTypeId
                           where P.ClientID_CH_tblClientBasic == clientId && C.Active == true
                           select C);
                if (!isIncludeTemplate)
                {
                    row = row.Where(a => a.IsTemplate == null || a.IsTemplate == false);
                }
                if (parentId > 0)
                {
                    row = row.Where(a => a.PIServiceTypeId == parentId);
                }
                // The list starts empty, so with objectId zero or less no checklist is marked
                // default.
                List<int?> defaultChecklists = new List<int?>();
                if (objectId > 0)
                {
                    // The default settings are loaded into memory as a list of checklist ids. For
                    // example, an object with default settings for checklists 5 and 9 yields {5,
                    // 9}.
                    defaultChecklists = _db.PI_ObjectChecklistSetting.Where(OS => OS.ID_PI_Establishment == objectId && OS.IsDefault == true).Select(OS => OS.ServiceTypeId_CH_tblMastServiceType).ToList();
                }
                // ToList runs the query first, so the Select that follows runs in memory, where
                // the list Contains and the ?? are plain C#. With {5, 9} only checklists 5 and 9
                // get IsDefault true, and a null product id becomes ProductId 0.
                return row.OrderBy(a => a.ServiceType).ToList().Select(a => new Checklist
                {
                    ID = a.ServiceTypeId,
                    Description = a.ServiceType,
                    ProductId = a.PIServiceTypeId ?? 0,
                    Duration = a.Carga,
                    IsTemplate = a.IsTemplate,
                    IsDefault = defaultChecklists.Contains(a.ServiceTypeId)
                }).ToList();
            }
        }

        /// <summary>
        /// The producers (entities) that have active assets in the asset category parentId, by
        /// name; every category when zero or less.
        /// </summary>
        public List<AssetCategoryEntities> GetAllAssetCategoryEntitiesPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // Assets reach the client and vertical through BUSINESSVERTICALS. Only active
                // assets of entities that are not deleted count, and a parentId of zero or less
                // accepts every asset category.
                var list = (from AM in entityContext.PI_AssetMaster
                            join EN in entityContext.PI_Entity on AM.ID_PI_Entity equals EN.ID
                            join BV in entityContext.BUSINESSVERTICALS on AM.ID_BusinessVerticals equals BV.ID
                            where BV.ID_CLIENTBASIC == clientId && BV.ID_VERTICALS == verticalId && AM.Active == true && EN.IsDeleted == false
                            && (parentId <= 0 || AM.ID_PI_AssetCategory == parentId)
                            select new AssetCategoryEntities
                            {
                                // Distinct runs over ID, Description and ID_PI_AssetCategory
                                // together, so with parentId 0 an entity with active assets in
                                // categories 2 and 3 appears twice, once per category.
                                ID = EN.ID,
                                Description = EN.Name,
                                ID_PI_AssetCategory = AM.ID_PI_AssetCategory
                            }).Distinct();
                if (!String.IsNullOrEmpty(filterCondition))
                    list = list.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                // recordCount counts the distinct rows left after the text filter, and ordering by
                // Description comes before paging.
                recordCount = list.Count();
                return list.OrderBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// The asset categories of the assets in the contract parentId, by description.
        /// </summary>
        public List<AssetCategory> GetAllAssetCategoryContractsPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // Rows come from the contract's asset links. clientId, verticalId and parentId are
                // copied into every entry, but only parentId selects rows.
                var list = (from CA in entityContext.PI_ContractAssets
                            join AM in entityContext.PI_AssetMaster on CA.ID_PI_AssetMaster equals AM.ID
                            join AC in entityContext.PI_AssetCategory on AM.ID_PI_AssetCategory equals AC.ID
                            where CA.ID_PI_ContractMaster == parentId
                            select new AssetCategory
                            {
                                // Distinct collapses the many assets of one category into a single
                                // entry, since every value copied here is the same for a given
                                // category within one contract.
                                ID = AC.ID,
                                Code = AC.Code,
                                Description = AC.Description,
                                Active = AC.Active,
                                ClientID = clientId,
                                VerticalID = verticalId,
                                ContractID = parentId
                            }).Distinct();
                if (!String.IsNullOrEmpty(filterCondition))
                    list = list.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                recordCount = list.Count();
                return list.OrderBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// The brands of the assets in the contract parentId, with their producer, by description.
        /// </summary>
        public List<Brand> GetAllAssetBrandContractsPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // PI_Entity is joined with DefaultIfEmpty, so a brand with no producer entity
                // still appears, with EntityName null. The asset and brand joins are inner, so
                // assets without a brand are left out.
                var list = (from CA in entityContext.PI_ContractAssets
                            join AM in entityContext.PI_AssetMaster on CA.ID_PI_AssetMaster equals AM.ID
                            join BR in entityContext.PI_Brand on AM.ID_PI_Brand equals BR.ID
                            join EN in entityContext.PI_Entity on BR.ID_PI_Entity equals EN.ID into ENJ
                            from EN in ENJ.DefaultIfEmpty()
                            where CA.ID_PI_ContractMaster == parentId
                            select new Brand
                            {
                                // Distinct gives one entry per brand in the contract, even when
                                // several of its assets use that brand.
                                ID = BR.ID,
                                Description = BR.Description,
                                ID_PI_Entity = BR.ID_PI_Entity,
                                EntityName = EN.Name,
                                ClientID_CH_tblClientBasic = BR.ClientID_CH_tblClientBasic,
                                ID_BusinessVerticals = BR.ID_BusinessVerticals,
                                VerticalID = verticalId,
                                ContractID = parentId
                            }).Distinct();
                if (!String.IsNullOrEmpty(filterCondition))
                    list = list.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                recordCount = list.Count();
                return list.OrderBy(a => a.Description).Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// The assets of the contract parentId with their category, brand, producer, object and
        /// certification, by asset description.
        /// </summary>
        public List<ContractAssets> GetAllContractAssetsPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities entityContext = new pidevEntities())
            {
                // There is one entry per contract asset row. Asset master and contract master are
                // inner joins, while the seal join is a left join, so an asset without a seal has
                // SealType null.
                var list = (from CA in entityContext.PI_ContractAssets
                            join AM in entityContext.PI_AssetMaster on CA.ID_PI_AssetMaster equals AM.ID
                            join CM in entityContext.PI_ContractMaster on CA.ID_PI_ContractMaster equals CM.ID
                            join AS in entityContext.PI_AssetSeals on CA.ID_PI_AssetSeals equals AS.ID into ASJ
                            from AS in ASJ.DefaultIfEmpty()
                            where CA.ID_PI_ContractMaster == parentId
                            select new ContractAssets
                            {
                                // No Distinct is applied, so recordCount equals the number of
                                // matching contract asset rows after the description filter.
                                ID = CA.ID,
                                ID_PI_ContractMaster = CA.ID_PI_ContractMaster,
                                ID_PI_AssetMaster = CA.ID_PI_AssetMaster,
                                ID_PI_AssetSeals = CA.ID_PI_AssetSeals,
                                ID_PI_AssetCategory = AM.ID_PI_AssetCategory,
                                ID_PI_Entity = AM.ID_PI_Entity,
                                ID_PI_Brand = AM.ID_PI_Brand,
                                ID_PI_Establishment = AM.ID_PI_Establishment,
                                Active = CA.Active,
                                ValidTo = CA.ValidTo,
                                SignatureDate = CM.SignatureDate,
                                SealRemovalDate = CA.Seal_Removal_Date,
                                SealType = AS.SealsCode,
                                AssetDescription = AM.Description,
                                AssetName = AM.AssetName,
                                AssetCode = AM.Code,
                                LicenseNumber = CA.AssetLicenceNumber,
                                CertificationLevel = CA.ID_PI_CertificationLevel,
                                CertificationDesc = CA.Certification_Desc,
                                AssetStatus = CA.Status,
                                ContractToDate = CA.ContractToDate,
                                ContractNumber = CM.ContractNumber,
                                ContractName = CM.ContractName
                            });
                if (!String.IsNullOrEmpty(filterCondition))
                    list = list.Where(a => a.AssetDescription.ToLower().Contains(filterCondition.ToLower()));
                recordCount = list.Count();
                return list.OrderBy(a => a.AssetDescription).Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// The objects the user may choose as the parent of the object ObjectId: objects of the
        /// entity parentId (every entity when zero or less) other than ObjectId itself, of the type
        /// ObjectType when it is above zero; isShowParentObject true keeps only objects that have
        /// no parent themselves.
        /// </summary>
        public List<Establishment> GetAllParentObjectPartialView(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, Nullable<long> ObjectId, int ObjectType, Nullable<bool> isShowParentObject, ref long recordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // A null ObjectId becomes 0, so the ES.ID exclusion removes nothing unless an
                // object has id 0. With ObjectId 15, object 15 cannot be offered as its own
                // parent.
                long objectId = ObjectId ?? 0;
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false && ES.ID != objectId
                            select ES;
                model = ApplyUserObjectAccess(model, userId);
                if (parentId > 0)
                {
                    model = model.Where(a => a.ID_PI_Entity == parentId);
                }
                if (ObjectType > 0)
                {
                    model = model.Where(a => a.NaturezaId_CH_tblMastNatureza == ObjectType);
                }
                // A null isShowParentObject is treated like false, which keeps objects that
                // already have a parent.
                if (isShowParentObject == true)
                {
                    model = model.Where(a => a.ParentId == null);
                }
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.NameofEstablishment.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.NameofEstablishment);
                // A pageSize of zero or less returns every match instead of a page, whereas the
                // lookups that always call Take return nothing for pageSize 0. recordCount is the
                // same either way.
                if (pageSize > 0)
                {
                    model = model.Skip(pageIndex * pageSize).Take(pageSize);
                }
                // SelectEstablishments adds the entity, type and parent names to the ordered rows
                // and loads them while db is still open.
                return SelectEstablishments(db, model);
            }
        }

        /// <summary>
        /// The objects of the project ProjectID that have no inspection scheduled yet, by name: a
        /// positive parentId keeps those of that entity, ObjectId that object alone and a positive
        /// objectTypeId that object type.
        /// </summary>
        public List<Establishment> GetUnScheduledObjects(int clientId, int languageId, int verticalId, int userId, long ProjectID, long parentId, string filterCondition, ref long recordCount, Nullable<long> ObjectId, int objectTypeId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // An object counts as unscheduled when it has a non-deleted project-object row in
                // ProjectID and no CH_tblAgendamentor row points at that project-object id. An
                // object listed twice in the project with only one row scheduled still qualifies
                // through the other row.
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false
                            && db.CH_tblProjectObjects.Any(PO => PO.ProjectId == ProjectID && PO.EstablishmentID == ES.ID && PO.IsDeleted == false
                                && !db.CH_tblAgendamentor.Any(AG => AG.ProjectObjectId == PO.ProjectObjectId))
                            select ES;
                model = ApplyUserObjectAccess(model, userId);
                if (parentId > 0)
                {
                    model = model.Where(a => a.ID_PI_Entity == parentId);
                }
                // ObjectId narrows the list to a single object only when it has a value above
                // zero; a null or zero ObjectId leaves the list open.
                if (ObjectId.HasValue && ObjectId.Value > 0)
                {
                    model = model.Where(a => a.ID == ObjectId.Value);
                }
                if (objectTypeId > 0)
                {
                    model = model.Where(a => a.NaturezaId_CH_tblMastNatureza == objectTypeId);
                }
                // The two tests together equal the trimmed blank check used in the other lookups:
                // null, empty and all-space filters add nothing.
                if (!string.IsNullOrEmpty(filterCondition) && !string.IsNullOrEmpty(filterCondition.Trim()))
                {
                    model = model.Where(a => a.NameofEstablishment.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                // There is no paging here: every match is returned, ordered by object name.
                return SelectEstablishments(db, model.OrderBy(a => a.NameofEstablishment));
            }
        }

        /// <summary>
        /// Establishment entries for the objects of the query, with their entity name, object type
        /// and parent name.
        /// </summary>
        private List<Establishment> SelectEstablishments(pidevEntities db, IQueryable<PI_Establishment> model)
        {
            // The caller's query, already filtered, ordered and possibly paged, is joined here, so
            // the same enrichment serves both paged and unpaged callers. The inner join on
            // PI_Entity keeps only objects whose entity row exists.
            return (from ES in model
                    join EN in db.PI_Entity on ES.ID_PI_Entity equals EN.ID
                    join NT in db.CH_tblMastNatureza on ES.NaturezaId_CH_tblMastNatureza equals (int?)NT.NaturezaId into NTJ
                    from NT in NTJ.DefaultIfEmpty()
                    join PE in db.PI_Establishment on ES.ParentId equals (long?)PE.ID into PEJ
                    from PE in PEJ.DefaultIfEmpty()
                    select new Establishment
                    {
                        // ToList runs the query inside this helper, so it must be called while db
                        // is still open, as both callers do inside their using blocks.
                        ID = ES.ID,
                        ID_PI_Entity = ES.ID_PI_Entity,
                        EntityName = EN.Name,
                        NameofEstablishment = ES.NameofEstablishment,
                        Addresses = ES.Addresses,
                        PostalCode = ES.PostalCode,
                        Location = ES.Location,
                        NIF = ES.NIF,
                        NaturezaId_CH_tblMastNatureza = ES.NaturezaId_CH_tblMastNatureza,
                        ObjectTypeDescription = NT.Description,
                        ParentId = ES.ParentId,
                        ParentObjectname = PE.NameofEstablishment,
                        ParentObjectTypeId = PE.NaturezaId_CH_tblMastNatureza,
                        IsDeleted = ES.IsDeleted
                    }).ToList();
        }
    }
}
