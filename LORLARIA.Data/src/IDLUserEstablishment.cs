/*
 * Adds to the PI_UserEstablishment repository a bulk insert, per-employee lookups and deletes,
 * bulk insert and delete by entity, single deletes, existence checks, and a grid column delete.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLUserEstablishment : IRepository<PI_UserEstablishment>
    {
        bool InsertData(List<PI_UserEstablishment> lstData);

        long GetUserEstablishment(int employeeID);

        void DeleteEstablishment(int employeeID);

        void DeleteEachEstablishment(int employeeID, int ID);

        /// <summary>
        /// Takes a user id and an employee id together with the entity id.
        /// </summary>
        void InsertBulkDatabyEntityId(int userId, int employeeId, int entityId);

        void DeleteBulkDatabyEntityId(int employeeId, int entityId);

        bool DeleteUserEstablishmentByID(int employeeId, int establishmentID);

        /// <summary>
        /// Keyed only by the establishment id, with no user.
        /// </summary>
        bool DeleteUsersObjectWhenObjectDelete(long establishmentID);

        int CheckUserEstablishmentExists(int userId, int establishmentID);

        int CheckUserEstablishmentExistsForEntity(int userId, int entity);

        void DeleteGridColumns(int employeeID);
    }
}
