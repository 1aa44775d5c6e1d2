/*
 * Handles self-registration and activation of entities. SaveEntityRegistration rejects an email
 * already known to the registration table or to the client's back-office external users. Otherwise
 * it stores an inactive registration keyed by a new GUID, mails an activation link carrying that
 * GUID and the client id, and records the mail as a service communication, deleting the
 * registration if no mail id comes back. GetEntityRegistrationByGuid is the activation step: it
 * creates or updates the entity matched by NIF, adds a main contact, marks the registration active
 * and attaches the earlier service communication to the entity. The remaining methods count,
 * delete and page registrations through the data-layer interface.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.ServiceModel.Web;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLEntityRegistration
    {
        /// <summary>
        /// Data-layer access shared by every method; the constructor always binds it to a new
        /// DLEntityRegistration.
        /// </summary>
        private readonly IDLEntityRegistration _IDLEntityRegistration;
        public BLEntityRegistration()
        {
            _IDLEntityRegistration = new DLEntityRegistration();
        }

        // -------------------------------------------------------------------------------------> Create New Entity account using activation link from email -------------------------
        public long GetEntityRegistrationByGuid(string guid, int clientId, ref long contactId)
        {
            // Returns the saved entity id, or 0 when saving the entity gives a non-positive id.
            // contactId is assigned before that check, so a contact is saved on both paths. A null
            // or empty guid, an unknown guid or an already active registration each end in a
            // fault.
            try
            {
                if (!string.IsNullOrEmpty(guid))
                {
                    var registration = _IDLEntityRegistration.GetEntityRegistrationByGuid(guid);
                    // The service communication is found through the registration's mail id, using
                    // 0 when that id is null; the ternary skips the lookup for a missing
                    // registration, which the next check then rejects.
                    var serviceCommunication = registration == null ? null : _IDLEntityRegistration.GetServiceCommunicationDetailsByMailID(registration.MAIL_ID_tblMail.GetValueOrDefault(0));
                    if (registration == null)
                    {

                        throw ExceptionContainer.PIException(Translation.GetString("msg_NotAnValidExternalUserLink", "Not a Valid activation link"), "GetEntityRegistrationByGuid");
                    }
                    // Rejecting an active registration stops a reused link from saving a second
                    // entity and contact.
                    if (registration != null && (registration.Active == true))
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_AccountAreadyActivated", "Account already activated. Please check your email for username and password"), "GetEntityRegistrationByGuid");
                    }

                    BLNIFService _BLNIFService = new BLNIFService();
                    List<String> webItems = new List<String>();
                    string postalcode = "";
                    string location = "";
                    string address = "";
                    var name = registration.Name;
                    // The NIF lookup runs only when a country code is stored. Item 0 replaces the
                    // name and item 1 is a multi-line address split on CRLF or LF. For "Street
                    // 1\nTown\n1234 Town" the address is "Street 1", the location is "Town" and
                    // the postal code is "1234" (text before the first space). With two lines the
                    // postal code stays empty; with one line the location does too.
                    if (registration.CountryCode != null)
                    {
                        webItems = _BLNIFService.CheckNifExists(registration.CountryCode, registration.NIF);
                        name = webItems[0].ToString();
                        String[] arrays = webItems[1].Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                        address = arrays[0];
                        if (arrays.Length == 3)
                        {
                            int spaceIndex = arrays[2].IndexOf(' ');
                            postalcode = spaceIndex >= 0 ? arrays[2].Substring(0, spaceIndex) : arrays[2];
                        }
                        if (arrays.Length > 1)
                        {
                            location = arrays[1];
                        }
                    }
                    var entityData = new Entity.Entity();
                    var _BLEntity = new BLEntity();
                    // An ID of 0 means no entity exists for this client and NIF; only then are the
                    // name, address, location, postal code and an empty code taken from the
                    // lookup. An existing entity keeps those fields, while telephone, company,
                    // NIF, email, the deleted flag and the type are overwritten on both paths.
                    entityData = _BLEntity.GetEntityDetailsbyNIF(clientId, registration.NIF);
                    if (entityData.ID == 0)
                    {
                        entityData.Name = name;
                        entityData.Address = address;
                        entityData.Location = location;
                        entityData.PostalCode = postalcode;
                        entityData.Code = "";
                    }
                    entityData.Telephone = registration.Telephone;
                    entityData.OtherCompanies = registration.Company;
                    entityData.NIF = registration.NIF;
                    entityData.Email = registration.Email;
                    entityData.IsDeleted = false;
                    entityData.ID_PI_EntityType = 1;
                    var entityId = _BLEntity.SaveEntityRegistrationUsingNIF(entityData, clientId);

                    // The main contact uses the registration's own name, not the name from the NIF
                    // lookup, and points to the entity through ParentID with type "EN".
                    var contactsData = new Entity.Contacts();
                    var _BLContacts = new BLContacts();
                    contactsData.ID = 0;
                    contactsData.IsMainContact = true;
                    contactsData.ContactName = registration.Name;
                    contactsData.Mobile = registration.Telephone;
                    contactsData.Company = registration.Company;
                    contactsData.EMail = registration.Email;
                    contactsData.ParentID = entityId;
                    contactsData.Type = "EN";
                    contactsData.CreationDate = DateTime.Now;
                    contactId = _BLContacts.SaveContact(contactsData);

                    // The registration is marked active only after a positive entity id, so a
                    // failed save leaves the link usable again.
                    if (entityId > 0)
                    {
                        registration.Active = true;
                        _IDLEntityRegistration.UpdateData(registration);
                        //if service communications exists, initialize ID_PI_Entity in that entry
                        if (serviceCommunication != null)
                        {
                            // The communication was stored at registration time with a null entity
                            // id; it gets the new entity id here.
                            DLServiceCommunications _DLServiceCommunications = new DLServiceCommunications();
                            serviceCommunication.ID_PI_Entity = entityId;
                            _DLServiceCommunications.Update(serviceCommunication);
                        }
                        return entityId;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidGUID", "Invalid GUID"), "GetEntityRegistrationByGuid");
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception excp)
            {
                throw ExceptionContainer.PIException(excp, "GetEntityRegistrationByGuid");
            }
        }

        // -------------------------------------------------------------------------------------> SAVE ENTITY ACCOUNT REGISTRATION - ENTITY APP ----------------------------
        public long SaveEntityRegistration(EntityRegistration objEntityRegistration, int clientId)
        {
            // Both duplicate checks come before the insert, so a rejected email leaves no row
            // behind. The return value is objData.ID as it stands after InsertData and UpdateData.
            try
            {
                var _BLEntity = new BLEntity();
                var _BLExternalUsers = new BLExternalUsers();
                if (_IDLEntityRegistration.CheckDuplicateEmail(objEntityRegistration.Email) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_EntityRegistrationDuplicateForEmail", 
                        "This email already registered! You will receive an activation mail to activate. If not received, please contact support."), "SaveEntityRegistration");
                }
                else if (_BLExternalUsers.CheckDuplicateEmailForEntityRegistration(objEntityRegistration.Email, clientId) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_EntityRegistrationDuplicateForEmailBO",
                        "This email already registered for the Producer in the BackOffice. Please contact support."), "SaveEntityRegistration");
                }

                PI_EntityRegistration objData = new PI_EntityRegistration();
                objData.ID = 0;
                objData.Name = objEntityRegistration.Name;
                objData.Company = objEntityRegistration.Company;
                objData.Telephone = objEntityRegistration.Telephone;
                objData.NIF = objEntityRegistration.NIF;
                objData.Email = objEntityRegistration.Email;
                // The registration stays inactive until GetEntityRegistrationByGuid finds it by
                // this GUID.
                objData.Active = false;
                // This random GUID is the only key the activation link carries to find the
                // registration.
                objData.GUID = Guid.NewGuid().ToString();
                objData.UserType = "C";
                objData.CreatedUserId = objEntityRegistration.CreatedUserId;
                objData.CreatedDate = DateTime.Now;
                objData.ClientID_Ch_tblClientBasic = clientId;
                objData.CountryCode = objEntityRegistration.CountryCode;

                _IDLEntityRegistration.InsertData(objData);
                // The mail is sent only after the insert, so the link always refers to a stored
                // registration.
                long serviceCommunicationId = this.SendRegistrationMailForEntity(objData.Name, objData.Email, objData.GUID,clientId);
                // A zero mail id, also returned for an empty email, counts as a failed send. The
                // inserted registration row is then removed, so the email can register again.
                if (serviceCommunicationId > 0)
                {
                    // Storing the mail id lets activation find the service communication that is
                    // saved next.
                    objData.MAIL_ID_tblMail = serviceCommunicationId;
                    _IDLEntityRegistration.UpdateData(objData);
                    var _BLServiceCommunications = new BLServiceCommunications();
                    var objServiceCommData = new LORLARIA.Entity.ServiceCommunication();
                    objServiceCommData.ID = 0;
                    // Entity and contract stay null here because no entity exists until
                    // activation.
                    objServiceCommData.ID_PI_Entity = null;
                    objServiceCommData.ID_PI_ContractMaster = null;
                    objServiceCommData.Mail_id_tblMail = serviceCommunicationId;
                    objServiceCommData.IsViewed = false;
                    objServiceCommData.NotificationFrom = "ENTITY";
                    objServiceCommData.NotificationType = "N";
                    objServiceCommData.CommunicationType = "E";
                    objServiceCommData.Status = "C";
                    // A null CreatedUserId is passed on as 0.
                    _BLServiceCommunications.SaveServiceCommunication(clientId, objData.CreatedUserId.GetValueOrDefault(0), objServiceCommData);

                }
                else
                {
                    _IDLEntityRegistration.Remove(objData);
                    throw ExceptionContainer.PIException("mail not sent", "SaveEntityRegistration");
                }
                return objData.ID;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception excp)
            {
                throw ExceptionContainer.PIException(excp, "SaveEntityRegistration");
            }
        }
        // Mail
        private long SendRegistrationMailForEntity(string userName, string emailID,string guid, int clientId)
        {
            // A null or empty email sends nothing and returns 0, which the caller treats as a
            // failed send.
            if (!(String.IsNullOrEmpty(emailID)))
            {
                string webURL = ConfigurationManager.AppSettings["WEBUrl"];
                // The URL is plain concatenation, so the WEBUrl setting must end with a slash.
                // With guid "abc" and client 7 it becomes WEBUrl +
                // "Entity/AccountActivation?guid=abc&clientId=7".
                string activationUrl = webURL + "Entity/AccountActivation?guid=" + guid + "&clientId=" + clientId + "";

                var _BLEmail = new CH.Business.EmailBusiness();
                // The returned mail id is what the caller stores as MAIL_ID_tblMail.
                return _BLEmail.SendRegistrationMailForEntity(userName, emailID, activationUrl);
            }
            return 0;
        }
        // ------------------------------------------------------------ > GET REGISTRATION Count By NIF---------------------------------
        public int GetRegistrationNIFCount(int clientId, int verticalId, string nif)
        {
            // Passes the client, vertical and NIF straight to the data layer and returns its count
            // unchanged.
            return _IDLEntityRegistration.GetRegistrationNIFCount(clientId, verticalId, nif);
        }

        /// <summary>
        /// Removes the registration found for the client, vertical and NIF. Returns true even when
        /// none is found, so callers cannot tell a deletion from a no-op.
        /// </summary>
        public bool DeleteEntityRegistration(int clientId, int verticalId, string nif)
        {
            try
            {
                // Only the registration this lookup returns is removed.
                var entityRegistration = _IDLEntityRegistration.GetRegistrationbyNIF(clientId, verticalId, nif);
                if (entityRegistration != null)
                {
                    _IDLEntityRegistration.Remove(entityRegistration);
                }

                return true;
            }
            catch (Exception excp)
            {
                throw excp;
            }
        }

        // --------------------. ENTITY REGISTRATION List Paging -----============--===============---------------------------------------
        public List<EntityRegistration> GetAllEntityRegistrationPaging(int clientId, int languageId, int verticalId, int jtStartIndex, int jtPageSize, ref long recordcount, string Search, DateTime fromDate, DateTime toDate)
        {
            try
            {
                // The data layer receives the search text and dates before the start index and
                // page size, an order that differs from this method's own parameters; the total
                // row count comes back through recordcount.
                return _IDLEntityRegistration.GetAllEntityRegistrationPaging(clientId, Search, fromDate, toDate, jtStartIndex, jtPageSize, ref recordcount);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer>)
            {
                throw;
            }
            catch (Exception excp)
            {
                throw CH.Business.ExceptionContainer.PIException(excp, "GetAllEntityRegistrationPaging");
            }
        }
    }
}
