/*
 * Links one employee, by int id, to one entity, by long id, and records who created the link and
 * when; no field is nullable, so unset ones read 0 or DateTime.MinValue.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class UserEntity
    {
        public long ID { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public long ID_PI_Entity { get; set; }
        public int CreatorUserId { get; set; }
        public System.DateTime CreationDate { get; set; }
    }
}
