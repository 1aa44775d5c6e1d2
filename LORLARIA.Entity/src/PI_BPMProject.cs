/*
 * Holds one project linked to an entity, an establishment and optionally a process. It carries a
 * name, colour, description, employee, date range, status and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class PI_BPMProject
    {
        public long ID { get; set; }
        public long ID_PI_Entity { get; set; }
        public long ID_PI_Establishment { get; set; }
        public Nullable<long> ID_PI_BPMProcess { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string Description { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public string Status { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public string CreatedUser { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> ModifiedUser { get; set; }
        public Nullable<int> ProjectID_Ch_tblProjectBasics { get; set; }
        /// <summary>
        /// Declared virtual so a derived proxy class can override it; it refers to the process that
        /// ID_PI_BPMProcess names.
        /// </summary>
        public virtual PI_BPMProcess PI_BPMProcess { get; set; }
    }
}
