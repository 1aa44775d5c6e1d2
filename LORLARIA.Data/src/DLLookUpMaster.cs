using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using System.Data.Entity;
using PI.TranslationLayer;

namespace LORLARIA.Data
{
    public class DLLookUpMaster:Repository<PI_LookupMaster>,IDLLookupMaster
    {
        public PI_LookupMaster GetLookUpMasterbyID(long ID)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                var objLookUp = currentContext.PI_LookupMaster.Where(a => a.ID == ID).FirstOrDefault();
                return objLookUp;
            }
        }
        public List<PI_LookupMaster> GetAllLookUpMaster(int ClientID)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                var objLookUp = currentContext.PI_LookupMaster.Where(a => a.ClientID_CH_tblClientBasic == ClientID).OrderBy(a => a.Description).ToList();
                return objLookUp;
            }
        }
        /// <summary>
        /// Returns the ID after Add, so the generated key is only meaningful if Add saves the
        /// entity.
        /// </summary>
        public long InsertData(PI_LookupMaster objLookUpMaster)
        {
            Add(objLookUpMaster);
            return objLookUpMaster.ID;
        }
        /// <summary>
        /// Returns how many other categories of the record's client share the description,
        /// ignoring case; pass the record's own ID when editing so it is not counted, or 0 for a
        /// new record, which is saved without a client.
        /// </summary>
        public int CheckDuplicateRecord(long ID, string Description)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                return currentContext.PI_LookupMaster.Where(l => l.Description.ToLower() == Description.ToLower() && l.ID != ID && l.ClientID_CH_tblClientBasic == currentContext.PI_LookupMaster.Where(a => a.ID == ID).Select(a => a.ClientID_CH_tblClientBasic).FirstOrDefault()).Count();
            }
        }

        /// <summary>
        /// Counts values linked to the category; a nonzero result means the category still has
        /// values.
        /// </summary>
        public int CheckDependencyRecord(long ID)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                return currentContext.PI_LookupValues.Where(l => l.ID_PI_LookupMaster==ID).Count();
            }
        }
    }
}
