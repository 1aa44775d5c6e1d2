/*
 * Holds one equipment record of a project at the level named by Level. It has optional object and
 * service ids, required equipment type and serial number ids, text fields and nullable audit data.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvprojectRastrabilidade
    {
        public string Level { get; set; }
        public int ProjectRastrabilidadeId { get; set; }
        public int ProjectId { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public int EquipmentTypeId { get; set; }
        /// <summary>
        /// This is named SerialNumberId here but EquipmentSerialNumberId in
        /// CH_dvProjectRastrabilidadeforgrid, so mapping between the two must pair them explicitly.
        /// </summary>
        public int SerialNumberId { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Code { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
