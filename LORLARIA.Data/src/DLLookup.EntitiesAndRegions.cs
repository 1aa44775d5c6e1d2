/*
 * Builds paged lists of description/value pairs for employees, entity types, entities, entity and
 * establishment NIFs, brand entities, countries and regions. Every method opens its own
 * pidevEntities context and composes one LINQ query. Most methods scope that query to clientId,
 * and some then apply the userId access helpers, a positive parentId and a case-insensitive text
 * filter. Each method then stores the filtered total in recordCount and returns one ordered page
 * of pageSize rows starting at pageIndex * pageSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Lists active employees linked to the client through CompanyUsers, with the employee name
        /// as Description and the employee id as Value; parentId does not affect this query.
        /// </summary>
        public List<Lookup> GetAllLookupEmployees(int clientId, int languageId, int verticalId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            // The context lives only for this using block, so the query has to run through ToList
            // inside it, before db is disposed.
            using (pidevEntities db = new pidevEntities())
            {
                var model = from EB in db.CH_tblEmployeeBasics
                            join CU in db.CompanyUsers
                                on EB.EmployeeId equals CU.EmployeeId_CH_tblEmployeeBasics
                            where EB.IsActive == true && CU.ClientID_CH_tblClientBasic == clientId
                            select EB;
                // A null, blank or whitespace-only filterCondition means no text filter. The
                // untrimmed value is what gets matched, so surrounding spaces in a non-blank filter
                // stay part of the search.
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    // Both sides are lowercased, so "ana" and "ANA" match the same names.
                    model = model.Where(a => a.EmployeeName.ToLower().Contains(filterCondition.ToLower()));
                }
                // Counted after filtering but before paging, so recordCount is the total match
                // count for the pager, not the page size; for example, 45 matches with pageSize 20
                // and pageIndex 2 give recordCount 45 and a page of 5 rows.
                recordCount = model.Count();
                // Sorting before Skip/Take keeps each page's contents consistent from one call to
                // the next; the skip/take arithmetic assumes this fixed order.
                model = model.OrderBy(a => a.EmployeeName);
                // pageIndex is zero-based: pageIndex 0 skips nothing, and pageIndex 1 with
                // pageSize 10 returns rows 11 to 20 of the sorted result.
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {

                    Description = a.EmployeeName,
                    Value = a.EmployeeId

                }).ToList();
            }
            return lstLookup;
        }

       

        /// <summary>
        /// Returns every entity type of the client ordered by Description.
        /// </summary>
        public List<Lookup> GetAllLookUpEntityType(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from ET in db.PI_EntityType where ET.ClientID == clientId select ET;
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.Description);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {

                    Description = a.Description,
                    Value = a.ID

                }).ToList();
            }
            return lstLookup;
        }
        /// <summary>
        /// Lists non-deleted entities tied to the client through EnterpriseEntities and shows each
        /// as "Name - ID", so entity 17 named Alpha reads "Alpha - 17" and same-named entities
        /// remain distinguishable.
        /// </summary>
        public List<Lookup> GetAllLookUpEntity(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from EN in db.PI_Entity
                            join EE in db.EnterpriseEntities
                                on EN.ID equals EE.ID_PI_Entity
                            where EE.ClientID_CH_tblClientBasic == clientId && EN.IsDeleted == false
                            select EN;

                // ApplyUserEntityAccess's result replaces model before the parentId filter and the
                // count, so anything it narrows by userId is also reflected in recordCount.
                model = ApplyUserEntityAccess(model, userId);
                // Here parentId is an entity type id; zero or a negative value leaves entities of
                // every type in the list.
                if (parentId > 0)
                {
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

                    Description = a.Name + " - " + a.ID,
                    Value = a.ID

                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// Same selection rules as GetAllLookUpEntity, but the text filter, sort order and
        /// Description all use the entity's NIF instead of its name.
        /// </summary>
        public List<Lookup> GetAllLookUpEntityNIF(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from EN in db.PI_Entity
                            join EE in db.EnterpriseEntities
                                on EN.ID equals EE.ID_PI_Entity
                            where EE.ClientID_CH_tblClientBasic == clientId && EN.IsDeleted == false
                            select EN;

                model = ApplyUserEntityAccess(model, userId);

                // A positive parentId keeps only entities of that entity type, as in
                // GetAllLookUpEntity.
                if (parentId > 0)
                {
                    model = model.Where(a => a.ID_PI_EntityType == parentId);
                }
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.NIF.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();

                model = model.OrderBy(a => a.NIF);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {

                    Description = a.NIF,
                    Value = a.ID

                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// Same as GetAllLookUpEntityType but limited to entity types whose EntityType code is "C";
        /// userId and parentId are not used.
        /// </summary>
        public List<Lookup> GetAllLookUpEntityTypeClient(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from ET in db.PI_EntityType
                            where ET.ClientID == clientId
                                    && ET.EntityType == "C"
                            select ET;
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.Description);
                // The page is taken from the Description-sorted query, and the second OrderBy only
                // re-sorts those same rows by the same key.
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).OrderBy(a => a.Description).Select(a => new Lookup
                {

                    Description = a.Description,
                    Value = a.ID

                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// With a positive parentId this lists the entity linked to brand parentId for the client;
        /// otherwise it lists all of the client's non-deleted entities.
        /// </summary>
        public List<Lookup> GetAllLookUpBrandEntity(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                // This brand-based query filters on the brand's client column and does not check
                // EnterpriseEntities or IsDeleted.
                var model = from PB in db.PI_Brand
                            join EN in db.PI_Entity
                                on PB.ID_PI_Entity equals EN.ID
                            where PB.ClientID_CH_tblClientBasic == clientId && PB.ID == parentId
                            select EN;
                // The brand query is discarded here and replaced, not combined, so when parentId
                // is zero or negative the list is not tied to any brand.
                if (parentId <= 0)
                {
                    model = from EN in db.PI_Entity
                            join EE in db.EnterpriseEntities
                                on EN.ID equals EE.ID_PI_Entity
                            where EE.ClientID_CH_tblClientBasic == clientId && EN.IsDeleted == false
                            select EN;

                }
               
                // The access filter runs after the source query has been chosen, so it applies in
                // both the brand case and the fallback case.
                model = ApplyUserEntityAccess(model, userId);
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Name.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.Name);
                lstLookup = model.OrderBy(a => a.Name).Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {

                    Description = a.Name,
                    Value = a.ID

                }).ToList();


            }
            return lstLookup;
        }
        /// <summary>
        /// Lists non-deleted establishments by NIF, filtered through ApplyUserObjectAccess.
        /// </summary>
        public List<Lookup> GetAllLookUpObjectNIF(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from ES in db.PI_Establishment
                            where ES.IsDeleted == false
                            select ES;

                model = ApplyUserObjectAccess(model, userId);

                // Here parentId is the owning entity's id, which narrows the list to that entity's
                // establishments.
                if (parentId > 0)
                {
                    model = model.Where(a => a.ID_PI_Entity == parentId);
                }
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.NIF.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.NIF);
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {

                    Description = a.NIF,
                    Value = a.ID

                }).ToList();
            }
            return lstLookup;
        }

        /// <summary>
        /// Like the other lookups, but each row also carries the country code in SubDescription
        /// alongside the description and country id.
        /// </summary>
        public List<Lookup> GetAllLookUpCountry(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from CN in db.CH_tblMastCountry where CN.ClientID == clientId select CN;
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.Description);
                
                // The CountryCode is copied into SubDescription so callers can show or use the
                // code without another query.
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                    {

                        Description = a.Description,
                        Value = a.CountryId,
                        SubDescription = a.CountryCode

                    }).ToList();
            }
            return lstLookup;
        }
        /// <summary>
        /// Lists the client's regions ordered by Description, using RegionId as Value; parentId
        /// does not narrow the list.
        /// </summary>
        public List<Lookup> GetAllLookUpRegion(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lstLookup = new List<Lookup>();
            using (pidevEntities db = new pidevEntities())
            {
                var model = from RE in db.CH_tblMastRegions where RE.ClientID == clientId select RE;
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    model = model.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                recordCount = model.Count();
                model = model.OrderBy(a => a.Description);
                
                // Unlike the country lookup, SubDescription is not set here, so it keeps whatever
                // default Lookup gives it.
                lstLookup = model.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup
                {

                    Description = a.Description,
                    Value = a.RegionId,
                    
                }).ToList();
            }
            return lstLookup;
        }
    }
}
