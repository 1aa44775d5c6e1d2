/*
 * Holds an employee id and a PI_Entity id with their navigation objects, and none of its fields
 * are nullable, so an unset id is zero and an unset CreationDate is DateTime.MinValue.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_UserEntity
    {
        public long ID { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public long ID_PI_Entity { get; set; }
        public int CreatorUserId { get; set; }
        public System.DateTime CreationDate { get; set; }

        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
    }
}
