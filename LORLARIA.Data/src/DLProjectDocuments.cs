/*
 * Reads project documents through Entity Framework, and each method opens and disposes its own
 * context. DocumentRows builds the shared query, which left-joins each document to its creator,
 * its validator and its document-type lookup value. Because the joins are left joins, a document
 * with no match keeps its row and gets null names. The list and detail reads filter that query and
 * run it with ToList before ToProjectDocuments maps the rows in memory. GetDuplicateRecordCount
 * checks a document name and description against the other documents in the same scope.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Documents attached to a project, a project object, an object (establishment) or an entity.
    /// </summary>
    public class DLProjectDocuments : Repository<CH_tblProjectDocuments>, IDLProjectDocuments
    {
        /// <summary>
        /// Each id above 0 narrows the list; filterText matches name, description or file name.
        /// recordCount is the total before paging; pageIndex is the start row.
        /// </summary>
        public List<ProjectDocuments> GetProjectDocumentList(long projectId, long projectObjectId, long objectId, long entityId, string filterText, int pageIndex, int pageSize, out long recordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Starts from the joined rows so the creator, validator and type names come back
                // in the same query as the documents.
                var query = DocumentRows(db);
                // An id of 0 or less skips its filter, and the filters that apply are combined
                // with AND.
                if (projectId > 0)
                    query = query.Where(x => x.Document.ProjectId == projectId);
                if (projectObjectId > 0)
                    query = query.Where(x => x.Document.ProjectObjectId == projectObjectId);
                if (objectId > 0)
                    query = query.Where(x => x.Document.EstablishmentId_PI_Establishment == objectId);
                if (entityId > 0)
                    query = query.Where(x => x.Document.ID_PI_Entity == entityId);
                if (!string.IsNullOrEmpty(filterText))
                    query = query.Where(x => x.Document.Name.Contains(filterText) || x.Document.Description.Contains(filterText) || x.Document.DocumentName.Contains(filterText));
                // Count runs as its own query before paging, so recordCount covers every matching
                // row; for example, 45 matches with pageIndex 20 and pageSize 10 return rows 21 to
                // 30 and recordCount 45.
                recordCount = query.Count();
                // Newest ids come first; Skip takes pageIndex as a row offset, and ToList runs the
                // query before the mapping is applied in memory.
                return query.OrderByDescending(x => x.Document.ProjectDocumentId).Skip(pageIndex).Take(pageSize).ToList()
                    .Select(x => ToProjectDocuments(x.Document, x.CreatorName, x.ValidatorName, x.DocumentType)).ToList();
            }
        }

        public CH_tblProjectDocuments GetProjectDocumentbyId(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns null when no document has this id.
                return db.CH_tblProjectDocuments.Where(a => a.ProjectDocumentId == id).FirstOrDefault();
            }
        }

        /// <summary>
        /// The document with creator, validator and document type names; null when there is none.
        /// </summary>
        public ProjectDocuments GetProjectDocumentDetailsbyId(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Uses the same joined query as the list, so the detail view shows the same
                // creator, validator and type names.
                var row = DocumentRows(db).Where(d => d.Document.ProjectDocumentId == id).FirstOrDefault();
                return row == null ? null : ToProjectDocuments(row.Document, row.CreatorName, row.ValidatorName, row.DocumentType);
            }
        }

        public int GetDuplicateRecordCount(long id, long? objectId, long? projectId, long? projectobjectId, string documentName, string description)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Counts the other documents, excluding id, that have the same DocumentName and
                // Description; a null scope id matches any value in that column, and an id that no
                // row has counts every match.
                return db.CH_tblProjectDocuments.Where(a => a.ProjectDocumentId != id
                    && (objectId == null || a.EstablishmentId_PI_Establishment == objectId)
                    && (projectId == null || a.ProjectId == projectId)
                    && (projectobjectId == null || a.ProjectObjectId == projectobjectId)
                    && a.DocumentName == documentName && a.Description == description).Count();
            }
        }

        private static IQueryable<DocumentRow> DocumentRows(pidevEntities db)
        {
            // Each join is followed by DefaultIfEmpty to make it a left join, so a missing
            // creator, validator or lookup value gives a null name instead of dropping the
            // document.
            return from a in db.CH_tblProjectDocuments
                   join c in db.CH_tblEmployeeBasics on a.CreatorUserId equals c.EmployeeId into creators
                   from c in creators.DefaultIfEmpty()
                   join v in db.CH_tblEmployeeBasics on a.ValidatedBy equals v.EmployeeId into validators
                   from v in validators.DefaultIfEmpty()
                   join l in db.PI_LookupValues on a.ID_PI_lookupvalues equals l.ID into types
                   from l in types.DefaultIfEmpty()
                   select new DocumentRow { Document = a, CreatorName = c.EmployeeName, ValidatorName = v.EmployeeName, DocumentType = l.Description };
        }

        /// <summary>
        /// Carries the entity together with its joined names so the query can be filtered, ordered
        /// and paged as one sequence.
        /// </summary>
        private class DocumentRow
        {
            public CH_tblProjectDocuments Document { get; set; }
            public string CreatorName { get; set; }
            public string ValidatorName { get; set; }
            public string DocumentType { get; set; }
        }

        /// <summary>
        /// Copies the stored fields one by one and adds the three joined names, which the document
        /// row does not hold itself.
        /// </summary>
        private static ProjectDocuments ToProjectDocuments(CH_tblProjectDocuments a, string creatorName, string validatorName, string documentType)
        {
            return new ProjectDocuments
            {
                ProjectDocumentId = a.ProjectDocumentId,
                ProjectId = a.ProjectId,
                ProjectObjectId = a.ProjectObjectId,
                DocumentPath = a.DocumentPath,
                Description = a.Description,
                CreatorUserId = a.CreatorUserId,
                CreationDate = a.CreationDate,
                ModifierUserId = a.ModifierUserId,
                ModifiedDate = a.ModifiedDate,
                UsedforReport = a.UsedforReport,
                BookmarkName = a.BookmarkName,
                Diversos = a.Diversos,
                DocumentName = a.DocumentName,
                EstablishmentId_PI_Establishment = a.EstablishmentId_PI_Establishment,
                CreatorName = creatorName,
                DocumentType = documentType,
                ValidityDate = a.ValidityDate,
                AlertDate = a.AlertDate,
                AlertEmailTo = a.AlertEmailTo,
                ID_PI_LookupValues = a.ID_PI_lookupvalues,
                ValidatedBy = a.ValidatedBy,
                ValidatedOn = a.ValidatedOn,
                ValidatorName = validatorName,
                ID_PI_Entity = a.ID_PI_Entity,
                MandatoryValidation = a.MandatoryValidation,
                Name = a.Name,
                ID_PI_EscalationWorkFlow = a.ID_PI_EscalationWorkFlow,
                PublicAccess = a.PublicAccess,
                DocumentID = Convert.ToString(a.DocumentID)
            };
        }
    }
}
