/*
 * Records one validity period, from ValidFrom to ValidTo, for the equipment serial number reached
 * through the CH_tblEquipmentSerialNumbers reference, along with audit fields.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_EquipmentsHistory
    {
        public long ID { get; set; }
        public Nullable<int> SerialNoId { get; set; }
        /// <summary>
        /// Both bounds are non-nullable and default to DateTime.MinValue, and nothing here checks
        /// that ValidFrom comes before ValidTo.
        /// </summary>
        public System.DateTime ValidFrom { get; set; }
        public System.DateTime ValidTo { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblEquipmentSerialNumbers CH_tblEquipmentSerialNumbers { get; set; }
    }
}
