/*
 * Reads and writes document records for a client through the generic repository base, opening and
 * disposing its own data context for each read or delete. The list method builds one query over
 * documents left-joined to their service type. It narrows that query by text, product and public
 * flag, counts the matches, then pages them. Insert and update go through the inherited Add and
 * Update, while lookup, delete and duplicate counting query the context directly.
 */
namespace LORLARIA.Data
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LORLARIA.Entity;
    #endregion

    public class DLDocuments : Repository<PI_Documents>, IDLDocuments
    {
        /// <summary>
        /// GetAllDocumentsList is get all documentslist
        /// </summary>
        public List<LORLARIA.Entity.Documents> GetAllDocumentsList(int ProductId, int clientId, bool isPublicAccess, string filterCondition, int startIndex,
            int pageSize, string sorting, ref long recordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The left join keeps documents whose service type has no match, leaving
                // ProductName null for them; only documents of the given client are taken.
                var results = from a in context.PI_Documents
                              join product in context.PI_TblMasterServiceType on a.PIServiceTypeId_PI_tblMasterServiceType equals product.PIServiceTypeId
                              into prdLeft
                              from product in prdLeft.DefaultIfEmpty()
                              where a.ClientID_Ch_tblClientBasic == clientId
                              select new LORLARIA.Entity.Documents
                              {
                                  ID = a.ID.ToString(),
                                  PublicAccess = a.PublicAccess,
                                  ClientID_Ch_tblClientBasic = a.ClientID_Ch_tblClientBasic,
                                  CreationDate = a.CreationDate,
                                  CreatorUserId = a.CreatorUserId,
                                  Description = a.Description,
                                  FileName = a.FileName,
                                  ProductID = a.PIServiceTypeId_PI_tblMasterServiceType,
                                  ProductName = product.Description,
                                  ModifiedDate = a.ModifiedDate,
                                  ModifierUserId = a.ModifierUserId,
                                  Name = a.Name
                              };
                // The term is lowercased once and matched as a substring of name, description,
                // product name or file name, so "inv" finds a file named "Invoice.pdf".
                if (!string.IsNullOrEmpty(filterCondition))
                {
                    filterCondition = filterCondition.ToLower();
                    results = results.Where(a => a.Name.ToLower().Contains(filterCondition) || a.Description.ToLower().Contains(filterCondition)
                        || a.ProductName.ToLower().Contains(filterCondition) || a.FileName.ToLower().Contains(filterCondition));
                }

                // Zero or a negative product id means no product filter is applied.
                if (ProductId > 0)
                {
                    results = results.Where(a => a.ProductID == ProductId);
                }

                // When false, public and non-public documents are both returned; when true, only
                // public ones are.
                if (isPublicAccess)
                {
                    results = results.Where(a => a.PublicAccess == true);
                }

                // Counted after all filters but before paging, so the caller gets the full match
                // total rather than the size of one page.
                recordCount = results.Count();
                results = results.OrderBy(a => a.Description);
                // The page is cut from the description order, then only that page is reordered
                // newest first; with startIndex 20 and pageSize 10 the rows are the 21st to 30th
                // by description, shown by creation date descending.
                results = results.Skip(startIndex).Take(pageSize).OrderByDescending(x => x.CreationDate);
                return results.ToList();
            }
        }

        /// <summary>
        /// InsertData is used to Add the Documents
        /// </summary>
        /// <param name="objData">PI_Documents: Pass Documents entity with values to be insert.</param>
        public Guid InsertData(PI_Documents objData)
        {
            this.Add(objData);
            // Returns the key held on the entity after Add, so the caller can reference the new
            // row.
            return objData.ID;
        }

        /// <summary>
        /// UpdateData function used to Update Documents data fields.
        /// </summary>
        /// <param name="objData">PI_Documents: Pass Documents entity with updated values.</param>
        public void UpdateData(PI_Documents objData)
        {
            this.Update(objData);
        }

        /// <summary>
        /// Update Documents edit
        /// </summary>
        /// <param name="ID">Document ID as string.</param>
        /// <returns>Returns the Documents record.</returns>
        public PI_Documents EditDocuments(string ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The string must be in a valid Guid format, or the Guid constructor throws
                // FormatException; Find returns null when no document has that key.
                Guid DocId = new Guid(ID.ToString());
                return context.PI_Documents.Find(DocId);
            }
        }

        /// <summary>
        /// DeleteDocument canbe done following this code
        /// </summary>
        /// <param name="id">Document ID.</param>
        public void DeleteData(Guid id)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The lookup and the removal run in the same context, so SaveChanges deletes the
                // row tracked here.
                PI_Documents objLib = context.PI_Documents.Where(a => a.ID == id).FirstOrDefault();
                context.PI_Documents.Remove(objLib);
                context.SaveChanges();
            }
        }
        /// <summary>
        ///  check Duplicate Document Name
        /// </summary>
        /// <param name="clientId">Client Id.</param>
        /// <param name="name">Document name.</param>
        /// <returns>Returns count of documents with the same name.</returns>
        public int CheckDuplicateRecord(int clientId, string name)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Counts exact name matches within the same client only; zero means that client
                // has not yet used the name, and another client's document with the same name does
                // not count.
                var existingCount = (from p in context.PI_Documents where p.ClientID_Ch_tblClientBasic == clientId && p.Name == name select p).Count();
                return existingCount;
            }
        }
    }
}
