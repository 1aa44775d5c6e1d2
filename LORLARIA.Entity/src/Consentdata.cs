/*
 * Holds one consent answer tied to a checklist execution, with the question and answer each stored
 * as a nullable ID plus text, and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class ConsentData
    {
        public long ID { get; set; }
        public Nullable<long> QuestionId { get; set; }
        public string QuestionDesc { get; set; }
        public Nullable<long> AnswerId { get; set; }
        public string AnswerDesc { get; set; }
        /// <summary>
        /// Nullable, so a consent row can exist without an execution link.
        /// </summary>
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifieduserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
