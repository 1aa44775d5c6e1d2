/*
 * Holds an object category description, with creator and modifier IDs and dates that may be null.
 */
using System;

namespace LORLARIA.Entity
{
    public class ObjectCategory
    {
        public long ID { get; set; }

        public string Description { get; set; }

        public int? CreatorUserId { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifierUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }
    }
}
