/*
 * Maps asset categories between the data layer's PI_AssetCategory rows and the AssetCategory
 * entity for listing, single lookup, save, import-save and delete. Each call turns the client and
 * vertical pair into a business vertical id through BLBusinessVerticals before reading or writing,
 * so categories are scoped per business vertical. Every write path that changes the table then
 * saves a BLFOSyncTables entry naming PI_AssetCategory. Every public method rethrows a
 * WebFaultException<ExceptionContainer> as it stands and wraps any other exception with
 * ExceptionContainer.PIException and its own method name.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLAssetCategory : BaseBusiness
    {
        /// <summary>
        /// Data-layer gateway shared by every method, typed as the interface but always filled by
        /// the constructor.
        /// </summary>
        private readonly IDLPIAssetCategory _IDLPIAssetCategory;

        /// <summary>
        /// Creates the concrete DLPIAssetCategory directly, so each BLAssetCategory instance has
        /// its own data-layer object.
        /// </summary>
        public BLAssetCategory()
        {
            _IDLPIAssetCategory = new DLPIAssetCategory();
        }

        /// <summary>
        /// Returns one page of categories; paging, search and sort arguments pass straight through
        /// to the data layer, which also fills RecordCount by reference.
        /// </summary>
        public List<AssetCategory> GetAllAssetCategoryPaging(int ClientID, long VerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                var BLBusinessVerticals = new BLBusinessVerticals();
                // The data layer filters by business vertical id, not by the raw ClientID and
                // VerticalId.
                long businessVerticalId = BLBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
                return (from a in _IDLPIAssetCategory.GetAllAssetCategoryPaging(businessVerticalId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                        select new AssetCategory
                        {
                            // Audit fields change names here: CreatedDate becomes CreationDate and
                            // CreatedUserId becomes CreatorUserId.
                            ID = a.ID,
                            Code = a.Code,
                            Description = a.Description,
                            Active = a.Active,

                            CreationDate = a.CreatedDate,
                            CreatorUserId = a.CreatedUserId,
                            ModifiedDate = a.ModifiedDate,
                            ModifierUserId = a.ModifiedUserId,
                        }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {
                // Any failure that is not already a WebFaultException<ExceptionContainer>,
                // including errors from the vertical lookup, is wrapped with this method name.
                throw ExceptionContainer.PIException(ex, "GetAllAssetCategoryPaging");
            }

        }

        public AssetCategory GetAssetCategorybyID(int ID)
        {
            try
            {
                // Zero or negative ids are rejected before the data layer is called.
                if (ID > 0)
                {
                    // The row is read and mapped to an AssetCategory without a null check; any
                    // exception this raises goes to the general catch below.
                    PI_AssetCategory objPI_AssetCategory = _IDLPIAssetCategory.GetAssetCategorybyID(ID);
                    return new AssetCategory
                    {
                        ID = objPI_AssetCategory.ID,
                        Code = objPI_AssetCategory.Code,
                        Description = objPI_AssetCategory.Description,
                        Active = objPI_AssetCategory.Active,

                        CreatorUserId = objPI_AssetCategory.CreatedUserId,
                        CreationDate = objPI_AssetCategory.CreatedDate,

                        ModifierUserId = objPI_AssetCategory.ModifiedUserId,
                        ModifiedDate = objPI_AssetCategory.ModifiedDate

                    };
                }
                else

                    throw ExceptionContainer.PIException("Invalid AssetCategory ID", "GetAssetCategorybyID");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {

                throw ExceptionContainer.PIException(ex, "GetAssetCategorybyID");
            }
        }

        /// <summary>
        /// Validates, then updates when the incoming ID is above zero or inserts otherwise, and
        /// returns the ID held on the data-layer object after the write.
        /// </summary>
        public long SaveAssetCategory(int ClientID, int languageId, int VerticalId, int userId, AssetCategory objAssetCategory)
        {
            try
            {
                // A description of only spaces trims to empty and is rejected; a null Description
                // makes Trim throw, and the general catch wraps that.
                if (objAssetCategory.Description.Trim() == string.Empty)
                {
                    // The message is looked up for this client, vertical and language, with the
                    // English text as the fallback.
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalId, languageId, "Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveAssetCategory");
                }

                // Any count above zero from the data layer stops the save before anything is
                // written.
                if (_IDLPIAssetCategory.CheckDuplicateRecords(objAssetCategory.ID, objAssetCategory.Code, objAssetCategory.Description)>0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalId, languageId, "Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveAssetCategory");
                }
                PI_AssetCategory objPI_AssetCategory = _IDLPIAssetCategory.GetAssetCategorybyID(objAssetCategory.ID);

                // When no row is found for the ID, for example ID 0, a new object is built so both
                // branches below can share the same field copying.
                if (objPI_AssetCategory == null)
                    objPI_AssetCategory = new PI_AssetCategory();

              var BLBusinessVerticals = new BLBusinessVerticals();
                long businessVerticalId= BLBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
                // The caller's ID decides the branch below; an ID of 0 leads to InsertData even if
                // a row was returned above.
                objPI_AssetCategory.ID = objAssetCategory.ID;
                objPI_AssetCategory.Description = objAssetCategory.Description;
                objPI_AssetCategory.ID_BusinessVerticals = businessVerticalId;
                objPI_AssetCategory.Code = objAssetCategory.Code;
                objPI_AssetCategory.Active = objAssetCategory.Active;

                // Only the Modified fields are set on update and only the Created fields on
                // insert, so an update keeps the stored creation audit values of the fetched row.
                if (objPI_AssetCategory.ID > 0)
                {
                    objPI_AssetCategory.ModifiedDate = DateTime.Now;
                    objPI_AssetCategory.ModifiedUserId = userId;
                    _IDLPIAssetCategory.Update(objPI_AssetCategory);
                }
                else
                {
                    objPI_AssetCategory.CreatedDate = DateTime.Now;
                    objPI_AssetCategory.CreatedUserId = userId;

                    _IDLPIAssetCategory.InsertData(objPI_AssetCategory);

                }

          

                // After a successful insert or update, a sync entry is saved with dbReferenceId
                // set to the enum value of PI_AssetCategory.
                BLFOSyncTables objFOSyncTable = new BLFOSyncTables();
                objFOSyncTable.dbId = 0;
                objFOSyncTable.dbTableName = "PI_AssetCategory";
                objFOSyncTable.dbTableCode = BLFOSyncTables.enmSyncTables.PI_AssetCategory.ToString();
                objFOSyncTable.dbReferenceId = (Int32)BLFOSyncTables.enmSyncTables.PI_AssetCategory;
                objFOSyncTable.SaveFO_SyncTables(0, objFOSyncTable);

                return objPI_AssetCategory.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {

                throw ExceptionContainer.PIException(ex, "SaveAssetCategory");
            }
        }

        /// <summary>
        /// Deletes only when CheckDependencyRecords returns 0; otherwise it throws the dependency
        /// message and leaves the row in place.
        /// </summary>
        public bool DeleteAssetCategory(int ID)
        {
            try
            {

                if (_IDLPIAssetCategory.CheckDependencyRecords(ID) == 0)
                {
                    PI_AssetCategory objPI_AssetCategory = new PI_AssetCategory();
                    // The result of this lookup replaces the object created on the line above.
                    objPI_AssetCategory = _IDLPIAssetCategory.GetAssetCategorybyID(ID);

                    if (objPI_AssetCategory != null)
                    {
                        // The sync entry is saved only after Remove returns, so a failed removal
                        // records no sync entry.
                        _IDLPIAssetCategory.Remove(objPI_AssetCategory);

                        BLFOSyncTables objFOSyncTable = new BLFOSyncTables();
                        objFOSyncTable.dbId = 0;
                        objFOSyncTable.dbTableName = "PI_AssetCategory";
                        objFOSyncTable.dbTableCode = BLFOSyncTables.enmSyncTables.PI_AssetCategory.ToString();
                        objFOSyncTable.dbReferenceId = (Int32)BLFOSyncTables.enmSyncTables.PI_AssetCategory;
                        objFOSyncTable.SaveFO_SyncTables(0, objFOSyncTable);
                        

                        return true;
                    }
                    else
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteAssetCategory");
                }
                else
                {
                    // These messages use Translation.GetString without client, vertical or
                    // language, unlike the save methods.
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteAssetCategory");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {

                throw ExceptionContainer.PIException(ex, "DeleteAssetCategory");
            }
        }

        /// <summary>
        /// Works like SaveAssetCategory, but does not call CheckDuplicateRecords, and on insert
        /// replaces Code with the new id.
        /// </summary>
        public long SaveAssetCategoryForImport(int ClientID, int languageId, int VerticalId, int userId, AssetCategory objAssetCategory)
        {
            try
            {
                if (objAssetCategory.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalId, languageId, "Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveAssetCategory");
                }
                // Same lookup-or-new step as in SaveAssetCategory, so an ID of 0 gives a new
                // object.
                PI_AssetCategory objPI_AssetCategory = _IDLPIAssetCategory.GetAssetCategorybyID(objAssetCategory.ID);

                if (objPI_AssetCategory == null)
                    objPI_AssetCategory = new PI_AssetCategory();

                var BLBusinessVerticals = new BLBusinessVerticals();
                long businessVerticalId = BLBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
                objPI_AssetCategory.ID = objAssetCategory.ID;
                objPI_AssetCategory.Description = objAssetCategory.Description;
                objPI_AssetCategory.ID_BusinessVerticals = businessVerticalId;
                objPI_AssetCategory.Code = objAssetCategory.Code;
                objPI_AssetCategory.Active = objAssetCategory.Active;

                if (objPI_AssetCategory.ID > 0)
                {
                    objPI_AssetCategory.ModifiedDate = DateTime.Now;
                    objPI_AssetCategory.ModifiedUserId = userId;
                    _IDLPIAssetCategory.Update(objPI_AssetCategory);
                }
                else
                {
                    objPI_AssetCategory.CreatedDate = DateTime.Now;
                    objPI_AssetCategory.CreatedUserId = userId;
                    // Inserting is a two-step write: the id returned by InsertData becomes the
                    // Code, for example 42 gives Code "42", and a second Update stores it.
                    long id=_IDLPIAssetCategory.InsertData(objPI_AssetCategory);
                    objPI_AssetCategory.Code = Convert.ToString(id);
                    _IDLPIAssetCategory.Update(objPI_AssetCategory);

                }
                BLFOSyncTables objFOSyncTable = new BLFOSyncTables();
                objFOSyncTable.dbId = 0;
                objFOSyncTable.dbTableName = "PI_AssetCategory";
                objFOSyncTable.dbTableCode = BLFOSyncTables.enmSyncTables.PI_AssetCategory.ToString();
                // Here dbReferenceId is the category's own ID, not the enum value used by
                // SaveAssetCategory and DeleteAssetCategory.
                objFOSyncTable.dbReferenceId = objPI_AssetCategory.ID;
                objFOSyncTable.SaveFO_SyncTables(0, objFOSyncTable);
                
                return objPI_AssetCategory.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {

                throw ExceptionContainer.PIException(ex, "SaveAssetCategoryForImport");
            }
        }
    }
}
