using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// DLContacts class implements data layer methods for contacts
    /// </summary>
    public class DLContacts : Repository<PI_Contacts>, IDLContacts
    {
        /// <summary>
        /// Method to get contact details based on parent id
        /// </summary>
        /// <param name="parentId">Parent id</param>
        /// <param name="contactType">Contacts are belonged to client or property</param>
        /// <returns>Main contact details</returns>
        public PI_Contacts GetContactbyParentId(long parentId, string contactType)
        {
            // The new instance is replaced by the query result, so null is returned when no main
            // contact matches.
            PI_Contacts entContacts = new PI_Contacts();
            using (pidevEntities PiEntity = new pidevEntities())
            {
                // Type is compared case-insensitively, and only rows flagged as main contact
                // qualify.
                entContacts = PiEntity.PI_Contacts.Where(a => a.ParentID == parentId && a.Type.ToUpper() == contactType.ToUpper() && a.IsMainContact == true).FirstOrDefault();
            }
            return entContacts;
        }

        /// <summary>
        /// Method to get contact details based on parent id
        /// </summary>
        /// <param name="parentId">Parent id</param>
        /// <param name="contactType">Contacts are belonged to client or property</param>
        /// <returns>List of entity contact details</returns>
        public List<PI_Contacts> GetContactbyParentId(List<long> parentId, string contactType)
        {
            List<PI_Contacts> lstEntContacts = new List<PI_Contacts>();
            using (pidevEntities PiEntity = new pidevEntities())
            {
                // An empty parentId list matches no rows, and the result then is an empty list.
                lstEntContacts = PiEntity.PI_Contacts.Where(a => parentId.Contains(a.ParentID) && a.Type.ToUpper() == contactType.ToUpper() && a.IsMainContact == true).ToList();
            }
            return lstEntContacts;
        }

        /// <summary>
        /// Method to get contact list details based on parent id
        /// </summary>
        /// <param name="parentId">parent id</param>
        /// <param name="contactType">contacts are of client / property</param>
        /// <returns>List of contacts</returns>
        public List<PI_Contacts> GetContactListByParentId(long parentId, string contactType)
        {
            List<PI_Contacts> lstEntContacts = new List<PI_Contacts>();
            using (pidevEntities PiEntity = new pidevEntities())
            {
                // Returns all contacts of the parent, main or not.
                lstEntContacts = PiEntity.PI_Contacts.Where(a => a.ParentID == parentId && a.Type.ToUpper() == contactType.ToUpper()).ToList();
            }
            return lstEntContacts;
        }

        /// <summary>
        /// Metod to get contact details by ID
        /// </summary>
        /// <param name="id">Entity Contact Identifier</param>
        /// <returns>Entity contact details</returns>
        public PI_Contacts GetContactbyId(long id)
        {
            PI_Contacts entContacts = new PI_Contacts();
            using (pidevEntities PiEntity = new pidevEntities())
            {
                entContacts = PiEntity.PI_Contacts.Where(a => a.ID == id).FirstOrDefault();
            }
            return entContacts;
        }

        public PI_Contacts GetMainContact(long parentId, string contactType)
        {
            PI_Contacts contact = new PI_Contacts();
            using (pidevEntities context = new pidevEntities())
            {
                // Unlike GetContactbyParentId, Type is compared without case folding here. Null is
                // returned when nothing matches.
                contact = context.PI_Contacts.Where(a => a.IsMainContact == true && a.ParentID == parentId && a.Type == contactType).FirstOrDefault();
            }
            return contact;
        }

        /// <summary>
        /// Method to get all contacts
        /// </summary>
        /// <param name="parentID">Parent ID</param>
        /// <param name="type">Contact Type</param>
        /// <param name="filterCondition">Filter Condition</param>
        /// <param name="pageSize">Record count to display per page</param>
        /// <param name="pageIndex">Number of records to skip</param>
        /// <returns>List of contacts</returns>
        public List<PI_Contacts> GetAllContacts(long parentID, string type, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                //Get filtered result data
                var data = context.PI_Contacts.Where(a => a.ParentID == parentID && a.Type.ToUpper() == type.ToUpper());
                if (!string.IsNullOrEmpty(filterCondition))
                {
                    // The columns and the filter text are both lowered before matching.
                    filterCondition = filterCondition.ToLower();
                    data = data.Where(a => a.ContactName.ToLower().Contains(filterCondition) ||
                        a.EMail.ToLower().Contains(filterCondition) ||
                        a.Mobile.ToLower().Contains(filterCondition) ||
                        a.Fax.ToLower().Contains(filterCondition)
                    );
                }

                //Get total record count
                recordCount = data.Count();

                // pageIndex goes straight to Skip, so it is a row offset: with pageSize 10, the
                // third page needs pageIndex 20. Ordering by name makes the pages stable for Skip.
                return data.OrderBy(a => a.ContactName).Skip(pageIndex).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// Method used to insert contact details into database
        /// </summary>
        /// <param name="objData">Object of entity contact</param>
        /// <returns>Long value - Contact id generated</returns>
        public long InsertData(PI_Contacts objData)
        {
            Add(objData);
            return objData.ID;
        }

        /// <summary>
        /// Method to update contact details into database
        /// </summary>
        /// <param name="objData">Object of entity contact</param>
        /// <returns>Long value - Contact id</returns>
        public long UpdateData(PI_Contacts objData)
        {
            Update(objData);
            return objData.ID;
        }

        /// <summary>
        /// Method to delete contact details based on contact id
        /// </summary>
        /// <param name="ID">Entity Contact Identifier</param>
        public void DeleteContacts(long ID)
        {
            PI_Contacts selContact = new PI_Contacts();
            using (pidevEntities context = new pidevEntities())
            {
                // The contact is read in this context and deleted through Remove in a separate
                // one, which marks the detached copy Deleted by its key.
                selContact = context.PI_Contacts.Where(l => l.ID == ID).FirstOrDefault();                
            }
            Remove(selContact);
        }

        /// <summary>
        /// Method to check if main contact checkbox is already checked
        /// </summary>
        /// <param name="id">Record Id</param>
        /// <param name="contactType">Contact Type</param>
        /// <param name="parentId">Parent Id</param>
        /// <returns>Number of other main contacts</returns>
        public int CheckIsMainContactExists(long id, string contactType, long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The record's own ID is excluded, so re-saving the current main contact counts 0.
                // Any positive count means another main contact exists for this parent and type.
                return context.PI_Contacts.Where(a => a.Type == contactType && a.IsMainContact == true && a.ParentID == parentId && a.ID != id).Count();
            }
        }

        /// <summary>
        /// Method to check deletion is possible or not (this contact id is not associated with any other object)
        /// </summary>
        /// <param name="id">Contact Id</param>
        /// <returns>Number of dependent records</returns>
        public int CheckDependencyRecordExists(long id)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Only links in PI_ExternalUsers_Entity_Object are counted as dependencies.
                return context.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Contacts == id).Count();
            }
        }
    }
}
