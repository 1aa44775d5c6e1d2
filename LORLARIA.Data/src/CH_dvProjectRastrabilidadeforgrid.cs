/*
 * Holds one equipment row for a project grid: required project, equipment type and serial number
 * ids, some descriptive text fields, and nullable creator and modifier ids and timestamps. Text
 * fields such as Marca and Modelo are plain strings with no length rule in this class.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvProjectRastrabilidadeforgrid
    {
        public int ProjectId { get; set; }
        public int EquipmentTypeId { get; set; }
        public int EquipmentSerialNumberId { get; set; }
        public string EquipmentDescription { get; set; }
        public string SerialNumber { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Code { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
