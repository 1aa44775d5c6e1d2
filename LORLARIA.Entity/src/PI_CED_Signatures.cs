/*
 * A stored signature record tied to a required checklist execution id and, optionally, a checklist
 * execution detail id, with creator and modifier audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class PI_CED_Signatures
    {
        public long Id { get; set; }
        public long ID_PI_ChecklistExecution { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public string Name { get; set; }
        public string SignFileName { get; set; }
        public string ImageType { get; set; }
       
        /// <summary>
        /// Audit user ids here are nullable ints and both dates are nullable, so a new record can
        /// leave them empty.
        /// </summary>
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
    }
}
