/*
 * Holds one document numbering setup: document type, prefix and suffix text, start and running
 * numbers, year parts, client and product ids, and audit fields. The class only carries values,
 * and nothing here joins prefix, number and suffix into a document number or advances
 * RunningNumber.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class DocumentNumberManagement
    {
        public long ID { get; set; }
        public string DocumentType { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public Nullable<long> StartNo { get; set; }
        public Nullable<long> RunningNumber { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> DocumentYear { get; set; }
        public string PrefixYear { get; set; }
        public string SuffixYear { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public string PrefixCodeType { get; set; }
        public long ID_DOCNOMANAGER { get; set; }
        public int PISERVICETYPEID_PI_TBLMASTERSERVICETYPE { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a list is assigned, and a null list is a
        /// different state from an empty one.
        /// </summary>
        public List<int> ProductIDs { get; set; }

        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
