using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// A client (company) of the application, as the imports and the advance schedule read it.
    /// </summary>
    public class BLClients
    {
        public long dbClientId { get; set; }
        public string dbClientName { get; set; }

        /// <summary>
        /// The client with this id, as a list of one, or an empty list.
        /// </summary>
        public List<BLClients> GetClient(long clientId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.CH_tblClientBasic.Where(a => a.ClientID == clientId).ToList()
                    .Select(a => new BLClients { dbClientId = a.ClientID, dbClientName = a.ClientName }).ToList();
            }
        }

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
