/*
 * A per-client document-number setting: document type and year, prefix and suffix parts with their
 * year fields, a start number and a running number, plus active, deleted and creation and
 * modification fields. Its collections link it to transaction types and to product mappings.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DocNoManager
    {
        public DocNoManager()
        {
            // Collections start empty so links can be added to a new object directly.
            this.PI_TransactionType = new HashSet<PI_TransactionType>();
            this.DOCNO_PRODUCTMAPPING = new HashSet<DOCNO_PRODUCTMAPPING>();
        }
    
        public long ID { get; set; }
        public Nullable<bool> Active { get; set; }
        /// <summary>
        /// Nullable, so a setting may exist without any client.
        /// </summary>
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public string DocumentType { get; set; }
        public Nullable<int> DocumentYear { get; set; }
        /// <summary>
        /// Nullable, so null must be handled apart from false when filtering deleted rows.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string Prefix { get; set; }
        public string PrefixCodeType { get; set; }
        public string PrefixYear { get; set; }
        public Nullable<long> RunningNumber { get; set; }
        public Nullable<long> StartNo { get; set; }
        public string Suffix { get; set; }
        public string SuffixYear { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<PI_TransactionType> PI_TransactionType { get; set; }
        public virtual ICollection<DOCNO_PRODUCTMAPPING> DOCNO_PRODUCTMAPPING { get; set; }
    }
}
