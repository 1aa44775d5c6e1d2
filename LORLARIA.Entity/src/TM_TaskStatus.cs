/*
 * Describes one task status for a business vertical: description, component type, status type,
 * color and a default flag, plus audit fields. Its creator and modifier ids are nullable longs
 * rather than ints.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class TM_TaskStatus
    {
        public long ID { get; set; }
        public Nullable<long> ID_BusinessVertical { get; set; }
        public string Description { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ComponentType { get; set; }
        public string StatusType { get; set; }
        public string Color { get; set; }
        public Nullable<bool> IsDefault { get; set; }
    }
}
