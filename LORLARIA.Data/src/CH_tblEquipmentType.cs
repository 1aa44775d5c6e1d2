/*
 * Describes an equipment type by code, description and observation text plus nullable audit
 * fields. It exposes the serial numbers, equipment-service pairings and other records tied to it
 * as collections.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblEquipmentType
    {
        /// <summary>
        /// Fills all three collections with empty HashSets, so a new type can collect serial
        /// numbers and service pairings without null checks; reassigning a collection to null
        /// through its setter would undo this.
        /// </summary>
        public CH_tblEquipmentType()
        {
            this.CH_tblEquipmentSerialNumbers = new HashSet<CH_tblEquipmentSerialNumbers>();
            this.CH_tblEquipmentServices = new HashSet<CH_tblEquipmentServices>();
            this.CH_tblProjectRastrabilidade = new HashSet<CH_tblProjectRastrabilidade>();
        }
    
        public int EquipmentTypeId { get; set; }
        public string EquipmentTypeCode { get; set; }
        public string EquipmentDescription { get; set; }
        public string EquipmentObservation { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual ICollection<CH_tblEquipmentSerialNumbers> CH_tblEquipmentSerialNumbers { get; set; }
        public virtual ICollection<CH_tblEquipmentServices> CH_tblEquipmentServices { get; set; }
        public virtual ICollection<CH_tblProjectRastrabilidade> CH_tblProjectRastrabilidade { get; set; }
    }
}
