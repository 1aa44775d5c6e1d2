/*
 * Joins one workflow to one attribute with a sort order and optional audit fields; SortOrder is a
 * long and defaults to 0.
 */
using System;

namespace LORLARIA.Entity
{
    public class TaskWorkFlowAttributes
    {
        public long ID_PI_TaskWorkFlow { get; set; }
        public long ID_Attributes { get; set; }
        public long SortOrder { get; set; }

        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
