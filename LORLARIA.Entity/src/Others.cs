/*
 * Defines four lookup holders. The first is a checklist with an int ID, long product ID, default
 * flag and decimal duration. Two are description/value pairs for entities and objects, the object
 * one adding installation type and user IDs. The last is an entity-object pair carrying both IDs
 * and descriptions.
 */
using System;

namespace LORLARIA.Entity
{
    public class Checklist
    {
        public string Description { get; set; }
        public int ID { get; set; }
        public long ProductId { get; set; }
        public bool IsDefault { get; set; }
        public decimal Duration { get; set; }
        public Nullable<bool> IsTemplate { get; set; }
    }

    public class EntityLookup
    {
        public string Description { get; set; }
        public long Value { get; set; }
    }

    public class ObjectLookup
    {
        public string Description { get; set; }
        public long Value { get; set; }
        public Nullable<int> InstallationTypeId { get; set; }
        public int EstablishmentUserId { get; set; }
    }

    public class EntityObject
    {
        public long EntityId { get; set; }
        public string EntityDesc { get; set; }
        public long ObjectId { get; set; }
        public string ObjectDesc { get; set; }
    }
}
