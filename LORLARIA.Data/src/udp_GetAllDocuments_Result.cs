/*
 * Carries one document listing row: a nullable Guid id, entity and product names, a source URL
 * string, a file name, and creation and last-modified dates.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllDocuments_Result
    {
        public Nullable<System.Guid> DocumentID { get; set; }
        public Nullable<System.DateTime> LastModifideDate { get; set; }
        public string EntityName { get; set; }
        public string ProductName { get; set; }
        public string Sourceurl { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public string FileName { get; set; }
    }
}
