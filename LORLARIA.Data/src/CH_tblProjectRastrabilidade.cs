/*
 * Records one traceability entry linking a piece of equipment, by type and serial number id, to a
 * project and optionally to one of its objects and services, with brand, model, code and audit
 * stamps.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblProjectRastrabilidade
    {
        /// <summary>
        /// Empty because the class has no collections, so ints start at 0 and the nullables and
        /// strings start null.
        /// </summary>
        public CH_tblProjectRastrabilidade()
        {
        }
    
        public int ProjectRastrabilidadeId { get; set; }
        public int ProjectId { get; set; }
        /// <summary>
        /// ProjectObjectId and ProjectServiceId are nullable, so an entry can belong to the project
        /// alone, while EquipmentTypeId and SerialNumberId are non-nullable ints that read 0 until
        /// set.
        /// </summary>
        public Nullable<int> ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public int EquipmentTypeId { get; set; }
        public int SerialNumberId { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Code { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblEquipmentSerialNumbers CH_tblEquipmentSerialNumbers { get; set; }
        public virtual CH_tblEquipmentType CH_tblEquipmentType { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
    }
}
