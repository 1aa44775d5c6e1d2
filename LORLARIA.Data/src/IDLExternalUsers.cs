/*
 * Declares the data-layer contract for PI_ExternalUsers records: insert and update returning long,
 * lookups by entity, establishment, id or email, type and portal-link lookups, email checks and
 * deletes.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLExternalUsers : IRepository<PI_ExternalUsers>
    {
        long InsertData(PI_ExternalUsers objExternalUsers);
        long UpdateData(PI_ExternalUsers objExternalUsers);
        /// <summary>
        /// Both ids are nullable longs.
        /// </summary>
        List<PI_ExternalUsers> GetExternalUserbyEntityId(long? entityID, long? contactID);
        List<PI_ExternalUsers> GetExternalUserbyEstablishmentId(long? establishmentID, long? contactID);
        PI_ExternalUsers GetExternalUserByExternalUserId(long id,string email);
        string GetUserTypeByEmail(string email, int clientID);
        /// <summary>
        /// Returns a nullable long and writes contactId back through ref.
        /// </summary>
        long? GetEntityOrEstablishmentIDByEmailID(string emailId, int clientID,ref long contactId);
        /// <summary>
        /// Overload that narrows the email lookup by user type and client, unlike the
        /// single-argument one below.
        /// </summary>
        PI_ExternalUsers GetExternalUserbyEmailId(string emailId, string userType, int clientId);
        PI_ExternalUsers GetExternalUserbyEmailId(string emailId);
        bool DeleteExternalUsersEntityWhenEntityDelete(long entityID);
        int CheckDuplicateEmailForEntityRegistration(string email,int clientId);
        PI_ExternalUsers GetExternalUsersDetails(string userEmail, int clientId);
        PI_ExternalUsers CheckExternalUserEmailExistsForEntityOrObject(string emailId, int clientId, long entityID, long establishmentID);
        /// <summary>
        /// Takes client, entity, establishment, external user and contact ids with the email, and
        /// returns an int.
        /// </summary>
        int ValidateClientPortalUserEmailId(int clientId, long entityID, long establishmentID, int externalUserId, long contactId, string emailId);
        string GetPortalLink(int clientId, long verticalId);
        /// <summary>
        /// Takes the user id as a string and returns a Contacts object.
        /// </summary>
        Contacts GetContactDetails(string userID);
        /// <summary>
        /// The id is nullable and the result is bool.
        /// </summary>
        bool DeleteExternalUsersByID(long? externalUserID);
    }
}
