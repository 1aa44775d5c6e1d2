using System;

namespace LORLARIA.Data
{
    /// <summary>
    /// Binds a WELMERIA_UI entry to a client, business vertical, attributes family and service type,
    /// with a menu icon name.
    /// </summary>
    public class Enterprise_UI
    {
        public int ID { get; set; }
        /// <summary>
        /// Every foreign key here is nullable, so a row may set any subset of these links.
        /// </summary>
        public Nullable<long> ID_WELMERIA_UI { get; set; }
        public Nullable<int> Clientid_CH_tblClientbasic { get; set; }
        public Nullable<long> ID_Businessverticals { get; set; }
        public Nullable<long> ID_AttributesFamily { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        /// <summary>
        /// Free text with no length or format check in this class.
        /// </summary>
        public string MenuIconName { get; set; }
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual WELMERIA_UI WELMERIA_UI { get; set; }
    }
}
