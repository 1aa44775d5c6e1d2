/*
 * Holds one corrective action: an integer key, a description and an optional group key. Beside
 * these are navigation properties to its group and to six collections of related records. The
 * constructor starts every collection as an empty HashSet, so code can add related items to a new
 * instance without a null check.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TblCorrectiveActions
{

    public PI_TblCorrectiveActions()
    {

        this.PI_CCEXEDET_CriticalCombination = new HashSet<PI_CCEXEDET_CriticalCombination>();

        this.PI_CED_CriticalCombination = new HashSet<PI_CED_CriticalCombination>();

        this.PI_ExecutionRecommendation = new HashSet<PI_ExecutionRecommendation>();

        this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();

        // PI_ChecklistExecutionDetails, PI_ChecklistExecutionDetails1 and
        // PI_ChecklistExecutionDetails2 share one element type but are separate sets. Adding a
        // detail to one leaves the other two unchanged, and one detail can sit in more than one of
        // them.
        this.PI_ChecklistExecutionDetails1 = new HashSet<PI_ChecklistExecutionDetails>();

        this.PI_ChecklistExecutionDetails2 = new HashSet<PI_ChecklistExecutionDetails>();

    }


    public int Id { get; set; }

    public string Description { get; set; }

    public Nullable<int> ID_PI_CorrectiveActionsGroup { get; set; }



    public virtual ICollection<PI_CCEXEDET_CriticalCombination> PI_CCEXEDET_CriticalCombination { get; set; }

    public virtual ICollection<PI_CED_CriticalCombination> PI_CED_CriticalCombination { get; set; }

    public virtual PI_CorrectiveActionsGroup PI_CorrectiveActionsGroup { get; set; }

    public virtual ICollection<PI_ExecutionRecommendation> PI_ExecutionRecommendation { get; set; }

    public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }

    public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails1 { get; set; }

    public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails2 { get; set; }

}
}
