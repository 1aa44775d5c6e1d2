using System.Linq;
using System.Linq.Expressions;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// DLEnterpriseEntity class implements data layer methods for Enterprise entity schema fields data
    /// </summary>
    public class DLEnterpriseEntity : Repository<EnterpriseEntity>,IDLEnterpriseEntity
    {
        /// <summary>
        /// Method that is used to get enterprise entity based on enterprise and entity
        /// </summary>
        /// <param name="clientId">Client Id</param>
        /// <param name="entityId">Entity Id</param>
        /// <returns>Enterprise Entity</returns>
        public LORLARIA.Entity.EnterpriseEntity GetEnterpriseEntitybyEntityId(int clientId, long entityId)
        {
            LORLARIA.Entity.EnterpriseEntity enterprise = new LORLARIA.Entity.EnterpriseEntity();
            using (pidevEntities context = new pidevEntities())
            {
                // Only links whose entity is not flagged deleted are returned. The projection
                // builds a new, unattached object holding just ID, client and entity IDs, and null
                // replaces the initial instance when nothing matches.
                enterprise = (from ee in context.EnterpriseEntities 
                                    where ee.ClientID_CH_tblClientBasic == clientId && ee.ID_PI_Entity == entityId && ee.PI_Entity.IsDeleted == false   
                              select new LORLARIA.Entity.EnterpriseEntity
                              {
                                  ID = ee.ID,
                                  ClientID_CH_tblClientBasic = ee.ClientID_CH_tblClientBasic,
                                  ID_PI_Entity = ee.ID_PI_Entity
                              }).FirstOrDefault();
            }
            return enterprise;
        }
    }
}
