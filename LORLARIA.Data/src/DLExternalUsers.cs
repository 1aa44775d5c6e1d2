/*
 * Reads and writes external user records (PI_ExternalUsers) and the link rows
 * (PI_ExternalUsers_Entity_Object) that tie a user to an entity, an establishment and a contact.
 * Insert and update go through the inherited repository Add and Update. Every other method opens
 * its own pidevEntities context in a using block, runs one query (or a delete followed by
 * SaveChanges) and disposes the context before returning. Users are matched by email against
 * either the Email or the UserId column, sometimes case-insensitively, and are often narrowed by
 * client id and by the user type codes "C" and "D". The methods share no state, so they can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;
using System.Data.SqlClient;
using System.Data;

namespace LORLARIA.Data
{
    public class DLExternalUsers : Repository<PI_ExternalUsers>, IDLExternalUsers
    {
        /// <summary>
        /// Returns the Id as it stands after Add returns, so any key the inherited Add assigns is
        /// what the caller receives.
        /// </summary>
        public long InsertData(PI_ExternalUsers objExternalUsers)
        {
            Add(objExternalUsers);
            return objExternalUsers.Id;
        }

        /// <summary>
        /// Returns the same object's Id after the inherited Update, so the caller gets back the id
        /// it passed in.
        /// </summary>
        public long UpdateData(PI_ExternalUsers objExternalUsers)
        {
            Update(objExternalUsers);
            return objExternalUsers.Id;
        }

        public PI_ExternalUsers GetExternalUserByExternalUserId(long id, string email)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Both the id and the email must match, with ToLower applied on both sides of the
                // email comparison; an existing id with a different email yields null.
                PI_ExternalUsers objExternalUsers = context.PI_ExternalUsers.Where(a => (a.Id == id && a.Email.ToLower()==email.ToLower())).FirstOrDefault();
                return objExternalUsers;
            }
        }

        /// <summary>
        /// Get Entity or establishment id by Email as parameter
        /// </summary>
        /// <param name="emailId"></param>
        /// <param name="clientID"></param>
        /// <param name="contactId"></param>
        /// <returns></returns>
        public long? GetEntityOrEstablishmentIDByEmailID(string emailId, int clientID, ref long contactId)
        {
            PI_ExternalUsers_Entity_Object entityOrEstablishmentID;
            using (pidevEntities context = new pidevEntities())
            {
                // Email is compared exactly here, unlike the lowercased comparisons elsewhere, and
                // only the first joined link row is used; with no ordering, which row that is when
                // a user has several is not fixed.
                entityOrEstablishmentID = (from a in context.PI_ExternalUsers
                                           join b in context.PI_ExternalUsers_Entity_Object
                                        on a.Id equals b.ID_PI_ExternalUsers
                                           where ((a.Email == emailId) && a.ClientID_CH_tblClientBasic == clientID)
                                           select b).FirstOrDefault();

                if (entityOrEstablishmentID != null)
                {
                    // A null contact id on the link row becomes 0; when no link row is found this
                    // line is skipped and the caller's contactId is left as it was.
                    contactId = entityOrEstablishmentID.ID_PI_Contacts.GetValueOrDefault();
                    // if entity id available
                    if (entityOrEstablishmentID.ID_PI_Entity > 0 && entityOrEstablishmentID.ID_PI_Entity.HasValue)
                    {
                        return entityOrEstablishmentID.ID_PI_Entity;
                    }
                    // if establishment id available
                    else if (entityOrEstablishmentID.ID_PI_Establishment > 0 && entityOrEstablishmentID.ID_PI_Establishment.HasValue)
                    {
                        return entityOrEstablishmentID.ID_PI_Establishment;
                    }
                    else
                    {
                        // 0 rather than null signals that neither id is set, so callers test for 0
                        // even though the return type is nullable.
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Get user type (Client/ Data Entry user) by email Id
        /// </summary>
        /// <param name="email"></param>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public string GetUserTypeByEmail(string email, int clientID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // This matches on UserId rather than Email and is scoped to one client; a missing
                // user or a null UserType both give an empty string.
                object userType = context.PI_ExternalUsers.Where(a => (a.UserId == email && a.ClientID_CH_tblClientBasic == clientID)).Select(a => a.UserType).FirstOrDefault();

                if (userType != null)
                {
                    return userType.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

        }

        /// <summary>
        /// Get External user details from Email Id
        /// </summary>
        /// <param name="emailId"></param>
        /// <param name="userType"></param>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public PI_ExternalUsers GetExternalUserbyEmailId(string emailId, string userType, int clientId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // All three filters must match exactly; the result is null when no such user
                // exists.
                PI_ExternalUsers objEmailId = context.PI_ExternalUsers.Where(a => (a.UserId == emailId && a.UserType == userType && a.ClientID_CH_tblClientBasic == clientId)).FirstOrDefault();
                return objEmailId;
            }
        }

        /// <summary>
        /// Check whether user email id is already mapped to any entity or object or not 
        /// </summary>
        /// <param name="emailId"></param>
        /// <param name="clientId"></param>
        /// <param name="entityID"></param>
        /// <param name="establishmentID"></param>
        /// <returns></returns>
        public PI_ExternalUsers CheckExternalUserEmailExistsForEntityOrObject(string emailId, int clientId, long entityID, long establishmentID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // This looks for a "C" or "D" user with this UserId in the client who has a link
                // row whose establishment or entity differs from the given pair. For example, a
                // user linked only to entity 5 and establishment 0 is not found when called with 5
                // and 0, but is found when called with entity 6.
                var result = (from a in context.PI_ExternalUsers_Entity_Object
                              join b in context.PI_ExternalUsers
                                        on a.ID_PI_ExternalUsers equals b.Id
                              where ((b.UserId == emailId && (b.UserType == "C" || b.UserType == "D") && (a.ID_PI_Establishment != establishmentID || a.ID_PI_Entity != entityID))
                                          && (b.ClientID_CH_tblClientBasic == clientId))
                              select b).FirstOrDefault();
                return result;

            }
        }

        /// <summary>
        /// Get external user by entity id as parameter
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="contactID"></param>
        /// <returns></returns>
        public List<PI_ExternalUsers> GetExternalUserbyEntityId(long? entityID, long? contactID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Both the entity id and the contact id must match; a user appears once for each
                // matching link row.
                return (from a in context.PI_ExternalUsers_Entity_Object
                        join b in context.PI_ExternalUsers
                                      on a.ID_PI_ExternalUsers equals b.Id
                        where (a.ID_PI_Entity == entityID && a.ID_PI_Contacts == contactID)
                        select b).ToList();
            }
        }

        /// <summary>
        /// Get external user by establishment id
        /// </summary>
        /// <param name="establishmentID"></param>
        /// <param name="contactID"></param>
        /// <returns></returns>
        public List<PI_ExternalUsers> GetExternalUserbyEstablishmentId(long? establishmentID, long? contactID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Same join as the entity lookup above, filtered on establishment and contact
                // instead.
                return (from a in context.PI_ExternalUsers_Entity_Object
                        join b in context.PI_ExternalUsers
                                      on a.ID_PI_ExternalUsers equals b.Id
                        where (a.ID_PI_Establishment == establishmentID && a.ID_PI_Contacts == contactID)
                        select b).ToList();
            }
        }

        /// <summary>
        /// check email duplicates
        /// </summary>
        /// <param name="emailId"></param>
        /// <returns></returns>
        public PI_ExternalUsers GetExternalUserbyEmailId(string emailId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Unlike the overload with user type and client, this one applies neither filter
                // and only finds users that have at least one link row; UserId is compared
                // case-insensitively.
                var entityResult = from a in context.PI_ExternalUsers_Entity_Object
                                   join b in context.PI_ExternalUsers
                                 on a.ID_PI_ExternalUsers equals b.Id
                                   where (b.UserId.ToLower() == emailId.ToLower())
                                   select b;
                return entityResult.FirstOrDefault();
            }
        }

        /// <summary>
        /// Delete external users
        /// </summary>
        /// <param name="entityID"></param>
        public bool DeleteExternalUsersEntityWhenEntityDelete(long entityID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                List<PI_ExternalUsers> delete = new List<PI_ExternalUsers>();
                // Selects users by the ID_PI_Entity column on PI_ExternalUsers itself, not by the
                // link table, and removes them all in one SaveChanges.
                delete = context.PI_ExternalUsers.Where(a => a.ID_PI_Entity == entityID).ToList();
                context.PI_ExternalUsers.RemoveRange(delete);
                context.SaveChanges();
                // True is returned even when no user matched and nothing was deleted.
                return true;
            }
        }

        /// <summary>
        /// Check Duplicate Email For Entity Registration 
        /// </summary>
        /// <param name="email">user emailId</param>
        /// <param name="clientId">client id</param>
        /// <returns>count of email availability</returns>
        public int CheckDuplicateEmailForEntityRegistration(string email, int clientId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ExternalUsers.Where(a => (a.UserId.ToLower().Trim() == email.ToLower().Trim() && a.UserType == "D" && (a.ClientID_CH_tblClientBasic == clientId))).Count();

            }
        }

        public PI_ExternalUsers GetExternalUsersDetails(string userEmail, int clientId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Uses the same lowercased, trimmed filter as the duplicate count above, returning
                // the first matching user or null.
                return objEntity.PI_ExternalUsers.Where(a => (a.UserId.ToLower().Trim() == userEmail.ToLower().Trim() && a.UserType == "D" && a.ClientID_CH_tblClientBasic == clientId)).FirstOrDefault();
            }
        }

        public int ValidateClientPortalUserEmailId(int clientId, long entityID, long establishmentID, int externalUserId, long contactId, string emailId)
        {
            using (pidevEntities ctx = new pidevEntities())
            {
                // Counts link rows, not users, whose user has this email and is linked to the
                // given entity or establishment, leaving out the user being edited. For example,
                // when user 7 is edited and user 9 has the same email and is linked to the same
                // entity, the count is 1.
                var result = (from a in ctx.PI_ExternalUsers
                              join b in ctx.PI_ExternalUsers_Entity_Object
                                          on a.Id equals b.ID_PI_ExternalUsers
                              where ((a.UserId.ToLower() == (emailId.ToLower()) && ((b.ID_PI_Entity == entityID || b.ID_PI_Establishment == establishmentID) && a.Id != externalUserId)))
                              select b).AsQueryable().Count();



                return result;
            }
        }

        /// <summary>
        /// to get portal url
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <returns></returns>
        public string GetPortalLink(int clientId, long verticalId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Returns null when the client has no row for this vertical.
                string result = (from a in context.BUSINESSVERTICALS where a.ID_CLIENTBASIC == clientId && a.ID_VERTICALS == verticalId select a.PortalLink).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// ToGetContactDetails 
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public LORLARIA.Entity.Contacts GetContactDetails(string userID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Matches EMail exactly and copies the listed fields into a new Contacts object;
                // DesignationDesc is filled from the Department column.
                LORLARIA.Entity.Contacts objContact = context.PI_Contacts.Where(a => a.EMail == userID).Select(a => new LORLARIA.Entity.Contacts()
                {
                    ID = a.ID,
                    ContactName = a.ContactName,
                    EMail = a.EMail,
                    Fax = a.Fax,
                    Mobile = a.Mobile,
                    IsMainContact = a.IsMainContact,
                    ParentID = a.ParentID,
                    Type = a.Type,
                    Company = a.Company,
                    DesignationDesc = a.Department
                }).FirstOrDefault();

                return objContact;

            }
        }


         /// <summary>
        /// To delete External Users
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteExternalUsersByID(long? ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                PI_ExternalUsers delete = new PI_ExternalUsers();
                // The user is loaded by Id first, and removal and SaveChanges happen only when a
                // row was found.
                delete = context.PI_ExternalUsers.Where(a => a.Id == ID).FirstOrDefault();
                if (delete != null)
                {
                    context.PI_ExternalUsers.Remove(delete);
                    context.SaveChanges();
                }
                // True is returned whether or not a row existed, so callers cannot tell from the
                // result whether anything was deleted.
                return true;
            }
        }
    }
}
