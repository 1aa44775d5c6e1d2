/*
 * Entity record for one notification to an employee, with message strings, a notification code, a
 * reference value, a status string, flags for system origin and deletion, and creation stamps. It
 * is linked to a business vertical and to CH_tblEmployeeBasics.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Notifications
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        /// <summary>
        /// EmployeeId is a non-nullable int, so every notification carries an employee id, which is
        /// 0 if it was never set.
        /// </summary>
        public int EmployeeId { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<bool> IsDelete { get; set; }
        public Nullable<bool> IsSystemNotification { get; set; }
        public string Message { get; set; }
        public string NotficationMessage { get; set; }
        public string NotificationCode { get; set; }
        public string ReferenceValue { get; set; }
        public string Status { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}
