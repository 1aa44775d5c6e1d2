/*
 * Carries the same document-numbering fields as udp_DocumentNoExist_Result, with an extra leading
 * ROW value.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_Document_Numbering_sel_Paging_Result
    {
        /// <summary>
        /// ROW is a nullable long that is separate from the non-nullable ID key. The two hold
        /// different values and are not interchangeable.
        /// </summary>
        public Nullable<long> ROW { get; set; }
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
    }
}
