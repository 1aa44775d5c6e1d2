/*
 * Holds one result row for a task: its level description, question-answer text, status and an
 * optional decimal scale.
 */
using System;

namespace LORLARIA.Data
{
    public class GetNegativeResponseTask_Result
    {
        public long TaskId { get; set; }
        public string LevelDescription { get; set; }
        public string Question_Answer { get; set; }
        public string Status { get; set; }
        public Nullable<decimal> Scale { get; set; }
    }
}
