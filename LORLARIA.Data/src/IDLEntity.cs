/*
 * Declares the data-layer contract for PI_Entity records: lookups by id, NIF or name, per-entity
 * counts of related records, insert and update, client-portal and duplicate checks, and
 * entity-product settings. Several queries page through ref recordCount, and the entity-product
 * members handle PI_EntityProduct rows.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLEntity : IRepository<PI_Entity>
    {
        /// <summary>
        /// Overload that adds a nullable client id to the plain id lookup below.
        /// </summary>
        PI_Entity GetEntitybyId(long pkId, int? clientId);
        PI_Entity GetEntitybyId(long pkId);
        string GetEntityNamebyId(long pkId);
        PI_Entity GetEntitybyNIF(int clientId, string nif);
        /// <summary>
        /// Writes recordCount back through a ref int, not the ref long used elsewhere.
        /// </summary>
        List<Lookup> GetAllLookupEntity(int clientId, string filterCondition, int pageIndex, int pageSize, ref int recordCount);
        void DeleteImportDatabyEntityID(long ID);
        string GetEntityEmailbyId(long pkId);
        /// <summary>
        /// First of six count queries that each take the entity id and return an int.
        /// </summary>
        int GetEntitiesProjectCount(long pkId);
        int GetEntitiesAssetCount(long pkId);
        int GetEntitiesContractCount(long pkId);
        int GetEntitiesObjectCount(long pkId);
        int GetEntitiesBrandCount(long pkId);
        int GetEntitiesProjectObjectCount(long pkId);
        long InsertData(PI_Entity objData);
        long UpdateData(PI_Entity objData);
        /// <summary>
        /// Counts the client's companies with this NIF; a company has no vertical, so verticalId
        /// is not part of the filter.
        /// </summary>
        int GetEntityRegistrationNIFCount(int clientId, int verticalId, string nif);
        long CheckClientPortalAccessUsingNIF(int clientId, string nifNumber);
        long CheckDuplicateEmail(string email);
        long CheckDuplicateEntityName(string name);
        bool GetAccessAllEntity(int EmployeeId);
        List<EntityProduct> GetEntityProductSettingsPaging(int productId, long objectId, int pageIndex, int pageSize, ref int recordCount);
        /// <summary>
        /// Takes nullable product and entity ids plus the record ID to exclude.
        /// </summary>
        int CheckEntityProductDuplication(int? productId, long? entityId,long ID);
        int GetEntityProductCount(long ID);
        /// <summary>
        /// Takes nullable product and entity ids and returns bool.
        /// </summary>
        bool RemoveDefaultForOtherProduct(int? productId, long? entityId);
        long InsertEntityProduct(PI_EntityProduct objEntityProduct);
        bool DeleteEntityProductSetting(long ID);
        List<LORLARIA.Entity.Entity> GetAllEntity(int userId);
        /// <summary>
        /// Returns an EntityProductUsers object for one entity id.
        /// </summary>
        EntityProductUsers GetUserDetails(long EntityId);
    }
}
