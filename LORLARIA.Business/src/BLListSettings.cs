/*
 * Handles list-column settings. Through IDLListSettings it reads them with translated headers,
 * pages them, and loads, saves and deletes single settings; it also lists the column names that a
 * given list query produces. The read methods call the data layer and then fill ColumnHeader_Text
 * on each item using the inherited GetTranslationString. SaveListSettings runs the duplicate and
 * column-group checks, resolves the master ID from a code, and picks update or insert from the ID,
 * taking audit times from the separate getDate instance. GetColumnsByList works differently: it
 * runs the actual list query through ADO connection classes and turns the column names of the
 * result table into selectable options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
    public class BLListSettings : BaseBusiness
    {
        /// <summary>
        /// Data-layer instance set once in the constructor and used by every settings method except
        /// GetColumnsByList.
        /// </summary>
        private readonly IDLListSettings _dlListSetting;
        /// <summary>
        /// Supplies the client-specific current time for the audit stamps in SaveListSettings.
        /// </summary>
        BaseBusiness getDate = new BaseBusiness();
        public BLListSettings()
            : base()
        {
            _dlListSetting = new DLListSettings();
        }

        /// <summary>
        /// Returns the column settings for a list code, extended by an attributes-family suffix
        /// when one is given, with each header translated for the client, vertical and language.
        /// </summary>
        public List<ListSettings> GetListSettings(int clientId, int languageId, int verticalId, string listCode, long attributesFamilyId)
        {
            try
            {
                // A positive family ID is appended with an underscore, so code X with family 12 is
                // looked up as X_12; zero or below leaves the code unchanged.
                if (attributesFamilyId > 0)
                {
                    listCode += "_" + attributesFamilyId.ToString();
                }

                List<ListSettings> listItems = new List<ListSettings>();
                // The data layer's result replaces the empty list created above, so only that
                // result is returned.
                listItems =  _dlListSetting.GetListSettings(clientId, languageId, verticalId, listCode);

                foreach (var ls in listItems)
                {
                    // Each header key is translated with an empty string as the fallback argument,
                    // and the text is written back onto the same object that is returned.
                    ls.ColumnHeader_Text = GetTranslationString(clientId, verticalId, languageId, ls.ColumnHeader_Key, "");
                }
                return listItems;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetListSettings");
            }
        }

        /// <summary>
        /// Function to get the list settings of a list with translated column headers
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="listCode"></param>
        /// <returns></returns>
        public List<ListSettings> GetListSettingsPaging(int clientId, int languageId, int verticalId, string listCode)
        {
            try
            {
                // Same steps as GetListSettings, except that listCode is used exactly as given,
                // with no family suffix.
                List<ListSettings> listItems = new List<ListSettings>();
                listItems = _dlListSetting.GetListSettings(clientId, languageId, verticalId, listCode);

                foreach (var ls in listItems)
                {
                    ls.ColumnHeader_Text = GetTranslationString(clientId, verticalId, languageId, ls.ColumnHeader_Key, "");
                }
                return listItems;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetListSettingsPaging");
            }
        }

        /// <summary>
        /// Function to get all the list settings for the fetched condition
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="Search"></param>
        /// <param name="ListCode"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<ListSettings> GetAllListSettingsPaging(int clientId, string Search, string ListCode, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // All search, paging and sort arguments are passed to the data layer, which sets
                // RecordCount. Each row is copied into a new ListSettings holding only the ID,
                // column name, list code, header key, group and sort order.
                return (from a in _dlListSetting.GetAllListSettingsPaging(clientId, Search, ListCode, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                        select new ListSettings
                        {
                            ID = a.ID,
                            ColumnName = a.ColumnName,
                            ListCode = a.ListCode,
                            ColumnHeader_Key = a.ColumnHeader_Key,
                            ColumnGroup = a.ColumnGroup,
                            SortOrder = a.SortOrder
                        }).ToList<ListSettings>();
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllListSettingsPaging");
            }
        }

        /// <summary>
        /// Function to Get the particular list setting based on the id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ListSettings GetListSettingsById(int ID)
        {
            try
            {
                // An ID of zero or below raises an "Invalid ListSettings ID" fault without
                // touching the database.
                if (ID > 0)
                {
                    ListSetting listSettings = _dlListSetting.GetListSettingsById(ID);
                    return new ListSettings
                    {
                        ID = listSettings.ID,
                        ListCode = listSettings.ListCode,
                        ColumnName = listSettings.ColumnName,
                        ColumnHeader_Key = listSettings.ColumnHeader_Key,
                        ColumnGroup = listSettings.ColumnGroup,
                        SortOrder = listSettings.SortOrder,
                        ClientID_CH_tblClientBasic = listSettings.ClientID_CH_tblClientBasic,
                        ID_ListSettingsMaster = listSettings.ID_ListSettingsMaster
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid ListSettings ID", "GetListSettingsById");
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetListSettingsById");
            }
        }

        /// <summary>
        /// Function to Save the list setting into the database
        /// </summary>
        /// <param name="objListSettings"></param>
        /// <returns></returns>
        public long SaveListSettings(ListSettings objListSettings)
        {
            try
            {
                // The duplicate check takes the ID, list code, column name, header key and sort
                // order; any positive count stops the save with the translated duplicate message.
                if (_dlListSetting.CheckDuplicateRecords(objListSettings.ID, objListSettings.ListCode, objListSettings.ColumnName, objListSettings.ColumnHeader_Key,objListSettings.SortOrder) > 0)
                {
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveListSettings");
                }
                else
                {
                    // The column-group limit applies only when the list code contains "MOB"; other
                    // codes skip it.
                    if (objListSettings.ListCode.Contains("MOB"))
                    {
                        // A count of exactly 3 rejects the save, so a group that already reports
                        // three columns cannot take this one.
                        if (_dlListSetting.CheckDuplicateColumnGroupRecords(objListSettings.ID, objListSettings.ListCode, objListSettings.ColumnGroup) == 3)
                        {
                            throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_ColumnGroupContainsThreeColumns", "Column Group can contains only 3 columns..!"), "SaveListSettings");
                        }
                    }
                }
                // Loading the stored row first keeps its existing audit fields on update, since
                // only the modifier pair is overwritten there.
                ListSetting listSettings = _dlListSetting.GetListSettingsById(objListSettings.ID);
                // The master ID is looked up from objListSettings.code rather than from ListCode,
                // and is stored on the row below.
                long id_Master = _dlListSetting.GetListSettingsMastersIdByCode(objListSettings.code);

                if (listSettings == null)
                {
                    listSettings = new ListSetting();
                }
                listSettings.ID = objListSettings.ID;
                listSettings.ListCode = objListSettings.ListCode;
                listSettings.ColumnName = objListSettings.ColumnName;
                listSettings.ColumnHeader_Key = objListSettings.ColumnHeader_Key;
                listSettings.ColumnGroup = objListSettings.ColumnGroup;
                listSettings.SortOrder = objListSettings.SortOrder;
                listSettings.ClientID_CH_tblClientBasic = objListSettings.ClientID_CH_tblClientBasic;
                listSettings.ID_ListSettingsMaster = id_Master;

                

                // A positive ID updates; zero or below inserts.
                if (listSettings.ID > 0)
                {
                    // A null client ID becomes 0 through GetValueOrDefault before getDate is asked
                    // for the current time.
                    listSettings.ModifiedDate = getDate.GetCurrentDateTime(objListSettings.ClientID_CH_tblClientBasic.GetValueOrDefault());
                    listSettings.ModifierUserId = objListSettings.ModifierUserId;
                    _dlListSetting.UpdateData(listSettings);
                }
                else
                {
                    listSettings.CreationDate = getDate.GetCurrentDateTime(objListSettings.ClientID_CH_tblClientBasic.GetValueOrDefault());
                    listSettings.CreatorUserId = objListSettings.CreatorUserId;
                    _dlListSetting.InsertData(listSettings);
                }
                // For an insert, the returned ID is whatever listSettings.ID holds after
                // InsertData.
                return listSettings.ID;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveListSettings");
            }
        }

        /// <summary>
        /// Function to delete the particular list setting based on the id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteListSettingsById(int ID)
        {
            try
            {
                ListSetting lsDoc = new ListSetting();
                // The row is loaded first because Remove takes the entity; a missing row raises
                // the record-not-found fault.
                lsDoc = _dlListSetting.GetListSettingsById(ID);
                if (lsDoc != null)
                {
                    _dlListSetting.Remove(lsDoc);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteListSettingsById");
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception)
            {
                // Any exception other than an existing fault, such as a failure from Remove, is
                // reported with the translated dependency message.
                throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteListSettingsById");
            }
        }

        /// <summary>
        /// Runs the real query behind the chosen list type with the caller's filters and paging,
        /// then returns the column names of the result table as Description/Value pairs. That query
        /// also sets recordCount as a side effect.
        /// </summary>
        public List<ListSettingsType> GetColumnsByList(ListSettings.ListType listId,int clientId, int languageId, int verticalId, int UserID, long entityId, long objectId, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // A new DLADOConnection is created on each call. This method has no try/catch, so
            // query failures reach the caller unwrapped.
            DLADOConnection objConnect = new DLADOConnection();
            DataTable columns = new DataTable();
            List<ListSettingsType> listColumns = new List<ListSettingsType>();
            // The business vertical ID is resolved once, up front, and passed to the object and
            // inspection queries.
            long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
            // Each case follows the same steps: run the query, read the DataTable column names,
            // drop names starting with "hdn", and add each remaining name as both Description and
            // Value. A list type with no case returns an empty list.
            switch (listId)
            {
                case ListSettings.ListType.PROJECTS://Projects

                     List<string> prjColumns = (objConnect.GetAllProject(clientId, languageId, verticalId, UserID, 0, true, StartDate, EndDate, filterCondition, pageSize, pageIndex, out recordCount).Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList());
                     // Names starting with "hdn" are removed so they never appear as options; the
                     // match is case-sensitive.
                     prjColumns.RemoveAll(u => u.StartsWith("hdn"));
                     for (int i=0; i<prjColumns.Count;i++)
                     {
                         listColumns.Add(new ListSettingsType()
                         {
                             Description = prjColumns[i],
                             Value = prjColumns[i]
                         });
                     }
                    break;
                case ListSettings.ListType.OBEJECTS://Project_Objects
                    // The object query takes the business vertical ID and fills recordCount
                    // through an out parameter.
                    List<string> objColumns = (objConnect.GetAllProjectObject(clientId, languageId, verticalId, UserID, 0, 0, true, StartDate, EndDate, filterCondition, pageSize, pageIndex, businessVerticalId, out recordCount,0,0).Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList());
                    objColumns.RemoveAll(u => u.StartsWith("hdn"));
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        listColumns.Add(new ListSettingsType()
                        {
                            Description = objColumns[i],
                            Value = objColumns[i]
                        });
                    }
                    break;
                case ListSettings.ListType.INSPECTIONS://Inspections
                    List<string> inspColumns = (objConnect.GetAllInspectionsList(clientId, languageId, verticalId, UserID, 0, 0,0,0,0,0,true, StartDate, EndDate,false,filterCondition, pageSize, pageIndex, false, "",businessVerticalId,0, out recordCount).Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList());
                    inspColumns.RemoveAll(u => u.StartsWith("hdn"));
                    for (int i = 0; i < inspColumns.Count; i++)
                    {
                        listColumns.Add(new ListSettingsType()
                        {
                            Description = inspColumns[i],
                            Value = inspColumns[i]
                        });
                    }
                    break;
                case ListSettings.ListType.GENERAL_OBJECTS: //General Objects
                    // General objects come from BLADOConnection rather than DLADOConnection, and
                    // their count is passed by ref.
                    BLADOConnection objNonSQL = new BLADOConnection();
                    List<string> genObjColumns = (objNonSQL.GetAllObject(clientId, languageId, verticalId, 0, UserID, 0, 0, StartDate, EndDate, filterCondition, pageSize, pageIndex, ref recordCount,0).Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList());
                    genObjColumns.RemoveAll(u => u.StartsWith("hdn"));
                    for (int i = 0; i < genObjColumns.Count; i++)
                    {
                        listColumns.Add(new ListSettingsType()
                        {
                            Description = genObjColumns[i],
                            Value = genObjColumns[i]
                        });
                    }
                    break;
                case ListSettings.ListType.ENTITES://Entities
                    // Entity columns come from GetAllEntity, with recordCount passed by ref.
                    List<string> entColumns = (objConnect.GetAllEntity(clientId, languageId, verticalId, 0, UserID, filterCondition, pageSize, pageIndex, 0, ref recordCount).Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList());
                    entColumns.RemoveAll(u => u.StartsWith("hdn"));
                    for (int i = 0; i < entColumns.Count; i++)
                    {
                        listColumns.Add(new ListSettingsType()
                        {
                            Description = entColumns[i],
                            Value = entColumns[i]
                        });
                    }
                    break;
            }
            // The order of the options follows the column order of the query's DataTable.
            return listColumns;
        }

    }
}
