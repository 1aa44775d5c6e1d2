/*
 * Declares the repository for ListSetting with a filtered read, a paged list, CRUD by id, a
 * masters-id lookup by code, and two duplicate checks.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLListSettings : IRepository<ListSetting>
    {
        /// <summary>
        /// Returns the LORLARIA.Entity.ListSettings view type, while the paged list below returns
        /// the repository's own ListSetting entity.
        /// </summary>
        List<LORLARIA.Entity.ListSettings> GetListSettings(int clientId, int languageId, long verticalId, string listCode);
        List<ListSetting> GetAllListSettingsPaging(int clientId, string Search, string ListCode, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        ListSetting GetListSettingsById(long id);

        long InsertData(ListSetting objListSettings);

        long UpdateData(ListSetting objListSettings);

        void DeleteListSettings(long id);

        long GetListSettingsMastersIdByCode(string code);

        /// <summary>
        /// columnOrder is nullable, so a duplicate check can be requested without an order value.
        /// </summary>
        int CheckDuplicateRecords(long ID, string listCode, string columnName, string translationKey, int? columnOrder);

        int CheckDuplicateColumnGroupRecords(long ID, string listCode, int? columnGroup);
    }
}
