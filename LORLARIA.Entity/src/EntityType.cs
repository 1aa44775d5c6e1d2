/*
 * Holds an entity type's description and Entity_Type text. CreatorUserId and CreationDate are
 * non-nullable, so when unset they read as 0 and DateTime.MinValue.
 */
using System;

namespace LORLARIA.Entity
{
    public class EntityType
    {
        public long ID { get; set; }

        public string Description { get; set; }

        public string Entity_Type { get; set; }

        public int CreatorUserId { get; set; }

        public DateTime CreationDate { get; set; }

        public int? ModifierUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public int? ClientID { get; set; }
    }
}
