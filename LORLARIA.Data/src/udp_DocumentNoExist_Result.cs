/*
 * Carries one document-numbering master row: document type, optional client id, a validity range,
 * auto-renewal and active flags, audit stamps, a nullable deletion flag and a description.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_DocumentNoExist_Result
    {
        public long ID { get; set; }
        public string DocumentType { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        /// <summary>
        /// ValidFrom, ValidTo, IsAutoRenewal and IsActive are non-nullable. An instance built in
        /// code holds DateTime.MinValue and false in them until they are set.
        /// </summary>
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
