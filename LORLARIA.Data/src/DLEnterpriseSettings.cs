/*
 * Looks up enterprise settings rows either by primary ID or by client ID. Each call opens and
 * disposes its own pidevEntities context and returns the first match, or null when none matches.
 */
using LORLARIA.Entity;
using LORLARIA.Entity.Model;
using PI.Message;
using System.Data;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLEnterpriseSettings : Repository<PI_EnterpriseSettings>, IDLEnterpriseSettings
    {
        public PI_EnterpriseSettings GetSettingsbyID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                PI_EnterpriseSettings objresult = new PI_EnterpriseSettings();
                objresult = db.PI_EnterpriseSettings.Where(a => a.ID == ID).FirstOrDefault();
                return objresult;
            }
        }
        public PI_EnterpriseSettings GetSettingsbyClientID(int ClientID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                PI_EnterpriseSettings objresult = new PI_EnterpriseSettings();
                // No ordering is applied, so when several rows share a client ID, which one is
                // returned is not fixed.
                objresult = db.PI_EnterpriseSettings.Where(a => a.ClientID_CH_tblClientBasic == ClientID).FirstOrDefault();
                return objresult;
            }
        }
    }
}
