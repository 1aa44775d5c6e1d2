/*
 * A described group with audit stamps. Many PI_ChecklistExecutionDetails rows can belong to it
 * through the collection below.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class RepeatQuestionsGroup
    {
        /// <summary>
        /// Starts the collection as an empty HashSet, so details can be added to a new group
        /// without first checking for null.
        /// </summary>
        public RepeatQuestionsGroup()
        {
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public string Description { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
    
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}
