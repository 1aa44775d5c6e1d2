/*
 * Holds a subcategory description under a non-nullable ID_PI_ObjectCategory, which reads 0 when
 * unset, plus nullable audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class ObjectSubCategory
    {
        public long ID { get; set; }

        public string Description { get; set; }

        public long ID_PI_ObjectCategory { get; set; }

        public int? CreatorUserId { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifierUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }
    }
}
