/*
 * Builds lookup lists of description/value pairs from an Entity Framework context: producer
 * assets, brands, contract statuses, inspection result labels, users of an establishment, email
 * and report templates, and bookmarks. Each method opens its own pidevEntities context in a using
 * block, composes a query and materializes it with ToList before the context is disposed, so no
 * state is shared between calls. The paged methods treat pageIndex as zero-based. They write the
 * total number of matching rows to the ref recordCount before applying Skip/Take, so a caller can
 * compute the page count from one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using System.Web;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Resolves the producer entity of the contract whose ID is parentId, then lists the active
        /// assets of that producer within the client and vertical. A parentId1 above zero further
        /// narrows the list to one asset category.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllProducerAssets(int clientId, int languageId, int verticalId, int userId,
            long parentId, long parentId1, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> entityDescriptions = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_AssetMaster> list;

            using (pidevEntities objContext = new pidevEntities())
            {

                // FirstOrDefault on the projected nullable column yields null when no contract has
                // this ID.
                long? producerId = objContext.PI_ContractMaster.Where(a=> a.ID == parentId).Select(a=> a.ID_PI_Entity_Producer).FirstOrDefault();

                list = objContext.PI_AssetMaster.Where(AM => AM.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId
                    && AM.BUSINESSVERTICAL.ID_VERTICALS == verticalId && AM.ID_PI_Entity == producerId && AM.Active == true)
                    .OrderBy(AM => AM.Description);

                if (parentId1 > 0)
                {
                    list = list.Where(a => a.ID_PI_AssetCategory == parentId1);
                }

                if (!string.IsNullOrEmpty(filterCondition))
                {
                    // Lowercasing both sides gives a case-insensitive substring match, so a filter
                    // of "Box" matches "small box". A null or empty filter skips this step.
                    list = list.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                // Counted after all filters but before paging, so recordCount is the total across
                // every page, not the size of the returned page.
                recordCount = list.Count();
                // This later OrderBy becomes the primary sort, so pages come back in ID order
                // rather than by Description.
                list = list.OrderBy(a => a.ID);

                // With pageIndex 2 and pageSize 10, twenty rows are skipped and rows 21 to 30 are
                // returned. A pageSize of 0 returns an empty list.
                return list.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();
            }
        }

        /// <summary>
        /// Lists brands of the client and vertical, limited to the producer of contract parentId
        /// when that contract has a producer above zero.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllBrands(int clientId, int languageId, int verticalId, int userId,
            long parentId, long parentId1, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> entityDescriptions = new List<LORLARIA.Entity.Lookup>();
            IQueryable<PI_Brand> list;

            using (pidevEntities objContext = new pidevEntities())
            {

                long? producerId = objContext.PI_ContractMaster.Where(a=> a.ID == parentId).Select(a=> a.ID_PI_Entity_Producer).FirstOrDefault();

                list = objContext.PI_Brand.Where(PB => PB.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId 
                    && PB.BUSINESSVERTICAL.ID_VERTICALS == verticalId).OrderBy(PB => PB.Description);

                // A null producerId makes this lifted comparison false, so a missing contract or
                // producer leaves all brands of the client and vertical in the list.
                if (producerId > 0)
                {
                    list = list.Where(a => a.ID_PI_Entity == producerId);
                }

                recordCount = list.Count();

                if (!string.IsNullOrEmpty(filterCondition))
                {
                    list = list.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                // This is the value the caller receives, and it reflects the text filter.
                recordCount = list.Count();
                list = list.OrderBy(a => a.ID);

                return list.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();
            }
        }

        /// <summary>
        /// Lists contract statuses of the client and vertical. Each entry's Value is the status
        /// Code converted to a number, not the row ID.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllContractStatus(int clientId, int languageId, int verticalId, int userId,
            long parentId, long parentId1, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> entityDescriptions = new List<LORLARIA.Entity.Lookup>();

            List<PI_ContractStatus> lstAllColors = new List<PI_ContractStatus>();
            using (pidevEntities objContext = new pidevEntities())
            {
                IQueryable<PI_ContractStatus> lstProducts = objContext.PI_ContractStatus.Where(PB => PB.BUSINESSVERTICAL.ID_CLIENTBASIC == clientId && PB.BUSINESSVERTICAL.ID_VERTICALS == verticalId);
                recordCount = lstProducts.Count();

                if (!string.IsNullOrEmpty(filterCondition))
                {
                    lstProducts = lstProducts.Where(a => a.Description.ToLower().Contains(filterCondition.ToLower()));
                }

                recordCount = lstProducts.Count();
                lstProducts = lstProducts.OrderBy(a => a.ID);

                // The page is loaded here, inside the context. The Code conversion below runs in
                // memory on at most pageSize rows.
                lstAllColors = lstProducts.Skip(pageIndex * pageSize).Take(pageSize).Select(a => a).ToList();
            }
            return lstAllColors.Select(a => new LORLARIA.Entity.Lookup()
            {
                Description = a.Description,
                Value = Convert.ToInt64(a.Code)
            }).ToList<LORLARIA.Entity.Lookup>();
        }

        /// <summary>
        /// Produces three labelled results per checklist, in the order Approved (Value 3, Type
        /// "A"), Pending (2, "P") and Failed (1, "F"), each carrying the checklist ID as ParentId.
        /// A label comes from the checklist's result description of that type, or from the
        /// translated default when none exists.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> InspectionResultDisplayText(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition,
            int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> entityDescriptions = new List<LORLARIA.Entity.Lookup>(); LORLARIA.Entity.Lookup entityDescription = new LORLARIA.Entity.Lookup();

            using (pidevEntities objContext = new pidevEntities())
            {
                List<int> checklistIds = new List<int>();

                // A positive parentId selects that single checklist. Otherwise the checklists are
                // the service types assigned to userId.
                if (parentId > 0)
                {
                    // Convert.ToInt32 throws OverflowException for a parentId beyond the int
                    // range.
                    checklistIds.Add(Convert.ToInt32(parentId));
                }
                else
                {
                    // Joins the employee's service assignments to the master service types on the
                    // PI service-type ID and returns the matching CH service-type IDs.
                    checklistIds = objContext.CH_tblEmployeeServices.Join(objContext.CH_tblMastserviceType, ES => ES.ID_PI_TblMasterServiceType,
                        CL => CL.PIServiceTypeId, (ES, CL) => new { ES, CL }).Where(h => h.ES.EmployeeId == userId).Select(h => h.CL.ServiceTypeId).ToList();
                }

                foreach (long checklistId in checklistIds)
                {
                    // Runs one query per checklist and loads all of its result descriptions, so
                    // the three type lookups below work in memory. For parentId 7 the output holds
                    // three entries with ParentId 7 and Values 3, 2, 1.
                    List<PI_ResultDescription> resultDescriptions = objContext.PI_ResultDescription.Where(RD => RD.ServiceTypeId_CH_tblMastServiceType == checklistId).ToList();

                    // Approved
                    var result = resultDescriptions.Where(a => a.ResultType == "A").FirstOrDefault();
                    entityDescription = new LORLARIA.Entity.Lookup(); entityDescription.Value = 3; entityDescription.Type="A"; entityDescription.ParentId=checklistId;
                    // If several descriptions share a ResultType, the first one returned is used.
                    if (result != null)
                    {
                        entityDescription.Description = result.DisplayValue;
                    }
                    else
                    {
                        entityDescription.Description = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, "lbl_ResultApproved", "Approved");
                    }
                    entityDescriptions.Add(entityDescription);


                    //Pending
                    result = resultDescriptions.Where(a => a.ResultType == "P").FirstOrDefault();
                    entityDescription = new LORLARIA.Entity.Lookup(); entityDescription.Value = 2; entityDescription.Type = "P"; entityDescription.ParentId = checklistId;
                    if (result != null)
                    {
                        entityDescription.Description = result.DisplayValue;
                    }
                    else
                    {
                        entityDescription.Description = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, "lbl_ResultPending", "Pending");
                    }
                    entityDescriptions.Add(entityDescription);


                    //Failed
                    result = resultDescriptions.Where(a => a.ResultType == "F").FirstOrDefault();
                    entityDescription = new LORLARIA.Entity.Lookup(); entityDescription.Value = 1; entityDescription.Type = "F"; entityDescription.ParentId = checklistId;
                    if (result != null)
                    {
                        entityDescription.Description = result.DisplayValue;
                    }
                    else
                    {
                        entityDescription.Description = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, "lbl_ResultFailed", "Failed");
                    }
                    entityDescriptions.Add(entityDescription);

                }
            }

            entityDescriptions = entityDescriptions.Distinct().ToList();

            return entityDescriptions;
        }

        /// <summary>
        /// Lists active employees who can see establishment objectId: those linked to it directly,
        /// plus those of the client who have access to all establishments. The result is paged by
        /// name.
        /// </summary>
        public List<LORLARIA.Entity.ObjectUsers> GetUsersByObjectId(int clientId, long objectId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.ObjectUsers> objectUsersCol = new List<LORLARIA.Entity.ObjectUsers>();

            using (pidevEntities objContext = new pidevEntities())
            {
                IQueryable<CH_tblEmployeeBasics> users, users1;

                // First set: active employees linked to the establishment through
                // PI_UserEstablishment.
                users = objContext.PI_UserEstablishment.Join(objContext.CH_tblEmployeeBasics, UE => UE.EmployeeId_CH_tblEmployeeBasics,
                    EB => EB.EmployeeId, (UE, EB) => new { UE, EB }).Where(h => h.UE.ID_PI_Establishment == objectId
                    && h.EB.IsActive == true).Select(h => h.EB).AsQueryable();

                // Second set: active employees of the client flagged AccessAllEstablishments.
                users1 = objContext.CH_tblEmployeeBasics.Join(objContext.CompanyUsers, EB => EB.EmployeeId, CU => CU.EmployeeId_CH_tblEmployeeBasics,
                    (EB, CU) => new { EB, CU }).Where(h => h.EB.AccessAllEstablishments == true && h.CU.ClientID_CH_tblClientBasic == clientId &&
                    h.EB.IsActive == true).Select(h => h.EB).AsQueryable();

                // A filterCondition that is null or made only of spaces applies no filtering.
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    users = users.Where(a => a.EmployeeName.ToLower().Contains(filterCondition.ToLower()));
                }

                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    users1 = users1.Where(a => a.EmployeeName.ToLower().Contains(filterCondition.ToLower()));
                }

                // Union drops duplicates, so an employee in both sets is counted and listed once.
                users = users.Union(users1);
                recordCount = users.Count();

                // Sorting by name before Skip/Take keeps page boundaries consistent between calls.
                users = users.OrderBy(a => a.EmployeeName);

                // Value holds the employee ID and Attributes holds the email address.
                objectUsersCol = users.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.ObjectUsers()
                {
                    Description = a.EmployeeName,
                    Value = a.EmployeeId,
                    Attributes = a.EmailId,
                    Telephone = a.Telephone
                }).ToList();
            }
            return objectUsersCol;
        }

        /// <summary>
        /// Lists email templates whose mail type has the code "SERV_NOTIFY". Distinct on the
        /// projected description and ID pairs removes repeats produced by the join.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> ServiceEmailTemplate()
        {
            List<LORLARIA.Entity.Lookup> objectUsersCol = new List<LORLARIA.Entity.Lookup>();
            using (pidevEntities objContext = new pidevEntities())
            {
                objectUsersCol = objContext.PI_EmailTemplates.Join(objContext.PI_MailType, ET => ET.ID_PI_MailType,
                    MT => MT.ID, (ET, MT) => new { ET, MT }).Where(h => h.MT.EmailTemplateCode == "SERV_NOTIFY")
                    .Select(h => h.ET).AsQueryable().Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).Distinct().ToList();
            }
            return objectUsersCol;
        }

        public List<LORLARIA.Entity.Lookup> GetReportTemplate()
        {
            List<LORLARIA.Entity.Lookup> objectUsersCol = new List<LORLARIA.Entity.Lookup>();
            using (pidevEntities objContext = new pidevEntities())
            {
                // Lists only report templates flagged as service templates. This list is not paged
                // or filtered.
                objectUsersCol = objContext.CH_tblRelatorioTemplate.Where(ET => ET.IsServiceTemplate == true).AsQueryable().Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.RelatorioTemplateId
                }).Distinct().ToList();
            }
            return objectUsersCol;
        }

        /// <summary>
        /// Lists every bookmark of the client, sorted by description with surrounding spaces
        /// ignored. The list is not paged.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllLookupBookmarks(int clientId)
        {
            List<LORLARIA.Entity.Lookup> entityBookmarks = new List<LORLARIA.Entity.Lookup>();

            using (pidevEntities objContext = new pidevEntities())
            {
                // ToList runs before the return leaves the using block, so the query completes
                // before the context is disposed.
                return objContext.PI_BookMarkMaster.Where(GT => GT.ClientID_CH_tblClientBasic 
                    == clientId).OrderBy(GT => GT.Description.Trim()).Select(a => new LORLARIA.Entity.Lookup()
                {
                    Description = a.Description,
                    Value = a.ID
                }).ToList();
            }
        }
    }
}
