/*
 * Stores one document tied to a project, project object, establishment or entity. It holds file
 * and URL paths, names, type, validity and alert settings, validation details, report and access
 * flags, and audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class ProjectDocuments
    {
        public int ProjectDocumentId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        /// <summary>
        /// DocumentPath and DocumentUrlPath are stored separately, so updating one does not change
        /// the other.
        /// </summary>
        public string DocumentPath { get; set; }
        public string DocumentUrlPath { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> UsedforReport { get; set; }
        public string BookmarkName { get; set; }
        public Nullable<bool> Diversos { get; set; }
        public string DocumentName { get; set; }
        public Nullable<long> EstablishmentId_PI_Establishment { get; set; }
        public string CreatorName { get; set; }
        public string DocumentType { get; set; }
        /// <summary>
        /// ValidityDate, AlertDate and AlertEmailTo are optional and independent, and nothing here
        /// checks that AlertDate falls before ValidityDate.
        /// </summary>
        public Nullable<System.DateTime> ValidityDate { get; set; }
        public Nullable<System.DateTime> AlertDate { get; set; }
        public string AlertEmailTo { get; set; }
        public Nullable<long> ID_PI_LookupValues { get; set; }
        /// <summary>
        /// ValidatorName is a separate string and is not derived from the ValidatedBy id.
        /// </summary>
        public Nullable<int> ValidatedBy { get; set; }
        public Nullable<System.DateTime> ValidatedOn { get; set; }
        public string ValidatorName { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<bool> MandatoryValidation { get; set; }
        public string Name { get; set; }

        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }

        public Nullable<bool> PublicAccess { get; set; }

        /// <summary>
        /// DocumentID is a string, distinct from the int key ProjectDocumentId.
        /// </summary>
        public string DocumentID { get; set; }
    }
}
