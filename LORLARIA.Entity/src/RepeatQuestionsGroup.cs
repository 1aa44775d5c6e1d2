/*
 * Stores one repeat-question group as an id and description, with optional creator, modifier and
 * date audit fields and no logic.
 */
using System;

namespace LORLARIA.Entity
{
    public class RepeatQuestionsGroup
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
