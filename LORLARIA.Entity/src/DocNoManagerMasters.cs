namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A document numbering set-up for one document type and validity period.
    /// </summary>
    public class DocNoManagerMasters
    {
        public long ID { get; set; }
        public string DocumentType { get; set; }
        public string Description { get; set; }
        public int ClientID_CH_tblClientBasic { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public bool IsAutoRenewal { get; set; }
        public bool IsActive { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedUserId { get; set; }
        public DateTime ModifiedDate { get; set; }
    }

    /// <summary>
    /// A product mapped to a document numbering set-up; insert tells whether the mapping is added
    /// or removed.
    /// </summary>
    public class DocNoManagerProductMapping : DocumentNumberProductMapping
    {
        public bool insert { get; set; }
    }

    /// <summary>
    /// One segment of a document number (a fixed value, a code or a running number), in its sort
    /// order within the set-up.
    /// </summary>
    public class DocNoManagerDetails
    {
        public long ID { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
        public long StartNo { get; set; }
        public long RunningNumber { get; set; }
        public int SortOrder { get; set; }
        public long Id_DocNoManagerMaster { get; set; }
        /// <summary>
        /// The entity and object whose codes fill the ERPCode and ObjectCode segments.
        /// </summary>
        public Nullable<long> EntityId { get; set; }
        public Nullable<long> ObjectId { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedUserId { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
