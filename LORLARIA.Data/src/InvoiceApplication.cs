/*
 * Entity with an integer key, a code, a description, and nullable audit fields recording who
 * created or last modified the row and when.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class InvoiceApplication
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
