/*
 * Loads one service communication record by ID through its own pidevEntities context, returning
 * null when no row matches; SingleOrDefault throws if several rows share that ID.
 */
using System;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLServiceCommunications : Repository<PI_ServiceCommunication>, IDLServiceCommunications
    {
        public PI_ServiceCommunication GetServiceCommunicationbyId(long ID)
        {
            try
            {
                using (var dbContext = new pidevEntities())
                {
                    return dbContext.PI_ServiceCommunication.Where(a => a.ID == ID).Select(a => a).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
