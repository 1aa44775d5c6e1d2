/*
 * Holds the same Key, Value and Remarks per vertical and language as Translation, without audit
 * stamps, client id or flags.
 */
namespace LORLARIA.Data
{
    public partial class TranslationsDummy
    {
        public long ID { get; set; }
        public long ID_Verticals { get; set; }
        public long ID_Languages { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Remarks { get; set; }
    
        public virtual Language Language { get; set; }
        public virtual Vertical Vertical { get; set; }
    }
}
