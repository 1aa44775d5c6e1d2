/*
 * Reads, saves and deletes contact records, copying them between the data-layer PI_Contacts type
 * and the Contacts entity. Reads go through _dlContact and are copied field by field, either by
 * GetData or by inline projections, and the list reads add a designation description. SaveContact
 * enforces a main-contact rule before writing and demotes the previous main contact after a
 * successful write. DeleteContacts removes dependent external-user links first, but only when the
 * caller confirms. All try blocks except the one in GetAllContacts pass
 * WebFaultException<ExceptionContainer> through unchanged and wrap any other exception through
 * ExceptionContainer.PIException, tagged with the method name.
 */
using System;
using PI.Security;
using System.Collections.Generic;
using System.Linq;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;
namespace LORLARIA.Business
{
    /// <summary>
    /// Class Contact Imnplementation
    /// </summary>
    public class BLContacts : BaseBusiness
    {
        /// <summary>
        /// Data access for contact rows, created once in the constructor and shared by every method
        /// of the instance.
        /// </summary>
        private readonly IDLContacts _dlContact;
        /// <summary>
        /// Used only by DeleteContacts, to remove external-user links that depend on a contact.
        /// </summary>
        private readonly IDLExternalUsers_Entity_Object _dlExternalUsers_Entity_Object;
        /// <summary>
        /// Used only by GetContactListByParentId, to turn a designation id into its description.
        /// </summary>
        private readonly IDLDesignation _dlDesignation;
        /// <summary>
        /// Intializing declared varaible
        /// </summary>
        public BLContacts()
        {
            // Each BLContacts instance builds its own concrete data objects, so nothing is
            // injected or shared between instances.
            _dlContact = new DLContacts();
            _dlExternalUsers_Entity_Object = new DLExternalUsersEntityObject();
            _dlDesignation = new DLDesignation();
        }

        /// <summary>
        /// To bind the details in Contact entity
        /// </summary>
        /// <param name="loContact"></param>
        /// <returns>Contact information</returns>
        public LORLARIA.Entity.Contacts GetData(PI_Contacts loContact)
        {
            // Copies a data row into an entity, renaming two fields: SendReports becomes
            // IsSendReportMail and SendReportTo becomes SendReportMail. Audit fields and
            // DesignationDesc are not copied. The argument must be non-null, and callers check
            // this before calling.
            return new LORLARIA.Entity.Contacts
            {
                ID = loContact.ID,
                ContactName = loContact.ContactName,
                Role = loContact.Role,
                Telephone = loContact.Telephone,
                Mobile = loContact.Mobile,
                Fax = loContact.Fax,
                EMail = loContact.EMail,
                Observations = loContact.Observations,
                ParentID = loContact.ParentID,
                Type = loContact.Type,
                IsMainContact = loContact.IsMainContact,
                IsSendReportMail = loContact.SendReports,
                SendReportMail = loContact.SendReportTo,
                Company = loContact.Company,
                DesignationId_CH_tblMastDesignation = loContact.DesignationId_CH_tblMastDesignation,
            };
        }

        /// <summary>
        /// To Get a Contact based on Contact Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Contact information</returns>
        public LORLARIA.Entity.Contacts GetContactbyId(long id)
        {
            try
            {
                PI_Contacts _loContact = new PI_Contacts();
                // The object created above is replaced; the data layer yields null when no row has
                // this id.
                _loContact = _dlContact.GetContactbyId(id);
                Contacts _lobjcont = new Contacts();
                // When no row is found, the caller gets a default-constructed Contacts rather than
                // null, so callers must inspect its fields to detect "not found".
                if (_loContact != null)
                {
                    _lobjcont = GetData(_loContact);
                }
                return _lobjcont;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                // Fault exceptions are rethrown as they are, so the general catch below does not
                // wrap them a second time.
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContactbyId");
            }
        }

        /// <summary>
        /// To Get a Contact based on ParentId
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="contactType"></param>
        /// <returns>Contact information</returns>
        public LORLARIA.Entity.Contacts GetContactbyParentId(long parentId, string contactType)
        {
            try
            {
                PI_Contacts _loContact = new PI_Contacts();
                // Fetches one contact for this parent and type; when there is none, the caller
                // again receives an empty entity.
                _loContact = _dlContact.GetContactbyParentId(parentId, contactType);
                Contacts _lobjcont = new Contacts();
                if (_loContact != null)
                {
                    _lobjcont = GetData(_loContact);
                }
                return _lobjcont;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContactbyParentId");
            }
        }
        /// <summary>
        /// To Get a Contact based on ParentId
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="contactType"></param>
        /// <returns>Contact information</returns>
        public List<LORLARIA.Entity.Contacts> GetContactbyParentId(List<long> parentId, string contactType)
        {
            try
            {
                List<PI_Contacts> _loContact = new List<PI_Contacts>();
                // List overload: it returns one entity per non-null row, and an empty list when no
                // rows come back.
                _loContact = _dlContact.GetContactbyParentId(parentId, contactType);
                List<Contacts> _lobjcont = new List<Contacts>();
                foreach (PI_Contacts item in _loContact)
                {
                    // Null rows are skipped, so the result can hold fewer items than the data
                    // layer returned.
                    if (item != null)
                    {
                        _lobjcont.Add(GetData(item));
                    }
                }
                return _lobjcont;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContactbyParentId");
            }
        }

        /// <summary>
        /// To get Contact list 
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="contactType"></param>
        /// <returns>List of Contact information</returns>
        public List<LORLARIA.Entity.Contacts> GetContactListByParentId(long parentId, string contactType)
        {
            try
            {
                // The projection copies fewer fields than GetData: Role, Observations, Company and
                // IsSendReportMail are left unset. DesignationDesc is "" when the designation id
                // is null or not positive; otherwise it costs one data call per contact. For
                // example, contacts with designation ids 3 and null lead to one lookup for 3 and
                // "" for the other.
                var query = from a in _dlContact.GetContactListByParentId(parentId, contactType)
                            select new Contacts
                            {
                                ContactName = a.ContactName,
                                EMail = a.EMail,
                                Fax = a.Fax,
                                IsMainContact = a.IsMainContact,
                                Telephone = a.Telephone,
                                SendReportMail = a.SendReportTo,
                                Mobile = a.Mobile,
                                ID = a.ID,
                                ParentID = a.ParentID,
                                Type = a.Type,
                                DesignationDesc = a.DesignationId_CH_tblMastDesignation.GetValueOrDefault() > 0 ? _dlDesignation.GetDesignationbyDesignationID((long)a.DesignationId_CH_tblMastDesignation.GetValueOrDefault()).Description : "",
                            };
                // ToList runs the query and the per-row lookups inside the try, so errors from
                // them are caught and wrapped here.
                return query.ToList();
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContactListByParentId");
            }
        }

        /// <summary>
        /// To Save the  Contact information
        /// </summary>
        /// <param name="contacts"></param>
        /// <returns>Returns Inserted Contact Id</returns>
        public long SaveContact(LORLARIA.Entity.Contacts contacts)
        {
            try
            {
                long _lnId = 0;
                // A null IsMainContact counts as false for the rule check below.
                bool? isMainContact = contacts.IsMainContact == null ? false : contacts.IsMainContact;

                // A non-main contact can only be saved when the data layer reports a main contact
                // other than zero for this ID, type and parent. Otherwise the save is rejected
                // with a translated message before anything is read or written.
                if (isMainContact == false && _dlContact.CheckIsMainContactExists(contacts.ID, contacts.Type,contacts.ParentID) == 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MainContactNotExist", "Atleast one main contact should available"), "SaveContact");
                }

                PI_Contacts _loContact = new PI_Contacts();
                PI_Contacts _loOldMainContact = new PI_Contacts();

                // Loads the existing row. A new contact's ID finds nothing, so the null check
                // below starts a fresh PI_Contacts whose ID stays at its default.
                _loContact = _dlContact.GetContactbyId(contacts.ID);
                // The current main contact is captured before the write so it can be demoted
                // afterwards.
                _loOldMainContact = _dlContact.GetMainContact(contacts.ParentID, contacts.Type);

                if (_loContact == null) { _loContact = new PI_Contacts(); }

                _loContact.Role = contacts.Role;
                _loContact.ContactName = contacts.ContactName;
                _loContact.Telephone = contacts.Telephone;
                _loContact.Mobile = contacts.Mobile;
                _loContact.Fax = contacts.Fax;
                _loContact.EMail = contacts.EMail;
                _loContact.ParentID = contacts.ParentID;
                _loContact.Type = contacts.Type;
                // The raw value is stored here, which may be null, not the normalized local used
                // for the rule check.
                _loContact.IsMainContact = contacts.IsMainContact;
                _loContact.SendReports = contacts.IsSendReportMail;
                _loContact.SendReportTo = contacts.SendReportMail;
                _loContact.DesignationId_CH_tblMastDesignation = contacts.DesignationId_CH_tblMastDesignation;

                // Company is only overwritten when the input has a value, so an empty input keeps
                // the stored company.
                if (!string.IsNullOrEmpty(contacts.Company))
                {
                    _loContact.Company = contacts.Company;
                }

                // A positive ID means the row was loaded above, so update it and stamp the
                // modified fields. Otherwise insert it and stamp the created fields. _lnId takes
                // whatever id the data layer returns.
                if (_loContact.ID > 0) //Update Contact 
                {
                    _loContact.ModifiedUserId = contacts.ModifiedUserId;
                    _loContact.ModifiedDate = contacts.ModifiedDate;
                    _lnId = _dlContact.UpdateData(_loContact);
                }
                else //Save Contact 
                {
                    _loContact.CreatedUserId = contacts.CreatedUserId;
                    _loContact.CreationDate = contacts.CreationDate;
                    _lnId = _dlContact.InsertData(_loContact);
                }

                //update main contact
                if (_loOldMainContact != null)
                {
                    // Demotes the old main contact only when the saved contact is a different row,
                    // is marked main, and the write returned a positive id. Example: parent 10 has
                    // main contact 5; saving contact 8 with IsMainContact true updates 8, then
                    // sets 5 to non-main and updates it.
                    if (_loContact.ID != _loOldMainContact.ID && _loContact.IsMainContact == true && _lnId > 0)
                    {
                        _loOldMainContact.IsMainContact = false;
                        this._dlContact.UpdateData(_loOldMainContact);
                    }

                }
                return _lnId;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveContact");
            }
        }

        /// <summary>
        /// The this function retrieves the list of contacts of a parent.
        /// </summary>
        /// <param name="parentID">Parent ID.</param>
        ///  <param name="type">type.</param>
        ///  <param name="filterCondition">filterCondition.</param>
        ///  <param name="pageIndex">The current page no.</param>
        ///  <param name="pageSize">The total no of records to retrieve.</param>
        ///  <param name="recordCount">recordCount.</param>
        /// <returns>List of Contact information.</returns>
        public List<LORLARIA.Entity.Contacts> GetAllContacts(long parentID, string type, string filterCondition, int pageIndex, int pageSize, ref long recordCount)
        {
            try
            {
                List<PI_Contacts> _lcolContacts = new List<PI_Contacts>();
                // The data layer fills recordCount through ref. Note that pageSize is passed
                // before pageIndex here.
                _lcolContacts = _dlContact.GetAllContacts(parentID, type, filterCondition,
                                                        pageSize, pageIndex, ref recordCount);



                // The context exists only to read the designation table. Because _lcolContacts is
                // an in-memory list, the join runs in memory over the designation rows.
                using (pidevEntities daEntities = new pidevEntities())
                {

                    // Left join: contacts without a matching designation still appear, with
                    // DesignationDesc set to "".
                    var query = from cntct in _lcolContacts
                                join designations in daEntities.CH_tblMastDesignation on cntct.DesignationId_CH_tblMastDesignation equals designations.DesignationId into Designation
                                from DesignationInfo in Designation.DefaultIfEmpty()
                                select new LORLARIA.Entity.Contacts
                                {
                                    ContactName = cntct.ContactName,
                                    DesignationDesc = DesignationInfo != null ? DesignationInfo.Description : "",
                                    EMail = cntct.EMail,
                                    Fax = cntct.Fax,
                                    IsMainContact = cntct.IsMainContact,
                                    Mobile = cntct.Mobile,
                                    ID = cntct.ID,
                                    ParentID = cntct.ParentID,
                                    Type = cntct.Type
                                };

                    // ToList must run before the context is disposed at the end of the using
                    // block.
                    return query.ToList();
                }

            }
            catch (Exception ex)
            {
                // This catch has no fault-specific branch, so a WebFaultException is wrapped as
                // well.
                throw ExceptionContainer.PIException(ex, "GetAllContacts");
            }
        }
        /// <summary>
        /// To Delete the Contact based on Contact Id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns>Success Msg</returns>
        public bool DeleteContacts(long ID,bool ConfirmDelete)
        {
            try
            {
                PI_Contacts _loContact = new PI_Contacts();
                //delete external user against with the contact id if exists
                if (_dlContact.CheckDependencyRecordExists(ID) > 0)
                {
                    if (ConfirmDelete)
                    {
                        _dlExternalUsers_Entity_Object.DeleteExternalUsersEntityWhenContactDelete(ID);
                    }
                    else
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_ERRORCPA", "ERROR_CPA"), "DeleteContacts");
                    }
                }

                // The existence check runs after the dependency step. A confirmed delete of a
                // missing contact can therefore remove links and still end with "Record not
                // Found".
                _loContact = _dlContact.GetContactbyId(ID);

                if (_loContact != null && _loContact.ID > 0)
                {
                    _dlContact.DeleteContacts(ID);
                    // The method never returns false; every failure reaches the caller as an
                    // exception.
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteContacts");
                }
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteContacts");
            }
        }
    }
}
