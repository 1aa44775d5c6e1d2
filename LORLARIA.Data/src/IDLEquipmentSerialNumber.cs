/*
 * Declares a lookup of CH_tblEquipmentSerialNumbers by int id.
 */
namespace LORLARIA.Data
{
    public interface IDLEquipmentSerialNumber : IRepository<CH_tblEquipmentSerialNumbers>
    {
        CH_tblEquipmentSerialNumbers GetEquipmentSerialNumbersByID(int ID);
    }
}
