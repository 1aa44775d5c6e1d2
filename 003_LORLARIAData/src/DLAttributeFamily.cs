using LORLARIA.Entity;
using System.Linq;
namespace LORLARIA.Data
{
    public class DLAttributeFamily : Repository<ATTRIBUTESFAMILY>, IDLAttributeFamily
    {
        public long GetAttributefamilyID(int clientId, long verticalId, string Description)
        {
            using (var covDataContext = new pidevEntities())
            {
                // FirstOrDefault on a long yields 0 when no family matches all three values, so
                // callers must treat 0 as not found.
                return covDataContext.ATTRIBUTESFAMILies.Where(a => a.ATT_FAM_DESC_S == Description && a.ID_CLIENTBASIC == clientId && a.ID_VERTICALS == verticalId).Select(a => a.ID).FirstOrDefault();
            }
        }
    }
}
