/*
 * Looks up mobility theme configuration rows, either by key or by business vertical and component
 * type, each in a short-lived context disposed before the row is returned.
 */
using System.Data;
using System.Linq;
using CH.Business;
using System.Data.Entity;
using PI.TranslationLayer;
namespace LORLARIA.Data
{
    public class DLMobilityThemeConfiguration : Repository<PI_MobilityThemeConfiguration>, IDLMobilityThemeConfiguration
    {
        public PI_MobilityThemeConfiguration GetMobilityThemebyID(long ID)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                var objMobilityTheme = currentContext.PI_MobilityThemeConfiguration.Where(a => a.ID == ID).FirstOrDefault();
                return objMobilityTheme;
            }
        }

        public PI_MobilityThemeConfiguration GetMobilityThemeByBussinessId(long? businessVerticalId, int ComponentId)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                // No match gives null; if several rows match, FirstOrDefault takes whichever the
                // query yields first, since no order is applied.
                var objMobilityTheme = currentContext.PI_MobilityThemeConfiguration.Where(a => a.ID_BusinessVerticals == businessVerticalId && a.ID_PI_ComponentType == ComponentId).FirstOrDefault();
                return objMobilityTheme;
            }
        }
    }
}
