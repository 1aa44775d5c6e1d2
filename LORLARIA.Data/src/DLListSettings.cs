using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// This Class derived from List Settings Entity.
    /// Contains the Methods used to retieve records from database. 
    /// </summary> 
    public class DLListSettings : Repository<ListSetting>, IDLListSettings
    {
        /// <summary>
        /// Instance field shared by calls on the same object; GetListSettings resets it each time,
        /// so concurrent calls on one instance interfere.
        /// </summary>
        List<LORLARIA.Entity.ListSettings> lstSetting = new List<LORLARIA.Entity.ListSettings>();
        #region Methods

        /// <summary>
        /// This method is used to get the records set from dbset 
        /// </summary>
        /// <param name="clientId">Client id</param>
        /// <param name="languageId">Language id</param>
        /// <param name="verticalId">Vertical id</param>
        /// <param name="listCode">List code</param>
        /// <returns>record</returns>
        public List<LORLARIA.Entity.ListSettings> GetListSettings(int clientId, int languageId,long verticalId, string listCode)
        {
            lstSetting = new List<LORLARIA.Entity.ListSettings>();
            using (pidevEntities objPilib = new pidevEntities())
            {
                // languageId and verticalId are accepted but not used in this filter.
                var data = from LS in objPilib.ListSettings
                           where LS.ClientID_CH_tblClientBasic == clientId && LS.ListCode == listCode
                           orderby LS.SortOrder ascending
                           select new LORLARIA.Entity.ListSettings()
                           {
                               ID = LS.ID,
                               ListCode = LS.ListCode,
                               ColumnName = LS.ColumnName,
                               ColumnHeader_Key = LS.ColumnHeader_Key,
                               ColumnGroup = LS.ColumnGroup,
                               SortOrder = LS.SortOrder,
                               ClientID_CH_tblClientBasic = LS.ClientID_CH_tblClientBasic,
                               ScreenName = LS.ScreenName,
                               ControlName=LS.ControlName
                           };
                lstSetting = data.AsQueryable().ToList();
            }

            return lstSetting;
        }

        /// <summary>
        /// This method is used to get the records from database by table name 
        /// </summary>
        /// <param name="Search">Search string</param>
        /// <param name="ListCode">ListCode string</param>
        /// <param name="jtStartIndex">JTable StartIndex</param>
        /// <param name="jtPageSize">JTable PageSize</param>
        /// <param name="jtSorting">JTable Sorting</param>        
        /// <param name="recordCount">Count of the Records</param>
        /// <returns>List<ListSetting></returns>
        public List<ListSetting> GetAllListSettingsPaging(int clientId, string Search, string ListCode, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities pidevcontext = new pidevEntities())
            {

                // Filters by list code and client, then loads all matches into memory before
                // searching and paging.
                List<ListSetting> lstListSettings = pidevcontext.ListSettings.OrderBy(a => a.ColumnName).Where(a =>  a.ListCode == ListCode && a.ClientID_CH_tblClientBasic == clientId).ToList();

                // Throws if Search is null; whitespace alone counts as no search.
                if (Search.Trim() != string.Empty)
                {
                    // Throws if ColumnName or ColumnHeader_Key is null on any row; nullable
                    // ColumnGroup and SortOrder become empty strings through Convert.ToString.
                    lstListSettings = lstListSettings.Where(a => a.ColumnName.ToLower().Contains(Search.ToLower()) ||
                                                                Convert.ToString(a.ColumnGroup).ToLower().Contains(Search.ToLower()) ||
                                                                Convert.ToString(a.SortOrder).ToLower().Contains(Search.ToLower()) ||
                                                                a.ColumnHeader_Key.ToLower().Contains(Search.ToLower())).Select(a => a).OrderBy(a => a.ColumnName).ToList();
                }

                // Only "Description ASC" and "Description DESC" are recognized, and both sort by
                // ColumnName; any other value sorts ascending by ColumnName.
                switch (jtSorting)
                {
                    case "Description ASC":
                        lstListSettings = lstListSettings.OrderBy(a => a.ColumnName).ToList();
                        break;
                    case "Description DESC":
                        lstListSettings = lstListSettings.OrderByDescending(a => a.ColumnName).ToList();
                        break;
                    default:
                        lstListSettings = lstListSettings.OrderBy(a => a.ColumnName).ToList();
                        break;
                }

                RecordCount = lstListSettings.Count();

                // jtStartIndex is a row offset, and RecordCount above is the total before paging.
                return lstListSettings.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// This method is used to get records by list settings
        /// </summary>
        /// <param name="id">List Settings id</param>
        /// <returns>List Setting</returns>
        public ListSetting GetListSettingsById(long id)
        {
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                ListSetting objListSettings = pidevcontext.ListSettings.Where(a => a.ID == id).FirstOrDefault();
                return objListSettings;
            }
        }

        /// <summary>
        /// This method is used to add a record to database 
        /// </summary>
        /// <param name="objListSettings">ListSettings Entity</param>
        /// <returns>long ID of the last posted record</returns>
        public long InsertData(ListSetting objListSettings)
        {
            this.Add(objListSettings);
            return objListSettings.ID;
        }

        /// <summary>
        /// This method is used to update a record to database 
        /// </summary>
        /// <param name="objListSettings">ListSetting Entity</param>
        /// <returns>long ID of the last posted record</returns>
        public long UpdateData(ListSetting objListSettings)
        {
            this.Update(objListSettings);
            return objListSettings.ID;
        }

        /// <summary>
        /// This method is used to delete the record from DB
        /// </summary>
        /// <param name="id">List settings master id</param>
        public void DeleteListSettings(long id)
        {
            ListSetting objListSettings = new ListSetting();
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                // Matches on ID_ListSettingsMaster, not ID, and takes only the first such row;
                // other rows under the same master stay.
                objListSettings = pidevcontext.ListSettings.Where(ls => ls.ID_ListSettingsMaster == id).FirstOrDefault();

            }

            // Runs after the context is disposed, so Remove gets a detached entity, or null when
            // nothing matched.
            this.Remove(objListSettings);
        }

        /// <summary>
        /// This method is used to get ListSettingsMaster id by code
        /// </summary>
        /// <param name="code">Code</param>
        public long GetListSettingsMastersIdByCode(string code)
        {
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                // Returns 0 when no master has this code, as the default of long.
                long id = pidevcontext.ListSettingsMasters.Where(a => a.Code== code).Select(a => a.ID).FirstOrDefault();
                return id;

            }

        }

        #region Duplicate Recordss

        /// <summary>
        /// Check duplicate records by column name , column header key
        /// </summary>
        /// <param name="ID">List setting ID </param>
        /// <param name="listCode">List Code</param>
        /// <param name="columnName">Coulmn Name</param>
        /// <param name="translationKey">Translation Key</param>
        /// <param name="columnOrder">Column Order</param>
        /// <returns>count of matching records</returns>
        public int CheckDuplicateRecords(long ID, string listCode, string columnName, string translationKey, int? columnOrder)
        {
            using (pidevEntities objPilib = new pidevEntities())
            {
                // Counts rows clashing on any one of name, header key or sort order within the
                // list code, ignoring case and surrounding spaces; the client is not filtered. A
                // null columnOrder matches rows whose SortOrder is null.
                return objPilib.ListSettings.Where(a => (a.ColumnName == columnName || a.ColumnHeader_Key == translationKey || a.SortOrder == columnOrder) && (a.ListCode.Trim().ToLower() == listCode.Trim().ToLower()) && a.ID != ID).OrderBy(a => a.ColumnName).Count();
            }
        }

        /// <summary>
        /// Check duplicate column group records
        /// </summary>
        /// <param name="ID">Id</param>
        /// <param name="listCode">List Code</param>
        /// <param name="columnGroup">Column Group</param>
        /// <returns>count of matching records</returns>
        public int CheckDuplicateColumnGroupRecords(long ID, string listCode, int? columnGroup)
        {
            using (pidevEntities objPilib = new pidevEntities())
            {
                // A null columnGroup counts every row in the list with no group.
                return objPilib.ListSettings.Where(a => (a.ColumnGroup == columnGroup) && (a.ListCode.Trim().ToLower() == listCode.Trim().ToLower()) && a.ID != ID).OrderBy(a => a.ColumnGroup).Count();
            }
        }

        #endregion

        #endregion
    }

}
