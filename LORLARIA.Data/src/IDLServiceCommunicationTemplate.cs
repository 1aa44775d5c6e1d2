/*
 * Adds to the PI_ServiceCommunicationTemplate repository lookups by id that return either the
 * ServiceCommunicationTemplate model or the entity, a paged listing, a check, a delete and a
 * dependency check.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLServiceCommunicationTemplate : IRepository<PI_ServiceCommunicationTemplate>
    {
        ServiceCommunicationTemplate GetServiceCommunication(long id);
        List<ServiceCommunicationTemplate> GetAllNotificationListPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        PI_ServiceCommunicationTemplate GetCommunicationById(long ID);
        /// <summary>
        /// Takes the model and a type string, and returns a bool.
        /// </summary>
        bool CheckServiceCommunication(ServiceCommunicationTemplate svt, string type);
        void DeleteCommunicationTemplate(long ID);
        int CheckServiceTemplateDependencyRecord(long ID);
    }
}
