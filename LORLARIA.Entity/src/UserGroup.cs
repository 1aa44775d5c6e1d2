/*
 * Holds one user group: an optional client id, a description, audit fields and a business vertical
 * id. The vertical id is a non-nullable long, so a group never given one reads 0.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class UserGroup
    {
        public long ID { get; set; }
        public Nullable<int> ClientId { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public long ID_BusinessVerticals { get; set; }
    }
}
