/*
 * Holds one report row of a checklist execution: question, answer, observation, sort order, a
 * multiple-answers flag, ID and a nullable row number.
 */
using System;

namespace LORLARIA.Data
{
    public class GetReportChecklistExecution_Result
    {
        public string Question { get; set; }
        public string Observation { get; set; }
        public string Answer { get; set; }
        public Nullable<long> SortOrder { get; set; }
        public Nullable<bool> MultipleAnswers { get; set; }
        public long ID { get; set; }
        public Nullable<long> row { get; set; }
    }
}
