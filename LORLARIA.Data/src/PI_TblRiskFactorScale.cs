/*
 * Links a risk factor to a scale through two optional int keys with matching references, and has a
 * long key of its own; either side may be null.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_TblRiskFactorScale
{

    public long ID { get; set; }

    public Nullable<int> ID_PI_TblMastRiskFactor { get; set; }

    public Nullable<int> ScaleId_PI_TblMastScale { get; set; }



    public virtual PI_TblMastRiskFactor PI_TblMastRiskFactor { get; set; }

    public virtual PI_TblMastScale PI_TblMastScale { get; set; }

}
}
