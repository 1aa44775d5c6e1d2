/*
 * Links a user group, by an int id, to a service type id, with a nullable IsInsert value and audit
 * fields. Both link ids are non-nullable ints and read 0 when unset.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class UserGroupProduct
    {
        public long ID { get; set; }
        public int ID_PI_UserGroup { get; set; }
        public int PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<int> IsInsert { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
