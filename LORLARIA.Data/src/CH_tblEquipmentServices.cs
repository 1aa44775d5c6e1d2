/*
 * Pairs one equipment type with one service type. Both ids are non-nullable ints, so neither can
 * be null and a new instance holds 0 for each until set.
 */
namespace LORLARIA.Data
{
    public partial class CH_tblEquipmentServices
    {
        public int EquipmentServiceId { get; set; }
        public int EquipmentTypeId { get; set; }
        public int ServiceTypeId { get; set; }
    
        public virtual CH_tblEquipmentType CH_tblEquipmentType { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
    }
}
