/*
 * Holds a gas type description with a non-nullable creator and creation date, an optional
 * ClientID, and an IsActive flag that can be null as well as true or false.
 */
using System;

namespace LORLARIA.Entity
{
    public class GasType
    {
        public long ID { get; set; }

        public string Description { get; set; }

        public int CreatorUserId { get; set; }

        public DateTime CreationDate { get; set; }

        public int? ModifierUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public int? ClientID { get; set; }

        public bool? IsActive { get; set; }
    }
}
