/*
 * Declares the data-access contract for PI_ExternalUsers_Entity_Object on top of IRepository. It
 * adds reads keyed by an establishment or entity id paired with a contact id, insert and update
 * calls that return a long, and deletes keyed by establishment, entity or contact id.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLExternalUsers_Entity_Object:  IRepository<PI_ExternalUsers_Entity_Object>
    {
        /// <summary>
        /// Both ids are nullable, so callers may pass null. What a null id yields is decided by the
        /// implementing class.
        /// </summary>
        PI_ExternalUsers_Entity_Object GetExternalUserbyEstablishmentId(long? id, long? contactId);
        PI_ExternalUsers_Entity_Object GetExternalUserbyEntityId(long? id, long? contactId);      
        long InsertData(PI_ExternalUsers_Entity_Object objExternalUsers);
        long UpdateData(PI_ExternalUsers_Entity_Object objExternalUsers);
        long GetExternalIdByEstablishmentId(long? establishmentId, long? contactId);
        long GetExternalIdByEntityId(long? entityId, long? contactId);
        List<PI_ExternalUsers_Entity_Object> GetExternalUsersEntityAndObjectById(long? externalUserId);
        bool DeleteExternalUsersObjectWhenObjectDelete(long establishmentID);
        bool DeleteExternalUsersEntityWhenEntityDelete(long entityID);
        bool DeleteExternalUsersEntityWhenContactDelete(long contactID);
    }
}
