/*
 * Holds an employee id and an equipment serial-number id with their navigation objects, plus
 * comments and nullable audit fields.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_UserEquipments
    {
        public long ID { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public int ID_CH_tblEquipmentSerialNumbers { get; set; }
        public string Comments { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Removed is a nullable flag on the row itself, so it has three states and null counts as
        /// neither true nor false.
        /// </summary>
        public Nullable<bool> Removed { get; set; }

        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblEquipmentSerialNumbers CH_tblEquipmentSerialNumbers { get; set; }
    }
}
