/*
 * Holds the TF, TG, TIT and TIM decimal values for one economic activity. The activity is required
 * through the non-nullable ID_PI_EconomicActivities key and can also be reached through the
 * reference property.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EACReferenceValue
    {
        public long ID { get; set; }
        public long ID_PI_EconomicActivities { get; set; }
        public Nullable<decimal> TF { get; set; }
        public Nullable<decimal> TG { get; set; }
        public Nullable<decimal> TIT { get; set; }
        public Nullable<decimal> TIM { get; set; }
    
        public virtual PI_EconomicActivities PI_EconomicActivities { get; set; }
    }
}
