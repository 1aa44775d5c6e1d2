/*
 * Holds an economic activity's key and description with four optional decimal values, each null
 * when unset, which differs from zero.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_TblMastEconomicActivity
{

    public int Id { get; set; }

    public string Description { get; set; }

    public Nullable<decimal> TF { get; set; }

    public Nullable<decimal> TG { get; set; }

    public Nullable<decimal> TIT { get; set; }

    public Nullable<decimal> TIM { get; set; }

}
}
