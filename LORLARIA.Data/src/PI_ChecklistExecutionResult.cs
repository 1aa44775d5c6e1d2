/*
 * Holds the summary figures of one checklist execution: averages, accident and risk levels, a
 * result string, several numeric values, bookmark names, negative-answer counts and an optional
 * pass-cutoff link. Rows of PI_CheckListExecutionResultView and
 * PI_CheckListExecutionResultViewObser hang off it, and both collections start as empty sets.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public class PI_ChecklistExecutionResult
    {
        public PI_ChecklistExecutionResult()
        {
            this.PI_CheckListExecutionResultView = new HashSet<PI_CheckListExecutionResultView>();
            this.PI_CheckListExecutionResultViewObser = new HashSet<PI_CheckListExecutionResultViewObser>();
        }
    
        /// <summary>
        /// The key is named Id here, while the classes pointing at it use
        /// ID_PI_ChecklistExecutionResult.
        /// </summary>
        public long Id { get; set; }
        public long ID_PI_ChecklistExecution { get; set; }
        public Nullable<decimal> avgTf { get; set; }
        public Nullable<decimal> avgTg { get; set; }
        public Nullable<decimal> avgTIT { get; set; }
        public Nullable<decimal> avgTIM { get; set; }
        public Nullable<decimal> avgTempdisabilitydays { get; set; }
        /// <summary>
        /// AccidentLevel and RiskLevel are Nullable&lt;byte&gt;, so only 0 to 255 fits. Assigning
        /// an int such as 300 needs a cast and wraps to 44 unless checked.
        /// </summary>
        public Nullable<byte> AccidentLevel { get; set; }
        public Nullable<byte> RiskLevel { get; set; }
        public string Result { get; set; }
        public Nullable<decimal> ValorPDRP { get; set; }
        public Nullable<decimal> ValueX { get; set; }
        public Nullable<decimal> ValueY { get; set; }
        public Nullable<decimal> ValueA { get; set; }
        public Nullable<decimal> ValueB { get; set; }
        public Nullable<decimal> ValueP { get; set; }
        public string BookMarkName { get; set; }
        public string CmpHisBookMarkName { get; set; }
        public int CGC { get; set; }
        public int ACGC { get; set; }
        /// <summary>
        /// Both counts are non-nullable int starting at 0, and the class itself never compares
        /// them.
        /// </summary>
        public int ActualNegativeAnswersCount { get; set; }
        public int AllowedNegativeAnswersCount { get; set; }
        public Nullable<long> ID_PI_PassCutoffConfiguration { get; set; }
    
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_PassCutoffConfiguration PI_PassCutoffConfiguration { get; set; }
        public virtual ICollection<PI_CheckListExecutionResultView> PI_CheckListExecutionResultView { get; set; }
        public virtual ICollection<PI_CheckListExecutionResultViewObser> PI_CheckListExecutionResultViewObser { get; set; }
    }
}
