/*
 * Holds a risk factor with a description, an optional scale key and audit fields. It can reach a
 * scale two ways: directly through ScaleId_PI_TblMastScale with PI_TblMastScale, and through
 * PI_TblRiskFactorScale link rows. The constructor starts the link set and the checklist detail
 * set empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TblMastRiskFactor
{

    public PI_TblMastRiskFactor()
    {

        this.PI_TblRiskFactorScale = new HashSet<PI_TblRiskFactorScale>();

        this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();

    }


    public int ID { get; set; }

    public string Description { get; set; }

    public Nullable<int> ScaleId_PI_TblMastScale { get; set; }

    public Nullable<int> CreatorUserID { get; set; }

    public Nullable<System.DateTime> CreationDate { get; set; }

    public Nullable<int> ModifierUserID { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }



    public virtual PI_TblMastScale PI_TblMastScale { get; set; }

    public virtual ICollection<PI_TblRiskFactorScale> PI_TblRiskFactorScale { get; set; }

    public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }

}
}
