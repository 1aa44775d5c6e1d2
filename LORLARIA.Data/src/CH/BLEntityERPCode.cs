using System;
using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// An external (ERP) code of an entity, as the job code lists show it and as
    /// DLADOConnection.ValidateAddJobCodes saves it; it also gives the ERP code of an entity or of
    /// an object for a document number.
    /// </summary>
    public class BLEntityERPCode
    {
        public long dbID { get; set; }
        public int dbClientId_CH_tblClientBasic { get; set; }
        public int dbEntityId_PI_Entity { get; set; }
        public string dbERPCode { get; set; }
        public DateTime dbCreationDate { get; set; }
        public int dbCreatedUserId { get; set; }
        public DateTime dbModifiedDate { get; set; }
        public int dbModifiedUserId { get; set; }
        /// <summary>
        /// How many users the code has.
        /// </summary>
        public int dbUsercount { get; set; }

        /// <summary>
        /// The entity's ERP code, its default one first; an empty string when it has none.
        /// </summary>
        public string GetEntityDetails(long entityId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                return objEntity.PI_EntityERPCode.Where(a => a.EntityId_PI_Entity == entityId)
                    .OrderByDescending(a => a.IsDefault == true).ThenBy(a => a.ID)
                    .Select(a => a.ERPCode).FirstOrDefault() ?? string.Empty;
            }
        }

        /// <summary>
        /// The object's ERP code (Erp_AddressCode); an empty string when it has none.
        /// </summary>
        public string GetObjectDetails(long objectId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                return objEntity.PI_Establishment.Where(a => a.ID == objectId).Select(a => a.Erp_AddressCode).FirstOrDefault() ?? string.Empty;
            }
        }
    }
}
