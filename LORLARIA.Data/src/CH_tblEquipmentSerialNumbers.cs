/*
 * Represents one equipment item identified by a serial number, tied to an equipment type through a
 * non-nullable id and navigation, and referenced by three collections of related records. The
 * constructor makes those collections empty sets, while the type reference starts null.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblEquipmentSerialNumbers
    {
        /// <summary>
        /// Empty HashSets let callers add related records to a new item at once; a duplicate
        /// element, by its type's equality, is stored once.
        /// </summary>
        public CH_tblEquipmentSerialNumbers()
        {
            this.CH_tblProjectRastrabilidade = new HashSet<CH_tblProjectRastrabilidade>();
            this.PI_EquipmentsHistory = new HashSet<PI_EquipmentsHistory>();
            this.PI_UserEquipments = new HashSet<PI_UserEquipments>();
        }
    
        public int EquipmentSerialNumberId { get; set; }
        /// <summary>
        /// A plain int, so a new instance holds 0 here until a type is assigned.
        /// </summary>
        public int EquipmentTypeId { get; set; }
        public string SerialNumber { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Code { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// ValidFrom and ValidThru are independent nullable dates. The class does not check that
        /// ValidFrom precedes ValidThru, so any such rule lies with the code that sets them, and
        /// null leaves that end of the range unspecified.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidThru { get; set; }
    
        public virtual CH_tblEquipmentType CH_tblEquipmentType { get; set; }
        public virtual ICollection<CH_tblProjectRastrabilidade> CH_tblProjectRastrabilidade { get; set; }
        public virtual ICollection<PI_EquipmentsHistory> PI_EquipmentsHistory { get; set; }
        public virtual ICollection<PI_UserEquipments> PI_UserEquipments { get; set; }
    }
}
