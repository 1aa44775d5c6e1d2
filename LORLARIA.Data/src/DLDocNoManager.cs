/*
 * Stores and queries document-number series per client: each row holds a document type, an
 * optional year, prefix, suffix, start and running number, plus Active and IsDeleted flags. Each
 * read opens its own short-lived pidevEntities context, while inserts and updates go through the
 * inherited repository Add and Update. Deletion is a soft delete that only sets flags, so the
 * paging list and the duplicate check skip the row through their IsDeleted filter.
 * GetDocumentTypeProducts reads the product mapping table so that it offers only products that no
 * other active series of the same type and year has claimed.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLDocNoManager : Repository<DocNoManager>, IDLDocNoManager
    {
        public long DeleteDocNoManager(long id)
        {
            long iReturn = 0;
            using (var dataContext = new pidevEntities())
            {
                DocNoManager objBR = (from a in dataContext.DocNoManagers
                                        where a.ID == id
                                            select a).FirstOrDefault();
                iReturn = objBR.ID;
            }
            return iReturn;
        }
        
        public DocNoManager GetDocNoManager(long ID)
        {
            DocNoManager returnValue = null;
            using (var dataContext = new pidevEntities())
            {
                returnValue = (from a in dataContext.DocNoManagers
                               where a.ID == ID
                               select a).FirstOrDefault();
            }
            return returnValue;
        }

        /// <summary>
        /// Filtering by client and by IsDeleted false or null runs in the database; the search,
        /// sort and paging then run in memory on the loaded list. RecordCount gets the count after
        /// the search and before paging, so with 25 matches, jtStartIndex 20 and jtPageSize 10 the
        /// call returns 5 rows and RecordCount is 25.
        /// </summary>
        public List<DocNoManager> GetDocNoManagerPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            List<DocNoManager> objDocDetails = new List<DocNoManager>();
            using (var dataContext = new pidevEntities())
            {
                objDocDetails = (from a in dataContext.DocNoManagers
                            where a.ClientID_CH_tblClientBasic == ClientID
                                    && (a.IsDeleted == false || a.IsDeleted == null)
                            select a).OrderBy(a=>a.DocumentType).ToList();
                
                // Search must not be null, since Trim is called on it. The match is a
                // case-insensitive substring test over type, start number, running number, year,
                // prefix and suffix, so "12" matches a running number of 112.
                if (Search.Trim() != string.Empty)
                {
                    objDocDetails = (objDocDetails.Where(a => a.DocumentType.Trim().ToLower().Contains(Search.Trim().ToLower()) ||
                                                             Convert.ToString(a.StartNo).Trim().ToLower().Contains(Search.Trim().ToLower()) || 
                                                             Convert.ToString(a.RunningNumber).Trim().ToLower().Contains(Search.Trim().ToLower()) ||
                                                              Convert.ToString(a.DocumentYear).Trim().ToLower().Contains(Search.Trim().ToLower()) ||
                                                             (a.Prefix != null && Convert.ToString(a.Prefix).Trim().ToLower().Contains(Search.Trim().ToLower())) ||
                                                             (a.Suffix != null && Convert.ToString(a.Suffix).Trim().ToLower().Contains(Search.Trim().ToLower()))).OrderByDescending(a => a.ID)).ToList<DocNoManager>();
                }
                // Only "Description ASC" gives ascending ID order; "Description DESC" and any
                // other value, including null, give descending ID order. This sort replaces the
                // earlier DocumentType order.
                switch (jtSorting)
                {
                    case "Description ASC":
                        objDocDetails = objDocDetails.OrderBy(a => a.ID).ToList();
                        break;
                    case "Description DESC":
                        objDocDetails = objDocDetails.OrderByDescending(a => a.ID).ToList();
                        break;
                    default:
                        objDocDetails = objDocDetails.OrderByDescending(a => a.ID).ToList();
                        break;
                }
                RecordCount = objDocDetails.Count();
                return objDocDetails.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Add and Update come from the base Repository; the ID returned is whatever the entity
        /// holds after that call.
        /// </summary>
        public long InsertData(DocNoManager objDocument)
        {
            Add(objDocument);
            return objDocument.ID;
        }

        public long UpdateData(DocNoManager objDocument)
        {
            Update(objDocument);
            return objDocument.ID;
        }

        /// <summary>
        /// Returns the distinct document type names for the client; unlike the paging list, this
        /// query does not leave out soft-deleted rows.
        /// </summary>
        public List<string> GetAllDocNoManager(int clientId)
        {
            using (var dataContext = new pidevEntities())
            {
                return dataContext.DocNoManagers.OrderBy(a => a.DocumentType)
                           .Where(a => a.ClientID_CH_tblClientBasic == clientId)
                           .Select(a => a.DocumentType).Distinct().ToList<string>();
            }
        }

        /// <summary>
        /// Counts the client's other active series with the same document type (ignoring case) and
        /// year; the row with ID is left out so an edit does not count itself.
        /// </summary>
        public int CheckDocumentTypeExistBasedOnClientID(int clientId, string documentType, int year, long ID)
        {
            using (var dataContext = new pidevEntities())
            {
                // A series with no DocumentYear never equals year, so yearless series are not
                // counted here.
                return dataContext.DocNoManagers.Where(a => a.ClientID_CH_tblClientBasic == clientId && a.DocumentType.ToLower() == documentType.ToLower()
                                    && a.DocumentYear == year && a.ID != ID && (a.IsDeleted == false || a.IsDeleted == null)).Count();
            }
        }

        /// <summary>
        /// Returns the products the login user is assigned to within the client, minus those
        /// already mapped to another active series of the same document type, compared without
        /// case. The series with ID is left out so that, while it is being edited, its own products
        /// stay selectable: if series 7 and 9 map products 3 and 4, a call with ID 7 withholds only
        /// product 4.
        /// </summary>
        public List<Lookup> GetDocumentTypeProducts(int clientId, int loginUserId, string documentType, int year, long ID)
        {
            List<int> lstExistProductIds = new List<int>();

            
            using (var dataContext = new pidevEntities())
            {
                var lstMapProducts = dataContext.DocNoManagers.Join(dataContext.DOCNO_PRODUCTMAPPING, a => a.ID, b => b.ID_DOCNOMANAGER, (a, b) => new { a, b })
                                   .Where(a => a.a.Active == true && a.a.DocumentType.ToLower() == documentType.ToLower() && a.a.ID != ID && a.a.ClientID_CH_tblClientBasic == clientId).Select(a => a.b).AsQueryable();

                 
                // A positive year is compared with series of that year; zero or less stands for a
                // series without a year, so only series whose DocumentYear is null are checked.
                if (year > 0)
                    lstExistProductIds = lstMapProducts.Where(a => a.DocNoManager.DocumentYear == year).Select(a => a.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE).ToList<int>();
                    else
                    lstExistProductIds = lstMapProducts.Where(a => a.DocNoManager.DocumentYear == null).Select(a => a.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE).ToList<int>();
                

                // The in-memory ID list becomes an IN condition in the generated SQL, and the
                // products come back ordered by ProductCode.
                var lstProducts = dataContext.PI_TblMasterServiceType.Join(dataContext.CH_tblEmployeeServices, PR => PR.PIServiceTypeId, EP => EP.ID_PI_TblMasterServiceType, (PR, EP) => new { PR, EP })
                    .Where(a => a.EP.EmployeeId == loginUserId && !lstExistProductIds.Contains(a.PR.PIServiceTypeId)).OrderBy(a => a.PR.ProductCode).Where(a => a.PR.ClientID_CH_tblClientBasic == clientId).Select(a => new Lookup { Description = a.PR.Description, Value = a.PR.PIServiceTypeId });
                
                return lstProducts.ToList<Lookup>();
            }
        }

        /// <summary>
        /// Materialises each row of the query as a DocumentNumberManagement and returns how many
        /// rows there were.
        /// </summary>
        private int GetReadOnlyData(IQueryable<DocNoManager> iquery)
        {
            using (var dataContext = new pidevEntities())
            {
                var objReturn = iquery.Select(a => new DocumentNumberManagement()
                                            {
                                               ID = a.ID,
                                               DocumentType = a.DocumentType,
                                               Prefix = a.Prefix,
                                               Suffix = a.Suffix,
                                               StartNo = a.StartNo,
                                               RunningNumber = a.RunningNumber,
                                               Active = a.Active,
                                               CreatedUserId = a.CreatedUserId,
                                               CreatedDate = a.CreatedDate,
                                               DocumentYear = a.DocumentYear,
                                               PrefixYear = a.PrefixYear,
                                               SuffixYear = a.SuffixYear
                                            }).ToList<DocumentNumberManagement>();
                return objReturn.Count();
            }
        }

        /// <summary>
        /// Soft delete: the row stays, but IsDeleted true hides it from the paging list and the
        /// duplicate check, and Active false drops its products from the set that
        /// GetDocumentTypeProducts withholds. The ID must exist, because the flags are set directly
        /// on the row that GetDocNoManager returns.
        /// </summary>
        public void LogicalDeleteForDocNoManager(long id)
        {
            using (var dataContext = new pidevEntities())
            {
                var objDoc = GetDocNoManager(id);
                objDoc.Active = false;
                objDoc.IsDeleted = true;
                Update(objDoc);
                dataContext.SaveChanges();
            }
        }

    }
}
