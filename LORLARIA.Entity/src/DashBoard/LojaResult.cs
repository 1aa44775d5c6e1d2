/*
 * Carries per-object result counts as plain properties; the date and percentage are strings, so no
 * numeric or date checks happen here.
 */
namespace LORLARIA.Entity.DashBoard
{
    public class LojaResult
    {
        public int ObjectId { get; set; }
        public string ObjectName { get; set; }
        /// <summary>
        /// These counts are nullable, so null and zero are different values and readers must handle
        /// both.
        /// </summary>
        public int? ExecutionCount { get; set; }
        public string LastInspectionDate { get; set; }
        public string ResultPercentage { get; set; }
        public int? CriticalFactorCount { get; set; }
        public int? AnswerConform { get; set; }
        public int? AnswerNonConform { get; set; }
        public int? AnswerNotApplicable { get; set; }
        public int? ExecutionCommentsCount { get; set; }
        public int? ExecutionImageCount { get; set; }
        public int? ExecutionFinalComments { get; set; }
    }
}
