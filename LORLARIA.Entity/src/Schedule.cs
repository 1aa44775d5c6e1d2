/*
 * Represents one schedule entry: its id, technician, project, object and service ids, date and
 * time window, status, codes, price and VAT, lock fields and parent details. It can carry a nested
 * ProjectServices in ProjectServiceData, which can carry its ProjectObjects, and an Establishment.
 * All members are auto-properties; nothing computes or validates across them.
 */
using System;

namespace LORLARIA.Entity
{
    public class Schedule
    {
        /// <summary>
        /// AgendamentorId, ProjectObjectId and AgendamentorStatusId are non-nullable ints, so they
        /// read 0 when unset.
        /// </summary>
        public int AgendamentorId { get; set; }
        public Nullable<int> TechnicoId { get; set; }
        public string ReferenceNumber { get; set; }
        public int ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public int AgendamentorStatusId { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<DateTime> StartTime { get; set; }
        public Nullable<DateTime> EndTime { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        public long RowNo { get; set; }

        public string Code { get; set; }
        public Nullable<int> ID_EmployeeBasic_Salesman { get; set; }
        public Nullable<long> ID_Establishment_InvoiceAddress { get; set; }
        public string Source { get; set; }
        public string CancelledReason { get; set; }
        /// <summary>
        /// Price and VATPercent are separate nullable decimals; no gross amount is computed here,
        /// and either may be null.
        /// </summary>
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> VATPercent { get; set; }
        public string CustomerReferenceNumber { get; set; }

        public Nullable<long> ID_PI_RequestType { get; set; }

        public ProjectServices ProjectServiceData { get; set; }

        public Establishment Establishment { get; set; }
        public Nullable<DateTime> ClosedDate { get; set; }
        /// <summary>
        /// OfflineLock is a nullable bool and LockedBy a nullable int; LockedByStr is a separate
        /// string not derived from LockedBy.
        /// </summary>
        public Nullable<bool> OfflineLock { get; set; }
        public Nullable<int> LockedBy { get; set; }
        public string LockedByStr { get; set; }
        public string CreatedFrom { get; set; }
        public string ParentObjectName { get; set; }
        /// <summary>
        /// These three parent values are non-nullable longs that default to 0, unlike the nullable
        /// ids above.
        /// </summary>
        public long ParentEstablishmentID { get; set; }
        public long ParentInstallationTypeID { get; set; }
        public long ParentId { get; set; }

        public Nullable<long> ID_PeriodicInspection { get; set; }
    }
}
