/*
 * Manages the link between contracts and assets at the business layer. It reads one link either as
 * a dictionary of attribute values or as a typed object, saves it from either of two input shapes,
 * checks dependencies, deletes, and hands paging and notification queries to the data layer. Every
 * data access goes through the one _IDLContractAssets instance made in the constructor. Each add,
 * update or remove is followed by BLContracts.RefreshContractInternalTables, so contract-side
 * tables are rebuilt after every write. All methods share one error pattern:
 * WebFaultException<ExceptionContainer> is rethrown unchanged, and any other exception is wrapped
 * by ExceptionContainer.PIException with the method's label.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using LORLARIA.TranslationLayer;
using Translation = LORLARIA.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Configuration;
using static LORLARIA.Data.BaseData;
using AttributeFamily = LORLARIA.Data.BaseData.AttributeFamily;

namespace LORLARIA.Business
{
    /// <summary>
    /// Extends BaseBusiness, which supplies ValidateBaseEntity, GetTranslationString,
    /// GetCurrentDateTime and ConvertDynamicAttributeColumn used below.
    /// </summary>
    public class BLContractAssets : BaseBusiness
    {
        /// <summary>
        /// Set only in the constructor, so every method of one instance talks to the same
        /// data-layer object.
        /// </summary>
        private readonly IDLContractAssets _IDLContractAssets;

        public BLContractAssets()
        {
            _IDLContractAssets = new DLContractAssets();
        }

        /// <summary>
        /// Builds the dictionary view of one row. The stored PI_ContractAssets is turned into a
        /// dictionary, the Custom attribute list for the caller's attFamily is loaded, and both are
        /// passed to ConvertDynamicAttributeColumn, whose result is returned.
        /// </summary>
        public Dictionary<string, object> GetContractAssetbyId(int clientId, int languageId, int verticalId, AttributeFamily attFamily, long id)
        {
            try
            {
                PI_ContractAssets objRecord = new PI_ContractAssets();
                Dictionary<string, object> objEntity = new Dictionary<string, object>();
                objRecord = _IDLContractAssets.GetContractAssetbyId(id);
                objEntity = _IDLContractAssets.AssignEntityToDictionary(objRecord);
                BLAttributes objBLAttributes = new BLAttributes();
                AttributeList objAttributeList = new AttributeList();
                objAttributeList = objBLAttributes.GetAttributeList(clientId, languageId, verticalId, attFamily, AttributeColumnType.Custom, 0);
                return ConvertDynamicAttributeColumn(objEntity, objAttributeList);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractAssetbyId");
            }
        }

        /// <summary>
        /// Saves from a list of key/value pairs. It returns 0 when ValidateBaseEntity rejects the
        /// input, so no row is written; otherwise it returns the entity's ID after the write.
        /// </summary>
        public long SaveContractAssets(int clientId, int languageId, int verticalId, int UserId, List<CustomDictionary> lstBaseAttributeValues, long contractId)
        {
            try
            {
                if (ValidateBaseEntity(clientId, languageId, verticalId, AttributeFamily.ContractAssets, lstBaseAttributeValues))
                {
                    PI_ContractAssets objContract = new PI_ContractAssets();
                    BLAttributes objBLAttributes = new BLAttributes();
                    AttributeList objAttributeList = new AttributeList();
                    // The attribute family is fixed to ContractAssets here, unlike the read method
                    // above, which takes it from the caller.
                    objAttributeList = objBLAttributes.GetAttributeList(clientId, languageId, verticalId, AttributeFamily.ContractAssets, AttributeColumnType.Custom, 0);
                    // Renames keys in place before mapping. A key equal to an attribute's
                    // ColumnName becomes that attribute's ColumnName_Text; if Find returns the
                    // first attribute with ColumnName "X" and ColumnName_Text "Y", key "X" becomes
                    // "Y". Keys that match no attribute stay unchanged. The caller's list items
                    // are changed, not copies.
                    foreach (var col in lstBaseAttributeValues)
                    {
                        Entity.Attribute objAttribute = objAttributeList.lstAttribute.Find(a => a.ColumnName == col.Key);
                        if (objAttribute != null) { col.Key = objAttribute.ColumnName_Text; }
                    }
                    objContract = _IDLContractAssets.AssignCustomDictionaryToEntity(objContract, lstBaseAttributeValues);

                    // A null ID_PI_AssetMaster makes the lifted comparison false, so only a stored
                    // value of zero or less raises this message.
                    if (objContract.ID_PI_AssetMaster <= 0)
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_SelectContractType", "Please Select Asset"), "SaveContractAsset");

                    // The row's own ID is sent along with the contract and asset. Any count above
                    // zero stops the save before anything is written.
                    if (_IDLContractAssets.CheckDuplicateRecord(objContract.ID, contractId, objContract.ID_PI_AssetMaster.GetValueOrDefault(0)) > 0)
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_DuplicateContractAsset", "Asset is already added to contract. Please select another asset"), "SaveContractAsset");

                    PI_ContractAssets tmpContractAsset = new PI_ContractAssets();
                    // The stored row is read so that an update can keep its creation stamp.
                    tmpContractAsset = _IDLContractAssets.GetContractAssetbyId(objContract.ID);

                    // The contractId parameter always overrides any contract value that came in
                    // through the dictionary.
                    objContract.ID_PI_ContractMaster = contractId;
                    // A positive ID means update. Creation fields come from the stored row so the
                    // mapped input can't replace them. Timestamps use
                    // GetCurrentDateTime(clientId), not the server clock.
                    if (objContract.ID > 0)
                    {
                        objContract.CreatedDate = tmpContractAsset.CreatedDate;
                        objContract.CreatedUserId = tmpContractAsset.CreatedUserId;
                        objContract.ModifiedDate = GetCurrentDateTime(clientId);
                        objContract.ModifiedUserId = UserId;
                        _IDLContractAssets.Update(objContract);
                    }
                    else
                    {
                        objContract.CreatedDate = GetCurrentDateTime(clientId);
                        objContract.CreatedUserId = UserId;
                        _IDLContractAssets.Add(objContract);
                    }
                    // Runs only after the Add or Update call has returned, so the refresh sees the
                    // new state.
                    new BLContracts().RefreshContractInternalTables();
                    return objContract.ID;
                }
                // Reached only when validation fails. Callers can tell a rejected save by the 0
                // result.
                return 0;
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                throw ex;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveContractAssets");
            }
        }

        /// <summary>
        /// Either returns true or throws; it never returns false. The inspection check runs first,
        /// so a row used in both places reports the inspection message.
        /// </summary>
        public bool CheckContractAssetsDependencyRecords(int clientId, int verticalId, int languageId, int id)
        {
            try
            {
                if (_IDLContractAssets.CheckInspectionAssetDependencyCount(id) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_InspectionAssetDependencyRecords", "Record used in Inspection assets. Unable to delete"), "CheckContractAssetsDependencyRecords");
                if (_IDLContractAssets.CheckServiceCommunicationDependencyCount(id) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_ServiceCommunicationDependencyRecords", "Record used in Service Communication. Unable to delete"), "CheckContractAssetsDependencyRecords");
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckContractAssetsDependencyRecords");
            }
        }


        /// <summary>
        /// Removes a row without any dependency checks. It returns true even when id is zero or
        /// negative or no row is found, so a missing row is not an error here, unlike
        /// DeleteContractAssets.
        /// </summary>
        public bool DeleteContractAsset(long id)
        {
            try
            {
                if (id > 0)
                {
                    PI_ContractAssets tmpContractAsset = new PI_ContractAssets();
                    tmpContractAsset = _IDLContractAssets.GetContractAssetbyId(id);
                    if (tmpContractAsset != null)
                    {
                        _IDLContractAssets.Remove(tmpContractAsset);
                        new BLContracts().RefreshContractInternalTables();
                    }
                }
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteContractAsset");
            }
        }


        /// <summary>
        /// Pass-through paging by contract. RecordCount is passed by reference to the data layer,
        /// which is where any total is set.
        /// </summary>
        public List<Entity.ContractAssets> GetAllContractAssetsPaging(long ContractId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLContractAssets.GetAllContractAssetsPaging(ContractId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllContractAssetsPaging");
            }
        }

        /// <summary>
        /// Same paging pass-through, keyed by brand and contract.
        /// </summary>
        public List<Entity.ContractAssets> GetAllAssetSealForContractPaging(long BrandId, long contractId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLContractAssets.GetAllAssetSealForContractPaging(BrandId, contractId, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllAssetSealForContractPaging");
            }
        }

        /// <summary>
        /// This overload takes a long and returns an int, and it delegates to
        /// GetContractAssetsbyContractID. A non-positive ID raises "Invalid ContractAssets ID"
        /// instead of querying.
        /// </summary>
        public int GetContractAssetbyId(long ID)
        {
            try
            {
                if (ID > 0)
                    return _IDLContractAssets.GetContractAssetsbyContractID(ID);
                throw ExceptionContainer.PIException("Invalid ContractAssets ID", "GetContractAssetbyId");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractAssetsbyID");
            }
        }


        /// <summary>
        /// Returns the typed object with two derived dates filled in for display. These values are
        /// set only on the returned object and are not saved.
        /// </summary>
        public Entity.ContractAssets GetContractAssetsbyID(long ID)
        {
            try
            {
                if (ID > 0)
                {
                    Entity.ContractAssets contractasset = _IDLContractAssets.GetContractAssetsbyID(ID);

                    // Configuration is loaded even when no row was found. If either the row or the
                    // configuration is null, the row is returned unchanged.
                    var configValues = new BLBMConfiguration().GetBMConfigurationValues();

                    if (contractasset != null && configValues != null)
                    {
                        // SignaturePossibleDate is computed only while no SignatureDate exists.
                        // For example, with SignaturePossibleDays of 30 it falls 30 days after
                        // CandidatureDate.
                        if (!contractasset.SignatureDate.HasValue)
                        {
                            if (contractasset.CandidatureDate.HasValue)
                                contractasset.SignaturePossibleDate = contractasset.CandidatureDate.Value.AddDays(configValues.SignaturePossibleDays);
                        }

                        // A stored SealRemovalDate is kept; only an empty one is derived. With
                        // SealRemovalDays of 10 and ContractToDate on day D, it becomes D + 10.
                        if (contractasset.ContractToDate.HasValue)
                        {
                            if (!contractasset.SealRemovalDate.HasValue)
                                contractasset.SealRemovalDate = contractasset.ContractToDate.Value.AddDays(configValues.SealRemovalDays);
                        }
                    }

                    return contractasset;
                }
                throw ExceptionContainer.PIException("Invalid ContractAssets ID", "GetContractAssetsbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractAssetsbyID");
            }
        }

        /// <summary>
        /// Saves from the typed object by copying selected fields onto the stored row, or onto a
        /// fresh one for a new link. Fields not copied here keep their stored values.
        /// </summary>
        public long SaveContractAssets(int ClientID, Entity.ContractAssets objContractAssets)
        {
            try
            {
                // Raised only when both the contract and the seal are zero; either one set is
                // enough to continue.
                if (objContractAssets.ID_PI_ContractMaster == 0 && objContractAssets.ID_PI_AssetSeals == 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveContractAssets");

                // The duplicate check runs only for new rows (ID 0). Updates skip it.
                if (objContractAssets.ID == 0 && _IDLContractAssets.CheckDuplicateRecords(objContractAssets.ID_PI_ContractMaster, objContractAssets.ID_PI_AssetSeals) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveContractAssets");

                var objtmpContractAsset = _IDLContractAssets.GetContractAssetbyId(objContractAssets.ID);
                if (objtmpContractAsset == null)
                    objtmpContractAsset = new PI_ContractAssets();

                objtmpContractAsset.ID = objContractAssets.ID;
                // Contract, seal and asset master are replaced only when both inputs are non-null.
                // The asset master is never taken from the input; it is looked up from the seal.
                if (objContractAssets.ID_PI_ContractMaster!= null && objContractAssets.ID_PI_AssetSeals != null)
                {
                    objtmpContractAsset.ID_PI_ContractMaster = objContractAssets.ID_PI_ContractMaster;
                    objtmpContractAsset.ID_PI_AssetSeals = objContractAssets.ID_PI_AssetSeals;
                    objtmpContractAsset.ID_PI_AssetMaster = _IDLContractAssets.GetAssetMasterId(objtmpContractAsset.ID_PI_AssetSeals);
                }
                // These fields are always overwritten, including with null values from the input,
                // and Active is forced to true on every save.
                objtmpContractAsset.ID_PI_CertificationLevel = objContractAssets.CertificationLevel;
                objtmpContractAsset.Certification_Desc = objContractAssets.CertificationDesc;
                objtmpContractAsset.Status = objContractAssets.AssetStatus;
                objtmpContractAsset.ValidTo= objContractAssets.ContractToDate;
                objtmpContractAsset.Seal_Removal_Date= objContractAssets.SealRemovalDate;
                objtmpContractAsset.Active = true;
                objtmpContractAsset.LongDescription = objContractAssets.Observation;

                BLAssets objBLAssets = new BLAssets();
                long TenderID = 0;
                // On update the seal comes from the stored row, which may have just been replaced
                // above; on insert it comes from the input. A null seal becomes 0.
                if (objContractAssets.ID > 0)
                    TenderID = objtmpContractAsset.ID_PI_AssetSeals.GetValueOrDefault(0);
                else
                    TenderID = objContractAssets.ID_PI_AssetSeals.GetValueOrDefault();

                var assetDetails = objBLAssets.GetAssetDetailsbyAssetmaster(TenderID);
                // The details object is read by property name, so its type is not fixed here. A
                // missing "Code" or "publishDate" property makes GetProperty return null, and the
                // call that follows throws, which ends up wrapped by the general catch.
                string tmpAssetMasterId = (string)assetDetails.GetType().GetProperty("Code").GetValue(assetDetails, null);
                DateTime strPublishedDate = (DateTime)assetDetails.GetType().GetProperty("publishDate").GetValue(assetDetails, null);
                // The document number is built on every save from the LicenseContractAsset type,
                // the current time, the client, the publish date and the asset code, even when an
                // update won't use it.
                string strDocNo = new BLDocNoManager().GetDocumentNoBasedOnYear(CH.Business.BaseBusiness.DocumentType.LicenseContractAsset.ToString(), 0,
                    DateTime.Now, DateTime.Now, 0, ClientID, strPublishedDate, tmpAssetMasterId);

                if (objtmpContractAsset.ID > 0)
                {
                    // An existing licence number is kept; the new number only fills an empty one.
                    if (string.IsNullOrEmpty(objtmpContractAsset.AssetLicenceNumber))
                    { objtmpContractAsset.AssetLicenceNumber = strDocNo; }
                    // This overload stamps times with DateTime.Now, unlike the other save, which
                    // uses the client's current time.
                    objtmpContractAsset.ModifiedDate = DateTime.Now;
                    objtmpContractAsset.ModifiedUserId = objContractAssets.ModifierUserId;
                    _IDLContractAssets.Update(objtmpContractAsset);
                }
                else
                {
                    objtmpContractAsset.AssetLicenceNumber = strDocNo;
                    // CandidatureDate is set only on insert. GetContractAssetsbyID later derives
                    // SignaturePossibleDate from it.
                    objtmpContractAsset.CandidatureDate = DateTime.Now;
                    objtmpContractAsset.CreatedDate = DateTime.Now;
                    objtmpContractAsset.CreatedUserId = objContractAssets.CreatorUserId;
                    _IDLContractAssets.Add(objtmpContractAsset);
                }
                new BLContracts().RefreshContractInternalTables();
                return objtmpContractAsset.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveContractAssets");
            }
        }

        /// <summary>
        /// Runs the same two dependency checks as CheckContractAssetsDependencyRecords before
        /// deleting. Unlike DeleteContractAsset, a row that is not found raises "Record not Found".
        /// </summary>
        public bool DeleteContractAssets(int ID)
        {
            try
            {
                if (_IDLContractAssets.CheckInspectionAssetDependencyCount(ID) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_InspectionAssetDependencyRecords", "Record used in Inspection assets. Unable to delete"), "DeleteContractAssets");
                if (_IDLContractAssets.CheckServiceCommunicationDependencyCount(ID) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_ServiceCommunicationDependencyRecords", "Record used in Service Communication. Unable to delete"), "DeleteContractAssets");

                var objContractAssets = new PI_ContractAssets();
                objContractAssets = _IDLContractAssets.GetContractAssetbyId(ID);
                if (objContractAssets != null)
                {
                    // As after the other writes, the refresh runs once the row is removed.
                    _IDLContractAssets.Remove(objContractAssets);
                    new BLContracts().RefreshContractInternalTables();
                    return true;
                }
                throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteContractAssets");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteContractAssets");
            }
        }


        /// <summary>
        /// Pass-through paging by producer, with the same by-reference RecordCount as the other
        /// paging methods.
        /// </summary>
        public List<Entity.ContractAssets> GetAllContractAssetsForProducerPaging(long ProducerId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLContractAssets.GetAllContractAssetsForProducerPaging(ProducerId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllContractAssetsForProducerPaging");
            }
        }

        /// <summary>
        /// isContract picks the data-layer lookup: true loads the contract-asset view, false loads
        /// asset details by the same ID. No derived dates are added here, unlike
        /// GetContractAssetsbyID.
        /// </summary>
        public Entity.ContractAssets GetContractDetailsbyID(int ID, bool isContract)
        {
            try
            {
                if (ID > 0)
                {
                    Entity.ContractAssets contractasset = new Entity.ContractAssets();
                    if (isContract)
                        contractasset = _IDLContractAssets.GetContractAssetsbyID(ID);
                    else
                        contractasset = _IDLContractAssets.GetAssetDetailsbyID(ID);
                    return contractasset;
                }
                throw ExceptionContainer.PIException("Invalid ContractAssets ID", "GetContractDetailsbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractDetailsbyID");
            }
        }
        /// <summary>
        /// Lists contract assets for a notification template. The client and vertical pair is first
        /// turned into a business vertical id.
        /// </summary>
        public List<Entity.ContractAssets> GetEmailNotificationsList(int clientId, int verticalId, int languageId,
            int userId, long serviceTemplateId, int conditionField, int durationDays, bool isReSend)
        {
            try
            {
                long businessVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                // The cut-off date is the client's current time plus durationDays. For example, 15
                // looks 15 days ahead, and a negative value gives a date in the past.
                return _IDLContractAssets.GetEmailNotificationsList(businessVerticalId, serviceTemplateId, conditionField, (GetCurrentDateTime(clientId).AddDays(durationDays)), isReSend);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetEmailNotificationsList");
            }
        }
    }
}
