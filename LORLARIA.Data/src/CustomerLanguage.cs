/*
 * Pairs a client with a language. Both keys are nullable, so a row may lack either one, while ID
 * is required.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CustomerLanguage
    {
        public Nullable<long> LanguageId { get; set; }
        public Nullable<int> Clientid_CH_tblClientbasics { get; set; }
        public long ID { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual Language Language { get; set; }
    }
    
}
