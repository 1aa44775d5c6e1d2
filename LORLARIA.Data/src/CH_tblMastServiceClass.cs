/*
 * Links a service type and a natureza through ServiceId and NaturezaId, with an optional maximum
 * and classification id. There is no constructor, so all three references start null until they
 * are assigned.
 */
using System;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastServiceClass
    {
        public int ServiceClassID { get; set; }
        public int ServiceId { get; set; }
        public int NaturezaId { get; set; }
        public Nullable<decimal> Maximum { get; set; }
        public Nullable<int> ClassificationId { get; set; }
    
        public virtual CH_tblMastClassifications CH_tblMastClassifications { get; set; }
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
    }
}
