/*
 * Adds to the PI_UserEntity repository a bulk insert from a list, a lookup and a count by
 * employee, deletes of all or one entity per employee, and existence checks.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLUserEntity : IRepository<PI_UserEntity>
    {
        bool InsertData(List<PI_UserEntity> lstData);

        long GetUserEntity(int employeeID);

        void DeleteEntity(int employeeID);

        void DeleteEachEntity(int employeeID, int ID);

        int SelectedEntityCount(int employeeId);

        bool DeleteUserEntityByID(int UserID, int entityID);

        int CheckUserEntityExists(int UserID, int entityID);
    }
}
