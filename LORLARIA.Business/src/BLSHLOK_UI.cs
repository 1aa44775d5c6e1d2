using System;

namespace LORLARIA.Business
{
    /// <summary>
    /// One menu entry of an interface type, with its display name already translated.
    /// </summary>
    public class BLSHLOK_UI
    {
        public long dbID { get; set; }
        public Nullable<long> dbParentId_WELMERIA_UI { get; set; }
        public string dbDisplayName { get; set; }
        public string dbUI_Name { get; set; }
        public int dbOrderNo { get; set; }
    }
}
