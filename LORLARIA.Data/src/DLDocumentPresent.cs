/*
 * Reads, pages, inserts, updates and checks document-present records that belong to a client.
 * Inserts and updates go through the inherited repository Add and Update. Queries each open a
 * short-lived pidevEntities context. The duplicate and dependency counts let a caller decide
 * whether a save or delete should proceed.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLDocumentPresent : Repository<DOCUMENTPRESENT>, IDLDocumentPresent
    {
        public DOCUMENTPRESENT GetDocumentbyID(long ID)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                return (from a in dc.DOCUMENTPRESENTs
                        where a.ID == ID
                        select a).FirstOrDefault();
            }
        }

        public List<DOCUMENTPRESENT> GetAllDocuments()
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                List<DOCUMENTPRESENT> ListOfDocuments = (from a in dc.DOCUMENTPRESENTs
                                                            select a).ToList();
                                                            return ListOfDocuments;
            }
        }

        /// <summary>
        /// All of the client's documents are loaded into memory before searching and paging, so the
        /// cost grows with the client's document count. Search must be non-null because it is
        /// trimmed.
        /// </summary>
        public List<DOCUMENTPRESENT> GetAllDocumentsPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                List<DOCUMENTPRESENT> ListOfDocuments = (from a in dc.DOCUMENTPRESENTs where a.ClientID_CH_tblClientBasic == ClientID
                                                         orderby a.DESCRIPTION
                                                         select a).ToList();
                // Blank or whitespace-only Search skips filtering; otherwise the match is a
                // case-insensitive substring match on DESCRIPTION.
                if (Search.Trim() != string.Empty)
                {
                    ListOfDocuments = (from a in ListOfDocuments where a.DESCRIPTION.ToLower().Contains(Search.ToLower()) orderby a.DESCRIPTION select a).ToList();

                }

                // RecordCount is the filtered total before paging, e.g. 25 matches with
                // jtStartIndex 20 and jtPageSize 10 give RecordCount 25 and a page of 5 rows.
                RecordCount = ListOfDocuments.Count();

                List<DOCUMENTPRESENT> ListOfGasLogo = (from a in ListOfDocuments select a).Skip(jtStartIndex).Take(jtPageSize).ToList();

                return ListOfGasLogo;
            }
        }

        /// <summary>
        /// Returns objDocument.ID as it stands after the base Add call.
        /// </summary>
        public long InsertData(DOCUMENTPRESENT objDocument)
        {
            Add(objDocument);
            return objDocument.ID;

        }
        public long UpdateData(DOCUMENTPRESENT objDocument)
        {
            Update(objDocument);
            return objDocument.ID;
        }
        /// <summary>
        /// Counts the client's other documents with the same description, ignoring case. Passing
        /// the record's own ID excludes it, so an edit that keeps its description counts 0.
        /// </summary>
        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.DOCUMENTPRESENTs.Where(a => a.ClientID_CH_tblClientBasic == ClientID && a.DESCRIPTION.ToLower() == Description.ToLower() && a.ID != ID).Count();
            }
        }
        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Counts checklist configuration and execution rows referencing this document; a
                // non-zero result means references exist.
                int records = db.CHECKLISTCONFIGDOCUMENTPRESENTs.Where(a => a.ID_DOCUMENTPRESENT == ID).Count() + db.EXECDOCUMENTPRESENTs.Where(a => a.ID_DOCUMENTPRESENT == ID).Count();
                return records;
            }
        }
    }
}
