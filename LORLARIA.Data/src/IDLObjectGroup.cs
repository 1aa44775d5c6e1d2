/*
 * Data contract for PI_ObjectsGroup over IRepository: client-scoped paged listing, fetch by id, a
 * group's attributes and object types, saving both lists in one call, insert, update, and
 * duplicate and dependency checks.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    /// <summary>
    /// IDLObjectGroup
    /// </summary>
    public interface IDLObjectGroup : IRepository<PI_ObjectsGroup>
    {
        PI_ObjectsGroup GetObjectGroupbyID(long ID);

        List<ObjectGroupAttributes> GetAttributesObjectGroupbyID(long ID);

        List<ObjectGroupAttributes> GetObjectTypeObjectGroupbyID(int clientID, long ID);

        /// <summary>
        /// Takes the attribute list and the object type list together, with the group ID as an int,
        /// and returns a bool.
        /// </summary>
        bool SaveAttributesObjectGroupbyID(List<ObjectGroupAttributes> objAttributeData, List<ObjectGroupAttributes> objObjectTypeData, int ID);

        List<PI_ObjectsGroup> GetAllObjectGroupPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(PI_ObjectsGroup objNatureza);
        long UpdateData(PI_ObjectsGroup objNatureza);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);
        int CheckDependencyRecords(int ID);
    }
}
