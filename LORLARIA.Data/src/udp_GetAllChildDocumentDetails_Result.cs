/*
 * Carries one document-number part: ValueType and Value text, a required StartNo and SortOrder, a
 * nullable RunningNumber, an optional master id, and audit stamps.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllChildDocumentDetails_Result
    {
        public long ID { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
        public long StartNo { get; set; }
        /// <summary>
        /// RunningNumber is nullable while StartNo is not. Code that reads the current number needs
        /// a fallback for null.
        /// </summary>
        public Nullable<long> RunningNumber { get; set; }
        public int SortOrder { get; set; }
        public Nullable<long> Id_DocNoManagerMaster { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
