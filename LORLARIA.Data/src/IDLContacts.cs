/*
 * Declares the data-layer contract for PI_Contacts records keyed by parent id and contact type,
 * including lookups, a filtered page, insert, update, delete and int-returning checks.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLContacts :IRepository<PI_Contacts>
    {
        PI_Contacts GetContactbyParentId(long parentId,string contactType);
        /// <summary>
        /// Overload of the lookup above that takes a list of parent ids and returns a list.
        /// </summary>
        List<PI_Contacts> GetContactbyParentId(List<long> parentId, string contactType);
        PI_Contacts GetContactbyId(long id);
        /// <summary>
        /// Takes page size before page index, a filter string and no sort argument, and writes
        /// recordCount back through ref.
        /// </summary>
        List<PI_Contacts> GetAllContacts(long parentID, string type, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        long InsertData(PI_Contacts objData);
        long UpdateData(PI_Contacts objData);
        PI_Contacts GetMainContact(long parentId, string contactType);
        void DeleteContacts(long ID);
        List<PI_Contacts> GetContactListByParentId(long parentId, string contactType);
        int CheckIsMainContactExists(long id, string contactType, long parentId);
        int CheckDependencyRecordExists(long id);
    }
}
