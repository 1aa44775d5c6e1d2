/*
 * Lists a client's enterprise APIs, reads one PI_EnterpriseAPI row by id and saves changes through
 * the inherited repository Update. The two reads open and dispose their own context, while the
 * update goes through the base class instead.
 */
using System; 
using LORLARIA.Entity; 
using System.Collections.Generic; 
using System.Linq; 
namespace LORLARIA.Data
{
    public class EnterpriseAPI : Repository<PI_EnterpriseAPI>, IDLEnterpriseAPI
    {
        /// <summary>
        /// Gets List of EnterpriseAPIs.
        /// </summary>
        public List<LORLARIA.Entity.EnterpriseAPI> GetEnterpriseAPI(int clientID)
        {
            try
            {
                List<LORLARIA.Entity.EnterpriseAPI> result = new List<LORLARIA.Entity.EnterpriseAPI>();
                using (pidevEntities dbContext = new pidevEntities())
                {
                    // Only ID and APIName are projected; a client with no rows gets an empty list.
                    result = (from EA in dbContext.PI_EnterpriseAPI
                              where EA.ClientId_CH_tblClientBasic == clientID
                              select new LORLARIA.Entity.EnterpriseAPI
                              {
                                  ID = EA.ID,
                                  APIName = EA.APIName
                              }).ToList();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public PI_EnterpriseAPI GetEnterpriseValues(long enterpriseId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Returns the full entity, or null when no row has this ID.
                return dbContext.PI_EnterpriseAPI.Where(a => a.ID == enterpriseId).FirstOrDefault();
            }
        }

        public long UpdateEnterpriseApi(PI_EnterpriseAPI obj)
        {
            // The returned ID is read from obj after Update has finished with it.
            Update(obj);
            return obj.ID;
        }
    }
}
