/*
 * Assigns a report format to a client and a service type, with an IsDefault flag and creator and
 * modifier stamps.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ClientReportsConfig
    {
        public long ID { get; set; }
        /// <summary>
        /// Non-nullable int, so a new object holds 0 until it is set.
        /// </summary>
        public int ClientID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public long ID_ReportFormats { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        /// <summary>
        /// There is one service-type key for each master table. Each key is nullable and is set
        /// apart from its navigation property.
        /// </summary>
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
