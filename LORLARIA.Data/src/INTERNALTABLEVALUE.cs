/*
 * Entity for one row of values in an internal table, with ten generic string columns, nullable
 * audit fields, and links to its parent table and to checklist execution details.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class INTERNALTABLEVALUE
    {
        public INTERNALTABLEVALUE()
        {
            // Starts the collection empty, so callers can add details without checking for null
            // first.
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public long ID_INTERNALTABLE { get; set; }
        /// <summary>
        /// The audit fields are nullable, so a row may have no creator, modifier or dates recorded.
        /// </summary>
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public string Column3 { get; set; }
        public string Column4 { get; set; }
        public string Column5 { get; set; }
        public string Column6 { get; set; }
        public string Column7 { get; set; }
        public string Column8 { get; set; }
        public string Column9 { get; set; }
        public string Column10 { get; set; }
    
        public virtual INTERNALTABLE INTERNALTABLE { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}
