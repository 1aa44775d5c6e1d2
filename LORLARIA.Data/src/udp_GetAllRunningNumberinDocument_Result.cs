/*
 * Has the same fields and types as udp_GetAllChildDocumentDetails_Result: ValueType and Value
 * text, a required StartNo and SortOrder, a nullable RunningNumber, an optional master id and
 * audit stamps.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllRunningNumberinDocument_Result
    {
        public long ID { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
        public long StartNo { get; set; }
        public Nullable<long> RunningNumber { get; set; }
        public int SortOrder { get; set; }
        public Nullable<long> Id_DocNoManagerMaster { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
