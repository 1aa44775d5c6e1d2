/*
 * Reads and writes service-type ("product") records for a client, and counts the records in other
 * tables that refer to a service type. Each read method opens its own pidevEntities context in a
 * using block. It finishes its query with ToList, Count or FirstOrDefault before that context is
 * disposed, so callers get finished results. The paging methods share one pipeline: join service
 * types to employee-service mappings, optionally filter by a substring, count into the ref
 * recordCount, order, then Skip/Take, and project into BLPIServiceTypes with a price that includes
 * VAT. Insert, update and delete go through the inherited Repository methods.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Data Layer for PI Service Type
    /// </summary>
    public class DLPIServiceTypes : Repository<PI_TblMasterServiceType>, IDLPIServiceTypes
    {
        /// <summary>
        /// Get product by id
        /// </summary>
        /// <param name="id">product id</param>
        /// <returns></returns>
        public PI_TblMasterServiceType GetProductbyId(int id)
        {
            // A short-lived context serves this single lookup; FirstOrDefault returns null when no
            // row has this PIServiceTypeId.
            using (var context = new pidevEntities())
            {
                return context.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get all product
        /// </summary>
        /// <returns></returns>
        public List<PI_TblMasterServiceType> GetAllEnterpriceProduct(int clientId, int loginUserId)
        {
            // Assigned on both branches below and then re-sorted in memory, so both branches
            // return the same ordering.
            List<PI_TblMasterServiceType> products;
            using (pidevEntities context = new pidevEntities())
            {
                try
                {
                    // A positive loginUserId limits the list to service types mapped to that
                    // employee in CH_tblEmployeeServices; zero or a negative id returns every
                    // service type of the client. The join yields one row per matching mapping
                    // row, so the same service type mapped twice to this employee would appear
                    // twice.
                    if (loginUserId > 0)
                    {
                        products = (from PR in context.PI_TblMasterServiceType
                                    join EP in context.CH_tblEmployeeServices on PR.PIServiceTypeId equals EP.ID_PI_TblMasterServiceType
                                    where PR.ClientID_CH_tblClientBasic == clientId && EP.EmployeeId == loginUserId
                                    select PR).ToList();
                    }
                    else
                    {
                        products = context.PI_TblMasterServiceType.Where(PR => PR.ClientID_CH_tblClientBasic == clientId).ToList();
                    }
                    // Sorting by Description runs in memory on the materialised list, after the
                    // query has been sent to the database.
                    products = products.OrderBy(o => o.Description).ToList();
                    return products;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }




        /// <summary>
        /// Returns one page of the employee's service types for a client, together with the total
        /// match count. Unlike GetAllEnterpriceProduct, there is no branch for loginUserId of zero:
        /// the join always restricts rows to mappings whose EmployeeId equals loginUserId.
        /// </summary>
        public List<BLPIServiceTypes> GetPagingPIServiceType(int clientId, int loginUserId, int pageIndex, int pageSize, string jtSorting, ref long recordCount, string filterCondition)
        {
            try
            {
                List<BLPIServiceTypes> PIServicesForCode = new List<BLPIServiceTypes>();

                using (pidevEntities context = new pidevEntities())
                {

                    // The query stays an IQueryable until ToList below, so the filter, ordering,
                    // count and paging are all composed into database queries.
                    var result = (from PR in context.PI_TblMasterServiceType
                                  join EP in context.CH_tblEmployeeServices on PR.PIServiceTypeId equals EP.ID_PI_TblMasterServiceType
                                  where PR.ClientID_CH_tblClientBasic == clientId && EP.EmployeeId == loginUserId
                                  select PR);

                    // A filterCondition that is null, empty or only spaces applies no filter.
                    if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                    {
                        // The match is a case-insensitive substring test against either
                        // Description or ProductCode. For example, "aud" matches a Description of
                        // "Audit" or a ProductCode of "AUD-01".
                        result = result.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()) || a.ProductCode.ToLower().Contains(filterCondition.ToLower()));
                    }



                // jtSorting must match one of the four strings exactly, including case and the
                // single space before ASC or DESC. Any other value, null included, falls to the
                // default of ProductCode ascending.
                switch (jtSorting)
                {
                    // Description is the column; the "db" prefix in the sort key matches the
                    // property names of BLPIServiceTypes.
                    case "dbDescription ASC":
                        result = result.OrderBy(a => a.Description);
                        break;
                    case "dbDescription DESC":
                        result = result.OrderByDescending(a => a.Description);
                        break;
                        // The default case also sorts by ProductCode ascending, so an unknown sort
                        // key gives the same order as this case.
                        case "dbProductCode ASC":
                            result = result.OrderBy(a => a.ProductCode);
                            break;
                    case "dbProductCode DESC":
                            result = result.OrderByDescending(a => a.ProductCode);
                            break;
                        default:
                            result = result.OrderBy(a => a.ProductCode);
                            break;
                }



                // The count is taken after filtering but before Skip/Take, so recordCount is the
                // total number of matching rows for the pager, not the size of the returned page.
                recordCount = result.Count();

                // pageIndex is zero-based. For example, pageIndex 2 with pageSize 10 skips 20 rows
                // and returns rows 21 to 30; a page past the end returns an empty list.
                var products = result.Skip(pageIndex * pageSize).Take(pageSize);


                // The projection builds dbCodeDescription as code, hyphen, description (e.g.
                // "A1-Audit"). dbUnitPriceWithVat reads Vat as a percentage of UnitPrice: for a
                // decimal Vat of 15 and a UnitPrice of 200 it gives 200 + 200 × 0.15 = 230. ToList
                // runs the whole composed query while the context is still open.
                PIServicesForCode = products.Select(a => new BLPIServiceTypes()
                {
                    dbPIServiceTypeId = a.PIServiceTypeId,
                    dbCodeDescription = a.ProductCode + "-" + a.Description,
                    dbDescription = a.Description,
                    dbContractRefNo = a.ContractRefNo,
                    dbDefault = a.Default,
                    dbGenerateCertificate = a.GenerateCertificate,
                    dbPIServiceGroup = a.PIServiceGroup,
                    dbProductCode = a.ProductCode,
                    dbResultType = a.ResultType,
                    dbUnitPrice = a.UnitPrice,
                    dbVat = a.Vat,
                    dbUnitPriceWithVat = a.UnitPrice + (a.UnitPrice * (a.Vat / 100)),
                    isDynamicResultMapping = a.DynamicResultMapping,
                    dbEnableRepeatQuestion=a.EnableRepeatQuestion,

                }).ToList();

            }
            // The list is already materialised, so returning it after the context is disposed is
            // fine.
            return PIServicesForCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Get product data and paging
        /// </summary>
        /// <param name="technicianId">technician's id</param>
        /// <param name="filterCondition">filter condition</param>
        /// <param name="pageIndex">pageindex</param>
        /// <param name="pageSize">page size</param>
        /// <param name="recordCount">count</param>
        /// <returns>Results of querying data records</returns>
        public List<BLPIServiceTypes> GetProductDataPaging(int technicianId, string filterCondition, int pageIndex, int pageSize, ref long recordCount)
        {
            try
            {
                // Stays empty when no client is found for the technician below.
                List<BLPIServiceTypes> PIServicesForCode = new List<BLPIServiceTypes>();

                // Nullable because the lookup below can return no client; starting at 0 sends that
                // case to the same empty result as a missing row.
                int? clientId = 0;
                using (pidevEntities context = new pidevEntities())
                {
                    //get client id of user
                    var cel = from CU in context.CompanyUsers
                              join EB in context.CH_tblEmployeeBasics on CU.EmployeeId_CH_tblEmployeeBasics equals EB.EmployeeId
                              select new { CU, EB };

                    // Finds the technician's client through the CompanyUsers to employee join and
                    // takes the first matching row's client id. If the technician has no
                    // CompanyUsers row, FirstOrDefault gives the default value and the check below
                    // skips the query.
                    clientId = cel.Where(h => h.EB.EmployeeId == technicianId).Select(h => h.CU.ClientID_CH_tblClientBasic).FirstOrDefault();


   

                    // When no client is found the method returns an empty list and leaves
                    // recordCount at whatever value the caller passed in.
                    if (clientId != null && clientId > 0)
                    {
                        // The same employee-mapping join as GetPagingPIServiceType, but the client
                        // id comes from the lookup above rather than from the caller.
                        var result = (from PR in context.PI_TblMasterServiceType
                                      join EP in context.CH_tblEmployeeServices on PR.PIServiceTypeId equals EP.ID_PI_TblMasterServiceType
                                      where PR.ClientID_CH_tblClientBasic == clientId && EP.EmployeeId == technicianId
                                      select PR);

                        // An empty or whitespace-only filterCondition applies no filter, as in the
                        // other paging methods.
                        if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                        {
                            result = result.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()) || a.ProductCode.ToLower().Contains(filterCondition.ToLower()));
                        }

                        recordCount = result.Count();
                        // Ordering is applied after counting because the count does not depend on
                        // order; Skip/Take below then pages in Description order.
                        result = result.OrderBy(a => a.Description);

                        // Zero-based paging: pageIndex × pageSize rows are skipped.
                        var products = result.Skip(pageIndex * pageSize).Take(pageSize);


                        // Same projection as GetPagingPIServiceType, plus the client id of each
                        // row.
                        PIServicesForCode = products.Select(a => new BLPIServiceTypes()
                        {
                            dbPIServiceTypeId = a.PIServiceTypeId,
                            dbCodeDescription = a.ProductCode + "-" + a.Description,
                            dbDescription = a.Description,
                            dbContractRefNo = a.ContractRefNo,
                            dbDefault = a.Default,
                            dbGenerateCertificate = a.GenerateCertificate,
                            dbPIServiceGroup = a.PIServiceGroup,
                            dbProductCode = a.ProductCode,
                            dbResultType = a.ResultType,
                            dbUnitPrice = a.UnitPrice,
                            dbVat = a.Vat,
                            dbUnitPriceWithVat = a.UnitPrice + (a.UnitPrice * (a.Vat / 100)),
                            ClientID_CH_tblClientBasic = a.ClientID_CH_tblClientBasic,
                            isDynamicResultMapping=a.DynamicResultMapping,
                            dbEnableRepeatQuestion = a.EnableRepeatQuestion,
                        }).ToList();

                    }
                }

                return PIServicesForCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }






        

        /// <summary>
        /// Get all product by user
        /// </summary>
        /// <param name="clientId">client's id</param>
        /// <param name="technicianId">technician's id</param>
        /// <returns>results</returns>
        public List<BLPIServiceTypes> GetAllProductByUserPaging(int clientId, int technicianId, string filterCondition, int pageIndex, int pageSize, ref long recordCount)
        {
            try
            {
                // Replaced by the projected list inside the using block; returned empty only if
                // the projection yields nothing.
                List<BLPIServiceTypes> listOfTypes = new List<BLPIServiceTypes>();

                using (pidevEntities context = new pidevEntities())
                {
                    // Each service type is paired with its mapping row for this technician, so the
                    // projection can read per-employee fields from ES. The join filters on
                    // technicianId only.
                    var dbTable = (from PR in context.PI_TblMasterServiceType
                                              join ES in context.CH_tblEmployeeServices on PR.PIServiceTypeId equals ES.ID_PI_TblMasterServiceType
               where ES.EmployeeId == technicianId
                                              select new { PR = PR, ES = ES });

                    dbTable = (from s in dbTable
                               select new
                               {
                                   PR = s.PR
                                   ,
                                   ES = s.ES
                               });

                    // Filtering goes through the PR half of each pair, with the same
                    // case-insensitive substring rule on Description or ProductCode.
                    if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                    {
                        dbTable = dbTable.Where(a => a.PR.Description.ToLower().Contains(filterCondition.ToLower()) || a.PR.ProductCode.ToLower().Contains(filterCondition.ToLower()));
                    }

                    // Counts matching pairs before paging, so recordCount is the number of mapping
                    // rows that pass the filter.
                    recordCount = dbTable.Count();
                    // Paging follows Description order so that consecutive pages do not overlap.
                    dbTable = dbTable.OrderBy(a => a.PR.Description);

                    var products = dbTable.Skip(pageIndex * pageSize).Take(pageSize);

                    // dbDefault comes from the mapping row's IsDefault, the employee's own
                    // default, rather than from the service type's Default column used by the
                    // other methods.
                    listOfTypes = products.Select(a => new BLPIServiceTypes()
                    {
                        dbPIServiceTypeId = a.PR.PIServiceTypeId,
                        dbCodeDescription = a.PR.ProductCode + "-" + a.PR.Description,
                        dbDescription = a.PR.Description,
                        dbContractRefNo = a.PR.ContractRefNo,
                        dbDefault = a.ES.IsDefault,
                        dbGenerateCertificate = a.PR.GenerateCertificate,
                        dbPIServiceGroup = a.PR.PIServiceGroup,
                        dbProductCode = a.PR.ProductCode,
                        dbResultType = a.PR.ResultType,
                        dbUnitPrice = a.PR.UnitPrice,
                        dbVat = a.PR.Vat,
                        ClientID_CH_tblClientBasic = a.PR.ClientID_CH_tblClientBasic,
                        dbUnitPriceWithVat = a.PR.UnitPrice + (a.PR.UnitPrice * (a.PR.Vat / 100)),
                        isDynamicResultMapping = a.PR.DynamicResultMapping,
                        dbEnableRepeatQuestion = a.PR.EnableRepeatQuestion,
                    }).ToList();
                }
                return listOfTypes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Get all pi service type
        /// </summary>
        /// <returns>Lis of PI Service Type</returns>
        public List<BLPIServiceTypes> GetAllPIServiceTypes(int clientID)
        {
            try
            {
                // Overwritten by the projection; a client with no service types yields an empty
                // list.
                List<BLPIServiceTypes> results = new List<BLPIServiceTypes>();
                using (pidevEntities context = new pidevEntities())
                {
                    // Returns every service type of the client, unpaged and ordered by Description
                    // in the database. The projection fills more fields than the paging methods,
                    // including attribute family, menu settings, workflow ids and notification
                    // flags.
                    results = context.PI_TblMasterServiceType.Where(EN => EN.ClientID_CH_tblClientBasic == clientID).OrderBy(a => a.Description).Select(a => new BLPIServiceTypes()
                    {
                        dbCodeDescription = a.ProductCode + "-" + a.Description,
                        dbDescription = a.Description,
                        dbContractRefNo = a.ContractRefNo,
                        dbDefault = a.Default,
                        dbGenerateCertificate = a.GenerateCertificate,
                        dbPIServiceGroup = a.PIServiceGroup,
                        dbPIServiceTypeId = a.PIServiceTypeId,
                        dbProductCode = a.ProductCode,
                        dbResultType = a.ResultType,
                        dbUnitPrice = a.UnitPrice,
                        dbVat = a.Vat,
                        ClientID_CH_tblClientBasic = a.ClientID_CH_tblClientBasic,
                        dbUnitPriceWithVat = a.UnitPrice + (a.UnitPrice * (a.Vat / 100)),
                        isDynamicResultMapping = a.DynamicResultMapping,
                        dbID_AttributesFamily = a.ID_AttributesFamily,
                        dbMenuImageUrl = a.Menu_Image_Url,
                        dbIsProductAsMenu = a.IsProductAsMenu,
                        dbIsTaskProduct = a.IsTaskProduct,
                        dbTaskNCWorkflowId = a.ID_PI_TaskNCWorkFlow,
                        dbEscalationNCWorkflowId = a.ID_PI_EscalationNCWorkFlow,
                        dbTaskObservationWorkflowId = a.ID_PI_TaskObservationWorkFlow,
                        dbEscalationObservationWorkflowId = a.ID_PI_EscalationObservationWorkFlow,
                        IsAllUser = a.IsAllUser,
                        dbEscalationInspectionWorkflowId = a.ID_PI_EscalationInspectionWorkFlow,
                        rescheduleAuditConfiguration = a.rescheduleAuditConfiguration,
                        isEnableNotification = a.isEnableNotification,
                        dbisObjectTypeMapping = a.isObjectTypeMapping,
                    }).ToList();
                }
                return results;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update product default
        /// </summary>
        /// <param name="id"></param>
        public void UpdateProductDefault(int id)
        {
        }

        /// <summary>
        /// InsertPIServiceTypes
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertPIServiceTypes(PI_TblMasterServiceType obj)
        {

            // Adding goes through the inherited Repository. The id read back is whatever
            // PIServiceTypeId holds on obj after Add returns.
            this.Add(obj);
            return obj.PIServiceTypeId;

        }
        /// <summary>
        /// UpdatePIServiceTypes
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public long UpdatePIServiceTypes(PI_TblMasterServiceType obj)
        {
            // Delegates to the inherited Repository and returns the id of the object that was
            // passed in.
            this.Update(obj);
            return obj.PIServiceTypeId;

        }

        /// <summary>
        /// DeletePIServiceTypes
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public long DeletePIServiceTypes(PI_TblMasterServiceType obj)
        {
            // Delegates to the inherited Repository; the returned id is read from obj after
            // removal.
            this.Remove(obj);
            return obj.PIServiceTypeId;
        }

        /// <summary>
        /// Check Dupliaction For ProductName
        /// </summary>
        /// <param name="description"></param>
        /// <param name="pCode"></param>
        /// <returns></returns>
        public Tuple<int, string> CheckDuplicationForPIServiceType(int clientId, string description, int PIServiceTypeId,string pCode)
        {
            try
            {
                // Reports a clash as a pair (count, code). If another row of the client has the
                // same product code, the result is (matches, "P"). Otherwise, if one has the same
                // description, the result is (matches, "D"). If neither clashes, the result is (0,
                // the input pCode), so a count of 0 alone means no clash.
                int count = 0;
                // The queries compare against p_Code, the input code. pCode itself is overwritten
                // with the "P" or "D" marker when a clash is found.
                string p_Code = pCode;


                using (pidevEntities context = new pidevEntities())
                {
                    // A PIServiceTypeId of 0 means a new record, so any row with the same code or
                    // description clashes. For an existing record, the else branch leaves the
                    // record's own row out, so saving it unchanged is not reported as a duplicate.
                    if (PIServiceTypeId == 0)
                    {
                        // The product code is checked first. The description is checked only when
                        // the code is free, so a row clashing on both is reported as "P".
                        count = context.PI_TblMasterServiceType.Where(a => a.ProductCode == p_Code && a.ClientID_CH_tblClientBasic == clientId).Count();
                        if (count > 0)
                        {
                            pCode = "P";
                        }
                        else
                        {
                            count = context.PI_TblMasterServiceType.Where(a => a.Description == description && a.ClientID_CH_tblClientBasic == clientId).Count();
                            if (count > 0)
                            {
                                pCode = "D";
                            }
                        }

                    }
                    else
                    {
                        // Same two checks as for a new record, with the record's own id excluded
                        // from both.
                        count = context.PI_TblMasterServiceType.Where(a => a.ProductCode == p_Code && a.PIServiceTypeId != PIServiceTypeId && a.ClientID_CH_tblClientBasic == clientId).Count();
                        if (count > 0)
                        {
                            pCode = "P";
                        }
                        else
                        {
                            count = context.PI_TblMasterServiceType.Where(a => a.Description == description && a.PIServiceTypeId != PIServiceTypeId && a.ClientID_CH_tblClientBasic == clientId).Count();
                            if (count > 0)
                            {
                                pCode = "D";
                            }
                        }
                    }
                }

                // When no clash is found, count holds 0 from the description query and pCode still
                // holds the caller's code.
                var countString = Tuple.Create<int, string>(count, pCode);


                return countString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check Product Checklist Dependency Records
        /// </summary>
        /// <param name="id">product type</param>
        /// <returns></returns>
        public int CheckProductChecklistDependencyRecords(int id)
        {
            // The dependency checks below each count rows in one other table that refer to the
            // service type id. A result above zero means that table still refers to it; this one
            // checks CH_tblMastserviceType.
            using (pidevEntities context = new pidevEntities())
            {
                return context.CH_tblMastserviceType.Where(a => a.PIServiceTypeId == id).Count();
            }
        }

        /// <summary>
        /// Check User Product Mapping Dependency Records
        /// </summary>
        /// <param name="id">product type</param>
        /// <returns></returns>
        public int CheckUserProductMappingDependencyRecords(int id)
        {
            // Counts employee-service mappings for this service type, the same table the paging
            // methods join on.
            using (pidevEntities context = new pidevEntities())
            {
                return context.CH_tblEmployeeServices.Where(a => a.ID_PI_TblMasterServiceType == id).Count();
            }
        }

        /// <summary>
        /// Check Product Document No Mapping Dependency Records
        /// </summary>
        /// <param name="id">product type</param>
        /// <returns></returns>
        public int CheckProductDocumentNoMappingDependencyRecords(int id)
        {
            // Counts document-number mapping rows that refer to this service type.
            using (pidevEntities context = new pidevEntities())
            {
                return context.DOCNO_PRODUCTMAPPING.Where(a => a.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE == id).Count();
            }
        }

        /// <summary>
        /// Check Product Report Template Dependency Records
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>scalar value</returns>
        public int CheckProductReportTemplateDependencyRecords(int id)
        {
            // Counts report template rows that refer to this service type.
            using (pidevEntities context = new pidevEntities())
            {
                return context.CH_tblRelatorioTemplate.Where(a => a.PIServiceTypeId == id).Count();
            }
        }

        /// <summary>
        /// Check Product Client Reports Dependency Records
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>scalar value</returns>
        public int CheckProductClientReportsDependencyRecords(int id)
        {
            // Counts client report configuration rows that refer to this service type.
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ClientReportsConfig.Where(a => a.PIServiceTypeId_PI_TblMasterServiceType == id).Count();
            }
        }


        /// <summary>
        /// Check product budget plans Dependency Records
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>scalar value</returns>
        public int CheckProductBudgetPlansDependencyRecords(int id)
        {
            // Counts budget plan rows that refer to this service type.
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_BudgetPlan.Where(a => a.PIServiceTypeId_PI_TblMasterServiceType == id).Count();
            }
        }

        /// <summary>
        /// Get Attribute Family Id
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public long GetAttributeFamilyIdByProductId(int productId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // FirstOrDefault over a nullable column gives null both when the product does not
                // exist and when it has no attribute family.
                var attributeFamilyId =
                context.PI_TblMasterServiceType.Where(PR => PR.PIServiceTypeId == productId).Select(PR => PR.ID_AttributesFamily).FirstOrDefault();

                // Both null cases are returned as 0, so callers cannot tell a missing product from
                // one without a family.
                return attributeFamilyId ?? 0;
            }
        }

        /// <summary>
        /// Check Product Enterprise Dependency Records
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int CheckProductEnterpriseDependencyRecords(int id)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Counts Enterprise_UI rows that refer to this service type, following the same
                // pattern as the other dependency checks.
                return context.Enterprise_UI.Where(a => a.PIServiceTypeId_PI_TblMasterServiceType == id).Count();
            }
        }
    }
}
