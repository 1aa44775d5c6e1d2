/*
 * Handles asset master records: reading one as an attribute dictionary or as an AssetMaster,
 * saving from dynamic attribute values or from an AssetMaster, checking references before a
 * delete, deleting, and simple lookups. Persistence goes through the IDLAssets field set in the
 * constructor. Attribute metadata, business vertical ids, brands and translations come from other
 * business classes and BaseBusiness helpers. The attribute-based save and the delete also write a
 * PI_AssetMaster entry through BLFOSyncTables after changing data. Most methods rethrow
 * WebFaultException<ExceptionContainer> and wrap other exceptions with PIException and the method
 * name.
 */
namespace LORLARIA.Business
{
    using Data;
    using Entity;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel.Web;
    using static LORLARIA.Data.BaseData;
    using AttributeFamily = LORLARIA.Data.BaseData.AttributeFamily;

    /// <summary>
    /// This class is used to perform all the business function of asset module
    /// </summary>
    public class BLAssets : BaseBusiness
    {
        /// <summary>
        /// Data access used by every method here except GetProducerByBrandId. It is always a
        /// DLAssets, since it is readonly and only the constructor assigns it.
        /// </summary>
        readonly IDLAssets _idlAssets;

        /// <summary>
        /// Constructor to initialize DATA  layer DLAssets Class object
        /// </summary>
        public BLAssets()
        {
            _idlAssets = new DLAssets();
        }

        /// <summary>
        /// Loads the asset, turns its properties into a dictionary, then renames the keys to
        /// dynamic attribute names using the Basic attribute list for attFamily. clientId,
        /// languageId and verticalId are used only for that attribute lookup. When no asset exists,
        /// the empty dictionary still goes through the conversion.
        /// </summary>
        public Dictionary<string, object> GetAssetbyId(int clientId, int languageId, int verticalId, AttributeFamily attFamily, long id)
        {
            try
            {
                PI_AssetMaster o_PI_AssetMaster = new PI_AssetMaster();
                Dictionary<string, object> dictAttr = new Dictionary<string, object>();
                o_PI_AssetMaster = _idlAssets.GetAssetbyId(id);
                if (o_PI_AssetMaster != null)
                {
                    // Only a found asset fills the dictionary; otherwise it stays empty.
                    dictAttr = _idlAssets.AssignEntityToDictionary(o_PI_AssetMaster);
                }

                BLAttributes obj = new BLAttributes();
                AttributeList objAttribute = new AttributeList();
                // Requests Basic column attributes for the caller's family, with the same trailing
                // 0, 0, true arguments that SaveAssets uses for AssetMaster.
                objAttribute = obj.GetAttributeList(clientId, languageId, verticalId, attFamily, AttributeColumnType.Basic, 0, 0, true);

                //Convert Column Names to DynamicAttribute Names
                return ConvertDynamicAttributeColumn(dictAttr, objAttribute);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAssetbyId");
            }
        }

        /// <summary>
        /// This function is used to get asset details by Id.
        /// </summary>
        /// <param name="id">Id of asset</param>
        /// <returns>Return asset object</returns>
        public AssetMaster GetAssetDetailsbyId(long id)
        {
            try
            {
                PI_AssetMaster o_pi_AssetMaster = new PI_AssetMaster();
                AssetMaster AssetMaster = new AssetMaster();
                // A missing asset leaves the new AssetMaster at its defaults, so callers get an
                // empty object rather than null.
                o_pi_AssetMaster = _idlAssets.GetAssetbyId(id);
                if (o_pi_AssetMaster != null)
                {
                    // Only these ten fields are copied. Brand, vertical, creation stamps and the
                    // URL fields stay at their defaults here, even though SaveAssetMaster writes
                    // them.
                    AssetMaster.ID = o_pi_AssetMaster.ID;
                    AssetMaster.Active = o_pi_AssetMaster.Active;
                    AssetMaster.Code = o_pi_AssetMaster.Code;
                    AssetMaster.Description = o_pi_AssetMaster.Description;
                    AssetMaster.ID_PI_AssetCategory = o_pi_AssetMaster.ID_PI_AssetCategory;
                    AssetMaster.ImagePath = o_pi_AssetMaster.ImagePath;
                    AssetMaster.ID_PI_Entity = o_pi_AssetMaster.ID_PI_Entity;
                    AssetMaster.ID_PI_Establishment = o_pi_AssetMaster.ID_PI_Establishment;
                    AssetMaster.PriceFork = o_pi_AssetMaster.PriceFork;
                    AssetMaster.Segments = o_pi_AssetMaster.Segments;
                }
                return AssetMaster;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAssetDetailsbyId");
            }
        }

        /// <summary>
        /// Saves an asset from dynamic attribute values and returns its ID, or 0 when
        /// ValidateBaseEntity rejects the input. The order matters: keys are renamed to column
        /// names before the entity is built, zero references become null, and the stored row is
        /// read for its creation stamps. Add or Update then runs, followed by the brand link and
        /// the sync entry.
        /// </summary>
        public long SaveAssets(int clientId, int languageId, int verticalId, int UserId, List<CustomDictionary> lstBaseAttributeValues)
        {
            try
            {
                if (ValidateBaseEntity(clientId, languageId, verticalId, AttributeFamily.AssetMaster, lstBaseAttributeValues, 0))
                {
                    PI_AssetMaster o_PI_AssetMaster = new PI_AssetMaster();

                    //Coverts Dynamic Attribute Name to Column Name
                    BLAttributes obj = new BLAttributes();
                    AttributeList objAttribute = new AttributeList();
                    objAttribute = obj.GetAttributeList(clientId, languageId, verticalId, AttributeFamily.AssetMaster, AttributeColumnType.Basic, 0, 0, true);
                    //Convert Dynamic Attribute to Column Names
                    foreach (var col in lstBaseAttributeValues)
                    {
                        // Each incoming key is matched against an attribute's ColumnName and
                        // replaced by its ColumnName_Text. Keys with no match pass through
                        // unchanged. The items are changed in place, so the caller's list also
                        // ends up with the renamed keys.
                        LORLARIA.Entity.Attribute attribute = objAttribute.lstAttribute.Find(a => a.ColumnName == col.Key);
                        if (attribute != null)
                            col.Key = attribute.ColumnName_Text;
                    }

                    o_PI_AssetMaster = _idlAssets.AssignCustomDictionaryToEntity(o_PI_AssetMaster, lstBaseAttributeValues);

                    // A category is required. A value of zero or less aborts with a translated
                    // message before anything is written.
                    if (o_PI_AssetMaster.ID_PI_AssetCategory <= 0)
                        throw CH.Business.ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_SelectAssetType", "Please Select Asset category"), "SaveAssets");

                    // Zero is turned into null for these nullable references, so a 0 from the
                    // attribute values is stored as no reference.
                    if (o_PI_AssetMaster.ID_PI_Entity == 0)
                        o_PI_AssetMaster.ID_PI_Entity = null;

                    if (o_PI_AssetMaster.ID_PI_Establishment == 0)
                        o_PI_AssetMaster.ID_PI_Establishment = null;

                    if (o_PI_AssetMaster.ID_BusinessVerticals == 0)
                        o_PI_AssetMaster.ID_BusinessVerticals = null;

                    

                    PI_AssetMaster oupdatePI_ControlType = new PI_AssetMaster();
                    // Reads the stored row so an update can carry over its CreatedDate and
                    // CreatedUserId. For a new asset with ID 0, this result is not used.
                    oupdatePI_ControlType = _idlAssets.GetAssetbyId(o_PI_AssetMaster.ID);
                    // The vertical id is always resolved from clientId and verticalId, replacing
                    // whatever the attribute values supplied.
                    o_PI_AssetMaster.ID_BusinessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

                    // An ID above zero means an existing asset. Creation stamps are kept from the
                    // stored row, and modification stamps are set from UserId and the client's
                    // current time.
                    if (o_PI_AssetMaster.ID > 0)
                    {
                        o_PI_AssetMaster.CreatedDate = oupdatePI_ControlType.CreatedDate;
                        o_PI_AssetMaster.CreatedUserId = oupdatePI_ControlType.CreatedUserId;
                        o_PI_AssetMaster.ModifiedDate = GetCurrentDateTime(clientId);
                        o_PI_AssetMaster.ModifiedUserId = UserId;
                        _idlAssets.Update(o_PI_AssetMaster);
                    }
                    else
                    {
                        // A new asset gets only creation stamps; its modified fields keep whatever
                        // the attribute values set.
                        o_PI_AssetMaster.CreatedDate = GetCurrentDateTime(clientId);
                        o_PI_AssetMaster.CreatedUserId = UserId;
                       _idlAssets.Add(o_PI_AssetMaster);
                    }

                    BLBrand objBrand = new BLBrand();
                    // A missing brand or entity reference is passed as 0.
                    objBrand.UpdateBrandEntity(o_PI_AssetMaster.ID_PI_Brand ?? 0, o_PI_AssetMaster.ID_PI_Entity ?? 0);

                    // Writes a sync entry for the PI_AssetMaster table under the AssetsMaster
                    // code. It uses dbId 0, not the saved asset's ID.
                    CH.Business.BLFOSyncTables objFO = new CH.Business.BLFOSyncTables();
                    objFO.dbId = 0;
                    objFO.dbTableName = "PI_AssetMaster";
                    objFO.dbTableCode = CH.Business.BLFOSyncTables.enmSyncTables.AssetsMaster.ToString();
                    objFO.dbReferenceId = (int)CH.Business.BLFOSyncTables.enmSyncTables.AssetsMaster;
                    objFO.SaveFO_SyncTables(0, objFO);

                    return o_PI_AssetMaster.ID;
                }
                return 0;
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException e)
            {
                // Entity Framework validation errors are rethrown unwrapped. This catch comes
                // before the general catch, which would otherwise wrap them.
                throw e;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveAssets");
            }
        }

        /// <summary>
        /// Checks inspection, contract-asset and asset-seal references, in that order. It throws a
        /// translated PIException at the first nonzero count, so it returns true when none is found
        /// and never returns false.
        /// </summary>
        public bool CheckAssetsDependencyRecords(int clientId, int verticalId, int languageId, int id)
        {
            try
            {
                if (_idlAssets.CheckInspectionAssetsDependencyRecordCount(id) > 0)
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_InspectionAssetsDependency", "Record used in Inspection. Unable to delete"), "CheckAssetsDependencyRecords");

                if (_idlAssets.CheckContractAssetsDependencyRecordCount(id) > 0)
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ContractAssetsDependency", "Record used in Contract Assets. Unable to delete"), "CheckAssetsDependencyRecords");

                if (_idlAssets.CheckAssetSealsDependencyRecordCount(id) > 0)
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_AssetSealsDependency", "Record used in Asset Seals. Unable to delete"), "CheckAssetsDependencyRecords");

                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "CheckAssetsDependencyRecords");
            }
        }
        
        /// <summary>
        /// Returns true whether or not anything was removed. An id of 0 or below, or an unknown id,
        /// skips both the removal and the sync entry. This method does not call
        /// CheckAssetsDependencyRecords itself.
        /// </summary>
        public bool DeleteAsset(long id)
        {
            try
            {
                if (id > 0)
                {
                    PI_AssetMaster oPI_AssetMaster = new PI_AssetMaster();
                    oPI_AssetMaster = _idlAssets.GetAssetbyId(id);
                    if (oPI_AssetMaster != null)
                    {
                        _idlAssets.Remove(oPI_AssetMaster);

                        // The sync entry is written only after Remove returns without throwing.
                        CH.Business.BLFOSyncTables objFO = new CH.Business.BLFOSyncTables();
                        objFO.dbId = 0;
                        objFO.dbTableName = "PI_AssetMaster";
                        objFO.dbTableCode = CH.Business.BLFOSyncTables.enmSyncTables.AssetsMaster.ToString();
                        objFO.dbReferenceId = (int)CH.Business.BLFOSyncTables.enmSyncTables.AssetsMaster;
                        objFO.SaveFO_SyncTables(0, objFO);
                    }
                }
                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteAsset");
            }
        }

        /// <summary>
        /// Saves from a typed AssetMaster and returns the entity's ID after UpdateData or
        /// InsertData. Unlike SaveAssets, it writes no sync entry and makes no brand update.
        /// </summary>
        public long SaveAssetMaster(AssetMaster objAssetCategory)
        {
            try
            {
                // Description and Code must be non-blank after trimming. A null value throws
                // NullReferenceException, which the general catch wraps.
                if (objAssetCategory.Description.Trim() == string.Empty || objAssetCategory.Code.Trim() == string.Empty)
                {
                    throw CH.Business.ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveAssetMaster");
                }
                long ID_BusinessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(objAssetCategory.ClientID, objAssetCategory.VerticalID);

                // Starts from the stored row, so properties not assigned below, such as ImagePath
                // and ID_PI_Establishment, keep their stored values. When no row is found, a new
                // entity is filled instead.
                PI_AssetMaster oPI_AssetMaster = _idlAssets.GetAssetbyId(objAssetCategory.ID);
                if (oPI_AssetMaster == null)
                    oPI_AssetMaster = new PI_AssetMaster();

                oPI_AssetMaster.ID = objAssetCategory.ID;
                oPI_AssetMaster.ID_PI_Entity = objAssetCategory.ID_PI_Entity;
                oPI_AssetMaster.Description = objAssetCategory.Description;
                oPI_AssetMaster.ID_PI_AssetCategory = objAssetCategory.ID_PI_AssetCategory;
                oPI_AssetMaster.ID_BusinessVerticals = ID_BusinessVerticals;
                oPI_AssetMaster.Code = objAssetCategory.Code;
                oPI_AssetMaster.Active = objAssetCategory.Active;
                // Creation stamps come from the caller here, not from the stored row as in
                // SaveAssets.
                oPI_AssetMaster.CreatedDate = objAssetCategory.CreatedDate;
                oPI_AssetMaster.CreatedUserId = objAssetCategory.CreatedUserId;
                oPI_AssetMaster.ID_PI_Brand = objAssetCategory.ID_PI_Brand;

                oPI_AssetMaster.PriceFork = objAssetCategory.PriceFork;
                oPI_AssetMaster.Segments = objAssetCategory.Segments;
                oPI_AssetMaster.URLProductPicture = objAssetCategory.URLProductPicture;
                oPI_AssetMaster.URLProductSheet = objAssetCategory.URLProductSheet;
                
                // The caller's ID decides the path: above zero updates, otherwise inserts.
                if (oPI_AssetMaster.ID > 0)
                {
                    _idlAssets.UpdateData(oPI_AssetMaster);
                }
                else
                {
                    _idlAssets.InsertData(oPI_AssetMaster);
                }
                return oPI_AssetMaster.ID;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveAssetMaster");
            }
        }

   
        public List<LORLARIA.Entity.Lookup> GetAllAssetsbyAgendamentor(long AgendamentorId)
        {
            try
            {
              
                // Projects each asset to a Lookup holding its ID and Description.
                return _idlAssets.GetAllAssetsbyAgendamentor(AgendamentorId)
                    .Select(a => new LORLARIA.Entity.Lookup()
                    {
                        Value = a.ID,
                        Description = a.Description
                    })
                   .ToList();
              
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllAssetsbyAgendamentor");
            }
        }

        public LORLARIA.Entity.Brand GetProducerByBrandId(long brandId)
        {
            // Delegates to BLBrand without the try/catch used elsewhere, so exceptions reach the
            // caller unwrapped.
            BLBrand blBrand = new BLBrand();
            return (blBrand.GetProducerByBrandId(brandId));
        }

        public object GetAssetDetailsbyAssetmaster(long AssetSealID)
        {
            // Returns the data layer's object as it is, also without exception wrapping.
            return _idlAssets.GetAssetDetailsbyAssetmaster(AssetSealID);
        }
    }
}
