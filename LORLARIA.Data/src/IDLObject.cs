/*
 * Data contract for PI_Establishment objects over IRepository. It covers fetches by id, NIF, asset
 * number, CUI id, entity and ERP codes, and names, types and e-mails by id. It also holds paged
 * lists whose totals return through ref counts, cluster and data updates, per-object checklist
 * settings, parent and sub-object queries, and consent data paging.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLObject : IRepository<PI_Establishment>
    {
        /// <summary>
        /// The single-id overload takes a nullable clientId, so a lookup can be made without one.
        /// A scheduleId above zero also finds an object deleted after it was scheduled.
        /// </summary>
        PI_Establishment GetObjectbyId(long pkId, Nullable<int> clientId, int scheduleId = 0);
        /// <summary>
        /// This overload takes a list of ids and returns a list, with no client or schedule
        /// argument, unlike the single-id form.
        /// </summary>
        List<PI_Establishment> GetObjectbyId(List<long> ids);
        string GetObjectNamebyId(long id);
        string GetObjectTypebyId(long id);
        string GetObjectNIFbyId(long id);
        List<PI_Establishment> GetBulkObjectbyIds(List<long> pkIds);
        PI_Establishment GetObjectbyNIF(string nif);
        PI_Establishment GetObjectbyAssetNumber(int clientId, string assetNumber);
        PI_Establishment GetObjectbyCUIId(int clientId, string cuiId);
        PI_Establishment GetObjectbyEntityId(long entityId);
        long GetObjectIdbyErpAddressCode(string erpAddressCode);
        List<Lookup> GetAllLookupObject(long entityId, string filterCondition, int pageIndex, int pageSize, ref int recordCount);
        int GetObjectNaturezaId(int id);
        string GetEstablishmentEmailbyId(Nullable<long> pkId);
        /// <summary>
        /// Takes the client and object ids as int, while most other members here use long object
        /// ids.
        /// </summary>
        long UpdateObjectCluster(int ClientID, int id, long clusterId);
        long UpdateData(PI_Establishment objEstablishment);
        bool GetAccessAllEstablishment(int EmployeeId);
        /// <summary>
        /// Product, checklist and object ids filter the settings, pageIndex comes before pageSize,
        /// and the total row count returns through recordCount.
        /// </summary>
        List<ObjectChecklistSettings> GetObjectChecklistSettingsPaging(int productId, int checklistId, long objectId, int pageIndex, int pageSize, ref int recordCount);
        /// <summary>
        /// Product, checklist and object ids are nullable here, and the setting's own ID is passed
        /// as a long.
        /// </summary>
        int CheckObjectChecklistDuplication(Nullable<int> productId, Nullable<int> checklistId, Nullable<long> objectId, long ID);
        long InsertObjectChecklist(PI_ObjectChecklistSetting objChecklist);
        bool RemoveDefaultForOtherChecklist(Nullable<int> productId, Nullable<long> objectId);
        bool DeleteObjectChecklistSetting(long ID);
        int GetObjectChecklistCount(long ID);
        List<ObjectChecklistSettings> GetAllObjectChecklistSetting(int ClientId, long VerticalId, long UserId);
        /// <summary>
        /// Returns the parent as a string-keyed dictionary of values rather than a typed entity,
        /// and accepts a null ObjectID.
        /// </summary>
        Dictionary<string, object> GetParentObject(Nullable<long> ObjectID);
        int isExistsSubObject(long ObjectID);
        List<ConsentData> GetConsentDataPaging(long objectId, int pageIndex, int pageSize, ref int recordCount);
        PI_Establishment GetObjectbyERPId(Nullable<int> clientId, long entityId, string erpId);
        /// <summary>
        /// Returns void, so the caller gets back no id or count for what it writes.
        /// </summary>
        void InsertBulkDatabyEntityId(long entityId, string NameofEstablishment);
    }
}
