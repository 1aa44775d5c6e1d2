/*
 * Carries a document-numbering master row with the same fields as udp_DocumentNoExist_Result.
 * These are followed by a second id, ID1, and the manager and service type ids that also make up a
 * product mapping row.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllDocumentMasters_Result
    {
        public long ID { get; set; }
        public string DocumentType { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public System.DateTime ValidFrom { get; set; }
        public System.DateTime ValidTo { get; set; }
        public bool IsAutoRenewal { get; set; }
        public bool IsActive { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Unlike the master's own ID, these three fields are nullable, so a master row can come
        /// back with no values in them. ID1 is a separate value from ID.
        /// </summary>
        public Nullable<long> ID1 { get; set; }
        public Nullable<long> ID_DOCNOMANAGER { get; set; }
        public Nullable<int> PISERVICETYPEID_PI_TBLMASTERSERVICETYPE { get; set; }
    }
}
