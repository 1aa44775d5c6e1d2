/*
 * Adds to the PI_ServiceCommunication repository one lookup by id.
 */
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public interface IDLServiceCommunications : IRepository<PI_ServiceCommunication>
    {
        PI_ServiceCommunication GetServiceCommunicationbyId(long ID);
    }
}
