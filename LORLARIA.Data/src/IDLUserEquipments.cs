/*
 * Adds to the PI_UserEquipments repository lists by employee, a lookup by id, a paged listing,
 * insert, update, a bulk delete and a duplicate check.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUserEquipments : IRepository<PI_UserEquipments>
    {
        List<PI_UserEquipments> GetAllUserEquipmentsByEmployeeID(int UserID);
        PI_UserEquipments GetUserEquipmentsByID(long ID);
        /// <summary>
        /// UserID comes last, after the ref RecordCount.
        /// </summary>
        List<UserEquipments> GetAllUserEquipmentsPagingByEmployeeID(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int UserID);

        long InsertData(PI_UserEquipments objData);
        long UpdateData(PI_UserEquipments objData);
        /// <summary>
        /// Despite its name, it takes the records themselves rather than a user id.
        /// </summary>
        bool DeleteAllUserEquipmentsbyUserID(List<PI_UserEquipments> objData);

        int CheckDuplicateRecord(int ClientID, int EquipmentSerialID, int UserID, long ID);
    }
}
