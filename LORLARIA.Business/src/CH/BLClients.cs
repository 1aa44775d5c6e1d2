using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// A client (company) of the application, as the imports read it.
    /// </summary>
    public class BLClients
    {
        /// <summary>
        /// The client taken when an import names none: the first one stored, or 0 when there is none.
        /// </summary>
        public int GetDefaultClientId()
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblClientBasic.OrderBy(a => a.ClientID).Select(a => a.ClientID).FirstOrDefault();
            }
        }
    }
}
