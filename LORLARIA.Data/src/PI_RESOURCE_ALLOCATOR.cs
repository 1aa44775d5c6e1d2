/*
 * Holds one record as plain settable properties with no logic: nullable hour and minute values, an
 * optional MaxInsp count, audit fields, optional scalar ids and three object-valued properties of
 * related types. Setting a scalar id does not change the matching object property in this class,
 * nor the reverse.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_RESOURCE_ALLOCATOR
    {
        public long ID { get; set; }
        public Nullable<int> PeriordFromH { get; set; }
        public Nullable<int> PeriordFromM { get; set; }
        public Nullable<int> PeriordToH { get; set; }
        public Nullable<int> PeriordToM { get; set; }
        public Nullable<int> MaxInsp { get; set; }
        public Nullable<int> EmployeeId_ch_tblemployeebasics { get; set; }
        /// <summary>
        /// Unlike the modifier fields, these two are not nullable, so a new instance holds 0 and
        /// DateTime.MinValue until they are set.
        /// </summary>
        public int CreatorUserId { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> PIServiceType_Id_PI_TblMasterServiceType { get; set; }
        public Nullable<long> ID_PI_County { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_County PI_County { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
