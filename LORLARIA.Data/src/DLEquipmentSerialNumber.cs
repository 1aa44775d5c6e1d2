/*
 * Looks up one equipment serial number row by its key in a fresh pidevEntities context, which is
 * disposed before returning. Yields null when no row matches.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using System.Data.Entity;
using System.Linq;
using System.Web;


namespace LORLARIA.Data
{
    public class DLEquipmentSerialNumber : Repository<CH_tblEquipmentSerialNumbers>, IDLEquipmentSerialNumber
    {
        public CH_tblEquipmentSerialNumbers GetEquipmentSerialNumbersByID(int ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblEquipmentSerialNumbers.Where(i => i.EquipmentSerialNumberId == ID).Select(i => i).FirstOrDefault();
            }
        }
    }
}
