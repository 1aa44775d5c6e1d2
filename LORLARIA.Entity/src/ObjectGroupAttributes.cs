/*
 * Links an ObjectGroup, through its int ID_PI_ObjectGroup, to an attribute. It also holds a
 * Natureza key, an ATT_TYPE string and a plain Active flag that starts false.
 */
namespace LORLARIA.Entity
{
    public partial class ObjectGroupAttributes
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
        public int ID_PI_ObjectGroup { get; set; }
        public long ID_ATTRIBUTES { get; set; }
        public int ID_CH_tblMastNatureza { get; set; }
        public string ATT_TYPE { get; set; }
    }
}
