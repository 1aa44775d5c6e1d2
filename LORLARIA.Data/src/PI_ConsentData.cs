/*
 * Consent answer that links an establishment and a checklist execution detail to question and
 * answer IDs, all nullable, with created and modified dates.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ConsentData
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<long> QuestionId { get; set; }
        public Nullable<long> AnswerId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        /// <summary>
        /// Navigates to PI_Entity even though no ID_PI_Entity scalar sits beside it.
        /// </summary>
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}
