/*
 * Holds one schedule record with keys for project, object and service, date and time values,
 * status keys, pricing, audit fields and lock fields. System.Nullable<int> and Nullable<int> are
 * the same type as int?, so every optional field reads null until set.
 */
using System;
namespace LORLARIA.Entity.Transactions
{
    public class Schedule
    {
        public int AgendamentorId { get; set; }
        public System.Nullable<int> TechnicoId { get; set; }
        public string ReferenceNumber { get; set; }
        public int ProjectObjectId { get; set; }
        public System.Nullable<int> ProjectServiceId { get; set; }
        public System.Nullable<System.DateTime> ScheduleDate { get; set; }
        public int AgendamentorStatusId { get; set; }
        public System.Nullable<int> CreatedUserId { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
        public System.Nullable<int> ModifiedUserId { get; set; }
        public System.Nullable<System.DateTime> ModifiedDate { get; set; }
        public System.Nullable<int> ProjectId { get; set; }
        public System.Nullable<System.DateTime> StartTime { get; set; }
        public System.Nullable<System.DateTime> EndTime { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }

        public long RowNo { get; set; }

        public string Code { get; set; }

        public Nullable<int> ID_EmployeeBasic_Salesman { get; set; }

        public Nullable<long> ID_Establishment_InvoiceAddress { get; set; }

        public string Source { get; set; }

        public string CancelledReason { get; set; }

        /// <summary>
        /// Price and VATPercent are both decimal? and the class computes no total, so code
        /// combining them must handle a null in either.
        /// </summary>
        public decimal? Price { get; set; }

        public decimal? VATPercent { get; set; }

        public string CustomerReferenceNumber { get; set; }

        public System.Nullable<long> ID_PI_RequestType { get; set; }
        public Nullable<System.DateTime> ClosedDate { get; set; }
        /// <summary>
        /// OfflineLock, LockedBy and LockedByStr are independent fields; the class does not keep
        /// LockedBy and LockedByStr in step.
        /// </summary>
        public Nullable<bool> OfflineLock { get; set; }
        public Nullable<int> LockedBy { get; set; }
        public string LockedByStr { get; set; }
    }
}
