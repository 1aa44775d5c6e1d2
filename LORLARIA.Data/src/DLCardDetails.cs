/*
 * Reads and stores citizen card rows, looking them up by device ID through a short-lived
 * pidevEntities context and saving through the inherited Repository Add.
 */
using LORLARIA.Data;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLCardDetails : Repository<tblPT_CitizenCardDetails>, IDLCardDetails
    {
        public tblPT_CitizenCardDetails GetCardDetails(string DeviceID)
        {
            using (var DLT = new pidevEntities())
            {
                tblPT_CitizenCardDetails objCard = new tblPT_CitizenCardDetails();

                // Yields null when no row has this DeviceID, and the first match when several do.
                objCard = DLT.tblPT_CitizenCardDetails.Where(a => a.DeviceID == DeviceID).FirstOrDefault();

                return objCard;
            }
        }

        public bool SaveCardDetails(tblPT_CitizenCardDetails objCardData)
        {
            Add(objCardData);

            // Success is judged only by a positive ID on the passed object once Add returns.
            if (objCardData.ID > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
