/*
 * Builds description-and-value lists for selection controls by querying one entity set, sometimes
 * joined to a link table, per method. Each method opens its own pidevEntities context, composes a
 * LINQ query and runs it with ToList before the context is disposed, mapping each row to a Lookup
 * whose Value is that row's key. The paged methods share one pattern: an optional case-insensitive
 * substring filter, the filtered total written to the ref count, an ordering, and then Skip and
 * Take for the requested page. Calls keep no state between them, so they may be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORLARIA.Entity;
using System.Data.Entity;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Returns the client's active gas types, with no ordering, as description and ID pairs.
        /// </summary>
        public List<Lookup> GetAllLookupGasType(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                result = context.PI_GasType.Where(GT => GT.ClientID == clientId && GT.IsActive == true).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns one page of the client's postal codes, with the code text as the description,
        /// and writes the total number of matching codes to RecordCount.
        /// </summary>
        public List<Lookup> GetAllLookupPostalCodes(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_PostalCode.Where(PC => PC.ClientID == ClientId);
                // A FilterCondition that is null or only whitespace applies no filtering. A
                // non-blank filter is matched untrimmed, so its surrounding spaces are kept in the
                // search.
                if (!string.IsNullOrEmpty(FilterCondition?.Trim()))
                {
                    // Lower-casing both sides makes the match ignore case whatever the column
                    // collation is, so "ab" matches a code "AB12".
                    data = data.Where(a => a.Code.ToLower().Contains(FilterCondition.ToLower()));
                }


                // The count is taken after filtering but before paging, so it is the total of all
                // matches and not the page size. With 45 matches, PageSize 20 and PageIndex 2, it
                // sets 45, skips 40 rows and returns 5.
                RecordCount = data.Count();
                // LINQ to Entities rejects Skip on an unsorted query, so the ordering has to come
                // before paging. Sorting by code also keeps the pages stable from one call to the
                // next.
                data = data.OrderBy(a => a.Code);
                // PageIndex is zero-based. A PageSize of zero returns an empty list, but
                // RecordCount is still set.
                result = data.Skip(PageIndex * PageSize).Take(PageSize).Select(a => new Lookup() { Description = a.Code, Value = a.ID }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns the client's active inspection types, optionally limited to one service type.
        /// </summary>
        public List<Lookup> GetAllLookupInspectionTypes(int clientId, int languageId, int verticalId, long parentId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                // IsDefault is carried through so the caller can preselect an inspection type. No
                // ordering is applied to this list. A parentId of zero or less keeps the types of
                // every product.
                result = context.PI_RequestType.Where(RT => RT.ClientID == clientId && RT.IsActive == true && (parentId <= 0 || RT.PIServiceTypeId_PI_tblMasterServiceType == parentId)).Select(a => new Lookup() { Description = a.Description, Value = a.ID, IsDefault = a.IsDefault }).ToList();
            }

            return result;
        }
        
        /// <summary>
        /// Returns the client's active installation types sorted by description, optionally limited
        /// to one object group and filtered by text, without paging.
        /// </summary>
        public List<Lookup> GetAllLookupInstallationTypes(int clientId, int languageId, int verticalId, string filterCondition, long parentId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                IQueryable<CH_tblMastNatureza> resultQuery;
                // Only an exact zero skips the object-group restriction. Unlike the parentId check
                // for inspection types, a negative parentId takes the join branch and matches only
                // group links with that ID.
                if (parentId == 0)
                {
                    resultQuery = context.CH_tblMastNatureza.Where(NT => NT.ClientID == clientId && NT.IsActive == true);
                }
                else
                {
                    // The join through PI_ObjectGroupObjectTypes keeps only the installation types
                    // linked to object group parentId. The client and active checks are applied to
                    // the installation type side.
                    resultQuery = context.CH_tblMastNatureza.Join(context.PI_ObjectGroupObjectTypes, NT => NT.NaturezaId, OGOT => OGOT.ID_CH_tblMastNatureza, (NT, OGOT) => new { NT, OGOT }).Where(o => o.OGOT.ID_PI_ObjectGroup == parentId && o.NT.ClientID == clientId && o.NT.IsActive == true).Select(o => o.NT);
                }

                // The text filter is added after either branch is chosen, so it narrows both the
                // full list and the group-restricted list.
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    resultQuery = resultQuery.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }

                result = resultQuery.OrderBy(a => a.Description).Select(a => new Lookup() { Description = a.Description, Value = a.NaturezaId }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns one page of locations from the whole LocationMasters set, narrowed only by the
        /// optional description filter. The paging and count follow the postal-code pattern.
        /// </summary>
        public List<Lookup> GetAllLookupLocation(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                var data = context.LocationMasters.Select(RI => RI);
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    data = data.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }


                recordCount = data.Count();
                data = data.OrderBy(a => a.Description);
                result = data.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns one page of the rigs under location parentId. A location with no rigs sets
        /// recordCount to 0 and returns an empty list.
        /// </summary>
        public List<Lookup> GetAllLookupRig(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                var data = context.RigMasters.Where(RI => RI.ID_LocationMaster == parentId);
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    data = data.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }


                recordCount = data.Count();
                data = data.OrderBy(a => a.Description);
                result = data.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }

            return result;
        }
        
        /// <summary>
        /// Returns one page of object categories. Distinct is applied to whole entity rows before
        /// the filter and the count.
        /// </summary>
        public List<Lookup> GetAllLookupObjectCategory(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_ObjectCategory.Select(OC => OC).Distinct();
                if (!string.IsNullOrEmpty(FilterCondition?.Trim()))
                {
                    data = data.Where(a => a.Description.ToLower().Contains(FilterCondition.ToLower()));
                }


                RecordCount = data.Count();
                data = data.OrderBy(a => a.Description);
                result = data.Skip(PageIndex * PageSize).Take(PageSize).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns one page of the subcategories of category ParentID, with count and paging as for
        /// postal codes.
        /// </summary>
        public List<Lookup> GetAllLookupObjectSubCategory(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_ObjectSubCategory.Where(OSB => OSB.ID_PI_ObjectCategory == ParentID).Distinct();
                if (!string.IsNullOrEmpty(FilterCondition?.Trim()))
                {
                    data = data.Where(a => a.Description.ToLower().Contains(FilterCondition.ToLower()));
                }


                RecordCount = data.Count();

                // Sorting by length first and then by text puts shorter names first. For example,
                // "Item 9" (length 6) comes before "Item 10" (length 7), while a plain text sort
                // would put "Item 10" first.
                data = data.OrderBy(a => a.Description.Length).ThenBy(a => a.Description);
                result = data.Skip(PageIndex * PageSize).Take(PageSize).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns one page of repeat-question groups from the whole set, filtered by description,
        /// counted and paged like the other paged lookups.
        /// </summary>
        public List<Lookup> GetAllLookupRepeatQuestionsGroup(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities context = new pidevEntities())
            {
                var data = context.RepeatQuestionsGroups.Select(RG => RG).Distinct();
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    data = data.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }


                recordCount = data.Count();
                data = data.OrderBy(a => a.Description);
                result = data.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns the client's active designations sorted by description, with DesignationId as
        /// the value.
        /// </summary>
        public List<Lookup> GetAllLookupDesignations(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                // ToList runs the query while the context is still open, so the list returned from
                // inside the using block holds rows that are already loaded.
                return db.CH_tblMastDesignation.Where(GT => GT.ClientID == clientId && GT.IsActive == true).OrderBy(GT => GT.Description).Select(a => new Lookup() { Description = a.Description, Value = a.DesignationId }).ToList();
            }
        }
        
        /// <summary>
        /// Returns all of the client's technico types sorted by description. Unlike designations,
        /// no active flag is checked.
        /// </summary>
        public List<Lookup> GetAllLookupTechnicoTypes(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblMastTechnicoType.Where(TECH => TECH.ClientID == clientId).OrderBy(TECH => TECH.Description).Select(a => new Lookup() { Description = a.Description, Value = a.TechnicoTypeId }).ToList();
            }
        }

        /// <summary>
        /// Returns the client's access levels sorted by description, with AccessLevelId as the
        /// value.
        /// </summary>
        public List<Lookup> GetAllLookupAccessLevels(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblAccessLevel.Where(AL => AL.ClientID == clientId).OrderBy(AL => AL.Description).Select(a => new Lookup() { Description = a.Description, Value = a.AccessLevelId }).ToList();
            }
        }

        /// <summary>
        /// Returns the client's user groups sorted by description, matched on the
        /// ClientID_CH_tblClientBasic column.
        /// </summary>
        public List<Lookup> GetAllLookupUserGroups(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_UserGroup.Where(UG => UG.ClientID_CH_tblClientBasic == clientId).OrderBy(UG => UG.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Returns the languages linked to the client through CustomerLanguages, sorted by
        /// description. Each matching link row gives one entry, so a language linked twice to the
        /// same client appears twice.
        /// </summary>
        public List<Lookup> GetAllLookupLanguages(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                return db.Languages.Join(db.CustomerLanguages, L => L.ID, CL => CL.LanguageId, (L, CL) => new { L, CL }).Where(CL => CL.CL.Clientid_CH_tblClientbasics == clientId).OrderBy(a => a.L.Description).Select(a => a.L).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Returns a new empty list without querying the database.
        /// </summary>
        public List<Lookup> GetAllLookupEquipmentTypes(int clientId, int languageId, int verticalId)
        {
            List<Lookup> result = new List<Lookup>();

            return result;
        }

        /// <summary>
        /// Returns the serial numbers recorded for equipment type ParentID, sorted as text, so
        /// "SN10" sorts before "SN9". The description is the serial number and the value is
        /// EquipmentSerialNumberId.
        /// </summary>
        public List<Lookup> GetAllLookupEquipmentSerialNo(int clientId, int languageId, int verticalId, long ParentID)
        {
            List<Lookup> result = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblEquipmentSerialNumbers.Where(ESN => ESN.EquipmentTypeId == ParentID).OrderBy(a => a.SerialNumber).Select(a => new Lookup() { Description = a.SerialNumber, Value = a.EquipmentSerialNumberId }).ToList();
            }
        }
    }
}
