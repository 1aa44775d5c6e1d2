/*
 * Checklist setting entity for an establishment that ties a PI_Establishment to service types in
 * both CH_tblMastserviceType and PI_TblMasterServiceType. It also holds an IsDefault flag and
 * creation stamps.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectChecklistSetting
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        /// <summary>
        /// IsDefault is nullable, so a lookup using IsDefault == true skips rows where it is null.
        /// </summary>
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
