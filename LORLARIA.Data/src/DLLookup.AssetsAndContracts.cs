/*
 * Reads lookup lists for the data layer from an Entity Framework context. Each method opens its
 * own pidevEntities context in a using block and builds a LINQ query scoped by client and business
 * vertical, or by other fixed keys. It can narrow the query with a case-insensitive substring
 * filter, then orders it and, in most methods, pages it with Skip/Take. Results are projected into
 * Lookup or AssetMaster objects and materialized with ToList before the context is disposed. Only
 * GetAllLookupUsersProducts and GetAllAssetMasterPaging assign recordCount; in the other methods
 * the caller's value is left as it was.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {

        /// <summary>
        /// Returns the service types linked to one employee through CH_tblEmployeeServices for the
        /// given client, one page at a time, with IsDefault taken from the employee's link row.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllLookupUsersProducts(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> lookup = new List<LORLARIA.Entity.Lookup>();
            using (pidevEntities entityContext = new pidevEntities())
            {
                // The join yields one row per matching employee-service link, so a service type
                // linked more than once appears more than once before the Distinct in the
                // projection.
                var query = (from P in entityContext.PI_TblMasterServiceType join ES in entityContext.CH_tblEmployeeServices on P.PIServiceTypeId equals ES.ID_PI_TblMasterServiceType where ES.EmployeeId == userId
                            && P.ClientID_CH_tblClientBasic == clientId orderby P.Description select new { P, ES });
                // A null, empty or whitespace-only filterCondition skips the text filter.
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    query = query.Where(a => a.P.Description.ToLower().Contains(filterCondition.ToLower()));
                // Counted after the text filter but before Skip/Take, so recordCount is the total
                // across all pages, not the size of the returned page.
                recordCount = query.LongCount();

                // Paging example: pageIndex 2 and pageSize 10 skip 20 rows and return at most rows
                // 21 to 30. Distinct runs only on that page, so it does not change recordCount.
                var list = query
                            .Skip(pageIndex * pageSize).Take(pageSize)
                            .Select(a => new LORLARIA.Entity.Lookup()
                            {
                                Description = a.P.Description,
                                Value = a.P.PIServiceTypeId,
                                IsDefault = a.ES.IsDefault,
                                ParentId = a.P.ID_AttributesFamily,
                            }).Distinct().ToList();
                return list;
            }
        }

        /// <summary>
        /// Returns report formats as Description/ID pairs sorted by description, with no paging or
        /// text filter.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllLookupReportFormat(int clientId, long businessVerticalId)
        {
            List<LORLARIA.Entity.Lookup> lookup = new List<LORLARIA.Entity.Lookup>();
            using (pidevEntities entityContext = new pidevEntities())
            {
                // Only visible formats are returned: either global formats with no client and no
                // vertical, or formats for this client and vertical.
                var list = entityContext.ReportFormats.Where(RF => RF.Visible == true && ((RF.ClientID_CH_tblClientBasic == null && RF.ID_BusinessVerticals == null) || (RF.ClientID_CH_tblClientBasic == clientId && RF.ID_BusinessVerticals == businessVerticalId))).OrderBy(RF => RF.Description).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).Distinct().ToList();


                return list;
            }
        }

        /// <summary>
        /// Returns every comparison type, ordered by ID rather than by description, with
        /// ComparisonType used as the display text.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllComparsionType()
        {
            List<LORLARIA.Entity.Lookup> lookup = new List<LORLARIA.Entity.Lookup>();
            using (pidevEntities entityContext = new pidevEntities())
            {
                var list = entityContext.PI_ComparisonType.OrderBy(RF => RF.ID).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.ComparisonType,
                    Value = a.ID
                }).Distinct().ToList();


                return list;
            }
        }

        /// <summary>
        /// Returns every mail type whose EmailTemplateCode is "RPEM", ordered by description.
        /// pageSize and pageIndex do not limit the result, and recordCount is not assigned.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllMailTypes(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> mailTypes = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_MailType> lstMailType;
            using (pidevEntities entityContext = new pidevEntities())
            {
                lstMailType = entityContext.PI_MailType.Where(MT => MT.EmailTemplateCode == "RPEM").OrderBy(MT => MT.Description);
                // Adding Where after OrderBy keeps the description ordering in the composed query.
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    lstMailType = lstMailType.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));


                var list = lstMailType.Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();


                return list;
            }

        }

        /// <summary>
        /// Returns one page of active asset categories whose business vertical matches both
        /// clientId and verticalId, reached through the BUSINESSVERTICAL navigation property.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllAssetCategories(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> assetCategories = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_AssetCategory> lstAssetCategory;
            using (pidevEntities entityContext = new pidevEntities())
            {
                lstAssetCategory = entityContext.PI_AssetCategory.Where(AC => AC.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId && AC.BUSINESSVERTICAL.ID_VERTICALS == verticalId && AC.Active == true).OrderBy(AC => AC.Description);
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    lstAssetCategory = lstAssetCategory.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));


                // With pageIndex 0 the first pageSize rows are returned. A pageSize of 0 makes
                // Take return an empty list.
                var list = lstAssetCategory.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();


                return list;
            }

        }

        /// <summary>
        /// Returns one page of active asset masters for the client and vertical. Unlike
        /// GetAllAssetMasterPaging, parentId does not restrict the category here, and recordCount
        /// is not assigned.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllAssetMaster(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> assetMaster = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_AssetMaster> lstAssetMaster;
            using (pidevEntities entityContext = new pidevEntities())
            {
                lstAssetMaster = entityContext.PI_AssetMaster.Where(AM => AM.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId && AM.BUSINESSVERTICAL.ID_VERTICALS == verticalId && AM.Active == true).OrderBy(AM => AM.Description);
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    lstAssetMaster = lstAssetMaster.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));


                var list = lstAssetMaster.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();


                return list;
            }
        }


        /// <summary>
        /// Returns one page of active contract types for the client and vertical, ordered by
        /// description, with the same optional text filter as the other lookups.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllContractTypes(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> contractTypes = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_ContractType> lstContractType;
            using (pidevEntities entityContext = new pidevEntities())
            {
                lstContractType = entityContext.PI_ContractType.Where(CT => CT.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId && CT.BUSINESSVERTICAL.ID_VERTICALS == verticalId && CT.Active == true).OrderBy(CT => CT.Description);
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    lstContractType = lstContractType.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));


                var list = lstContractType.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();


                return list;
            }
        }


        /// <summary>
        /// Returns all certification levels for the client and vertical, with no Active check and
        /// no paging. Code is used as the display text and as the field for sorting and filtering.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllCertificationLevel(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> certifications = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_CertificationLevel> lstCertificationLevel;
            using (pidevEntities entityContext = new pidevEntities())
            {
                lstCertificationLevel = entityContext.PI_CertificationLevel.Where(CL => CL.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId && CL.BUSINESSVERTICAL.ID_VERTICALS == verticalId).OrderBy(CL => CL.Code);
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    lstCertificationLevel = lstCertificationLevel.Where(a => a.Code.ToLower().Contains(filterCondition.ToLower()));


                var list = lstCertificationLevel.Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Code,
                    Value = a.ID
                }).ToList();


                return list;
            }

        }


        /// <summary>
        /// Same as GetAllCertificationLevel but drops levels flagged ExcludeInPortal. A null flag
        /// counts as not excluded, so only rows explicitly set to true are removed.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetPortalCertificationLevel(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> certifications = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_CertificationLevel> lstCertificationLevel;
            using (pidevEntities entityContext = new pidevEntities())
            {
                // The explicit null check is needed because ExcludeInPortal == false alone would
                // not match rows where the column is null.
                lstCertificationLevel = entityContext.PI_CertificationLevel.Where(CL => CL.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId && CL.BUSINESSVERTICAL.ID_VERTICALS == verticalId && (CL.ExcludeInPortal == null || CL.ExcludeInPortal == false)).OrderBy(CL => CL.Code);
                if (!String.IsNullOrEmpty(filterCondition?.Trim()))
                    lstCertificationLevel = lstCertificationLevel.Where(a => a.Code.ToLower().Contains(filterCondition.ToLower()));


                var list = lstCertificationLevel.Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Code,
                    Value = a.ID
                }).ToList();


                return list;
            }

        }


        /// <summary>
        /// Returns one page of active asset masters as full AssetMaster objects, not Lookup pairs.
        /// It also sets recordCount to the number of matches before paging.
        /// </summary>
        public List<LORLARIA.Entity.AssetMaster> GetAllAssetMasterPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {

            List<LORLARIA.Entity.AssetMaster> assetMaster = new List<LORLARIA.Entity.AssetMaster>();
            using (pidevEntities entityContext = new pidevEntities())
            {

                // The business vertical is joined explicitly on ID_BusinessVerticals, and the
                // projection into AssetMaster happens inside the query, so later filters run
                // against the projected properties.
                var list = (from IA in entityContext.PI_AssetMaster join BV in entityContext.BUSINESSVERTICALS on IA.ID_BusinessVerticals equals BV.ID
                            where BV.ID_CLIENTBASIC == clientId && BV.ID_VERTICALS == verticalId && IA.Active == true
                            select new LORLARIA.Entity.AssetMaster()
                            {
                                ID = IA.ID,
                                ID_PI_AssetCategory = IA.ID_PI_AssetCategory, 
                                Description = IA.Description,
                                Code = IA.Code,
                                ID_PI_Entity = IA.ID_PI_Entity,
                                ID_PI_Establishment = IA.ID_PI_Establishment,
                                ImagePath = IA.ImagePath,
                                Active = IA.Active,
                                ID_PI_Brand = IA.ID_PI_Brand
                            }).AsQueryable();

                // Any parentId of 0 or below leaves all categories in. A positive value keeps only
                // assets in that asset category.
                if (parentId > 0)
                    list = list.Where(a => a.ID_PI_AssetCategory == parentId);
                // This check does not trim, unlike the other methods. A filter of spaces is
                // applied as-is and matches only descriptions that contain those spaces.
                if (!String.IsNullOrEmpty(filterCondition))
                    list = list.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));




                // The int from Count is widened into the long recordCount. It is taken after both
                // filters and before ordering and paging.
                recordCount = list.Count();
                // Ordering is applied before Skip/Take so that pages follow a stable description
                // order; for example, pageIndex 1 with pageSize 25 returns rows 26 to 50.
                list = list.OrderBy(a => a.Description);
                assetMaster = list.Skip(pageIndex * pageSize).Take(pageSize).Select(a => a).ToList();
            }
            // The list was already materialized by ToList inside the using block, so it does not
            // depend on the disposed context.
            return assetMaster;
        }
    }
}
