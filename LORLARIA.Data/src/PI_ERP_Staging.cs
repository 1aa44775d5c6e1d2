/*
 * Holds one staging row for a sales order tied to a schedule. It stores the printed document,
 * status and description text, two nullable update flags and audit fields, and it links to a
 * CH_tblAgendamentor object.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ERP_Staging
    {
        public long ID { get; set; }
        public Nullable<int> ScheduleId { get; set; }
        public string SalesOrderNumber { get; set; }
        public string DocumentPrinted { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null means the flag was never set, which is different from false.
        /// </summary>
        public Nullable<bool> IsInvoiceUpdated { get; set; }
        public Nullable<bool> IsCurrentAccountUpdated { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
    }
}
