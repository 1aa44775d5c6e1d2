/*
 * Describes one task type with a description, code, default and non-conformity flags, an optional
 * business vertical id and audit fields with nullable long user ids. Both flags are nullable
 * bools, so null is a third state next to true and false.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class TaskType
    {
        public long ID { get; set; }
        public string TaskDesc { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Code { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    }
}
