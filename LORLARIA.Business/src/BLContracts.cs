/*
 * Handles contract records: it loads them for display, saves them from three input shapes, deletes
 * them along with their stored documents, and prepares or sends the mail raised when a contract's
 * status changes. Saves and deletes go through the _idlContracts data layer; SaveContract and
 * DeleteContract also write or remove document files in the template folder, named through
 * GetTemplateFilePath. Every save, and every delete that finds its row, ends with
 * RefreshContractInternalTables, which records three sync-table entries. A status change into "1"
 * on an update calls MailSendForContractStatusChange after the row is saved, and then logs a
 * ServiceCommunication record for the mail. Most public methods pass
 * WebFaultException<ExceptionContainer> through and wrap any other exception with
 * ExceptionContainer.PIException, tagged with the method name.
 */
#region NameSpaces
using System.Collections.Generic;
using System.Linq;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;
using System.IO;
using LORLARIA.WordReport;
using PI.Utilities;
using System.Data.Entity;
using System.Data.Entity.Validation;
#endregion

namespace LORLARIA.Business
{
    /// <summary>
    /// Builds on BaseBusiness, which supplies ValidateBaseEntity, GetTranslationString,
    /// GetCurrentDateTime and ConvertDynamicAttributeColumn as used below.
    /// </summary>
    public class BLContracts : BaseBusiness
    {
        /// <summary>
        /// Data layer for contract reads and writes. Each BLContracts instance creates its own in
        /// the constructor.
        /// </summary>
        private readonly IDLContracts _idlContracts;
        /// <summary>
        /// Read only by SaveContracts, to fill the default contract type and owner of a newly
        /// created contract.
        /// </summary>
        private readonly IDLBMConfiguration _idlBMConfig;
        /// <summary>
        /// The data layers are created directly here, so a BLContracts object always talks to the
        /// concrete DLContracts and DLBMConfiguration classes.
        /// </summary>
        public BLContracts()
        {
            _idlContracts = new DLContracts();
            _idlBMConfig = new DLBMConfiguration();
        }
        /// <summary>
        /// Loads the stored contract, turns it into a dictionary of column values, then hands that
        /// dictionary and the Base attribute list for attFamily to ConvertDynamicAttributeColumn.
        /// The result of that call is what is returned.
        /// </summary>
        public Dictionary<string, object> GetContractbyId(int clientId, int languageId, int verticalId, BaseData.AttributeFamily attFamily, long id)
        {
            try
            {
                PI_ContractMaster Contract = new PI_ContractMaster();
                Dictionary<string, object> ContractValues = new Dictionary<string, object>();
                Contract = _idlContracts.GetContractbyId(id);
                ContractValues = _idlContracts.AssignEntityToDictionary(Contract);
                BLAttributes objAtt = new BLAttributes();
                AttributeList lstAttribute = new AttributeList();
                lstAttribute = objAtt.GetAttributeList(clientId, languageId, verticalId, attFamily, BaseData.AttributeColumnType.Base);
                return ConvertDynamicAttributeColumn(ContractValues, lstAttribute);
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                // Faults that are already in ExceptionContainer form are rethrown as they are, so
                // they are not nested inside a second container.
                throw wex;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped, with the method name passed as the location tag.
                throw ExceptionContainer.PIException(ex, "GetContractbyId");
            }
        }
        /// <summary>
        /// Passes straight through to the data layer and wraps any error in the same way as the
        /// other readers.
        /// </summary>
        public Contracts GetContractDetailsbyId(long id)
        {
            try
            {
                return _idlContracts.GetContractDetailsbyId(id);
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractDetailsbyId");
            }
        }
        /// <summary>
        /// Returns whatever producer string the data layer gives for the entity id, wrapping
        /// failures with the method name.
        /// </summary>
        public string GetProducerbyEntityId(long EntityId)
        {
            try
            {
                return _idlContracts.GetProducerbyEntityId(EntityId);
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetProducerbyEntityId");
            }
        }
        /// <summary>
        /// Saves a contract from generic attribute/value pairs. When ValidateBaseEntity rejects the
        /// input it returns 0 and saves nothing; otherwise it returns the contract ID after the
        /// insert or update, the file handling and the sync refresh.
        /// </summary>
        public long SaveContract(int clientId, int languageId, int verticalId,int UserId, List<CustomDictionary> lstBaseAttributeValues)
        {
            try
            {
                if (ValidateBaseEntity(clientId, languageId, verticalId, BaseData.AttributeFamily.Contracts, lstBaseAttributeValues))
                {
                    PI_ContractMaster Contract = new PI_ContractMaster();
                    BLAttributes objAtt = new BLAttributes();
                    AttributeList lstAttribute = new AttributeList();
                    // The Base attribute list of the Contracts family maps the incoming keys to
                    // entity columns and marks which attributes hold files.
                    lstAttribute = objAtt.GetAttributeList(clientId, languageId, verticalId, BaseData.AttributeFamily.Contracts, BaseData.AttributeColumnType.Base);

                    string strFileContent = string.Empty;
                    string strFileName = string.Empty;
                    Dictionary<string, string> dicFiles = new Dictionary<string, string>();

                    // After this loop, strFileContent holds the last content seen and strFileName
                    // the name from the last file attribute processed. The write-or-delete choice
                    // further down depends on both.
                    foreach (CustomDictionary loVal in lstBaseAttributeValues)
                    {
                        // Only pairs whose key matches an attribute ColumnName are renamed. Pairs
                        // with no match keep their original key when they are mapped onto the
                        // entity.
                        LORLARIA.Entity.Attribute foundAttribute = lstAttribute.lstAttribute.Find(a => a.ColumnName == loVal.Key);
                        if (foundAttribute != null)
                        {
                            // This changes the caller's CustomDictionary objects in place, so the
                            // caller's list leaves this method with renamed keys and, for files,
                            // with file names in place of content.
                            loVal.Key = foundAttribute.ColumnName_Text;
                            // For a file attribute ("F"), the value is Base64 content on input. It
                            // is replaced with the stored file name, and the content is kept under
                            // that name in dicFiles for writing after the save.
                            if (foundAttribute.DataType == "F")
                            {
                                // The file name is taken from the first key containing "FileName".
                                // If several file attributes have content, only the first takes this
                                // name; the others get generated names, so no content is lost.
                                var fileNameVal = lstBaseAttributeValues.Where(a => a.Key.Contains("FileName")).FirstOrDefault();

                                if (loVal.Value != null && !string.IsNullOrEmpty((loVal.Value).ToString()))
                                {
                                    if (fileNameVal != null && !string.IsNullOrEmpty((fileNameVal.Value).ToString()) && !dicFiles.ContainsKey((fileNameVal.Value).ToString()))
                                    {
                                        strFileContent = (loVal.Value).ToString();
                                        loVal.Value = fileNameVal.Value;
                                        strFileName = (loVal.Value).ToString();
                                    }
                                    else
                                    {
                                        strFileContent = (loVal.Value).ToString();
                                        // With no file name supplied, or with the name already
                                        // taken by another file attribute, a fresh GUID name with a
                                        // .pdf extension is generated. Each save with content
                                        // therefore creates a new file rather than overwriting an
                                        // old one.
                                        loVal.Value = string.Format("{0}.{1}", Guid.NewGuid(), "pdf");
                                        strFileName = (loVal.Value).ToString();
                                    }
                                    // Each generated or supplied name is a distinct key, so every
                                    // file attribute with content gets its own entry here.
                                    dicFiles[strFileName] = strFileContent;
                                }
                                else
                                {
                                    // A file attribute with no content still records the supplied
                                    // file name. With no content set, this name selects the delete
                                    // branch after the save.
                                    strFileName = (fileNameVal.Value).ToString();
                                }
                            }
                        }
                    }
                    // The mapping runs after the renaming, so it sees ColumnName_Text keys and
                    // stored file names rather than raw content.
                    Contract = _idlContracts.AssignCustomDictionaryToEntity(Contract, lstBaseAttributeValues);

                    #region Veryfying Basic Validation
                    // A missing contract type stops the save with a translated message before any
                    // database write.
                    if (Contract.ID_PI_ContractType <= 0)
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_SelectContractType", "Please Select Contract Type"), "SaveContract");
                    }

                    // A zero id from the form means nothing was selected, so the optional
                    // reference is stored as null instead of 0.
                    if (Contract.ID_PI_Entity_Producer == 0)
                    {
                        Contract.ID_PI_Entity_Producer = null;
                    }
                    if (Contract.ID_PI_Entity_Owner == 0)
                    {
                        Contract.ID_PI_Entity_Owner = null;
                    }
                    if (Contract.ID_BusinessVerticals == 0)
                    {
                        Contract.ID_BusinessVerticals = null;
                    }

                    #endregion
                    PI_ContractMaster oldEntity = new PI_ContractMaster();
                    oldEntity = _idlContracts.GetContractbyId(Contract.ID);

                    // The business vertical always comes from clientId and verticalId, which
                    // replaces any value from the input or from the zero check above.
                    Contract.ID_BusinessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                    if (Contract.ID > 0)
                    {
                        // The status is read before Update, so it is the previously stored value
                        // and can be compared with the new one.
                        String oldContractStatus = _idlContracts.GetContractStatus(oldEntity.ID);
                        // The internal number and the creation fields are copied from the stored
                        // row, so an update cannot change them. Only the modification fields take
                        // new values.
                        Contract.InternalContractNumber = oldEntity.InternalContractNumber;
                        Contract.CreatedDate = oldEntity.CreatedDate;
                        Contract.CreatedUserId = oldEntity.CreatedUserId;
                        Contract.ModifiedDate = GetCurrentDateTime(clientId);
                        Contract.ModifiedUserId = UserId;
                        _idlContracts.Update(Contract);

                        // Mail is sent only on a move into status "1". For example, stored "2" and
                        // new "1" sends mail; stored "1" and new "1" does not.
                        if (oldContractStatus != "1" && Contract.ContractStatus == "1")
                        {
                            // By this point the update has already been saved. A failed mail
                            // therefore raises an error for a change that has taken effect.
                            long MailNo = MailSendForContractStatusChange(clientId, verticalId, languageId, oldEntity.ID);
                            if (MailNo > 0)
                            {
                                BLServiceCommunications objServiceCommunication = new BLServiceCommunications();
                                ServiceCommunication objSCDataAccess = new ServiceCommunication();
                                objSCDataAccess.ID = 0;
                                // The notification is linked to the producer from the stored row,
                                // not from the incoming values.
                                objSCDataAccess.ID_PI_Entity = oldEntity.ID_PI_Entity_Producer;
                                objSCDataAccess.ID_PI_ContractMaster = oldEntity.ID;
                                objSCDataAccess.Mail_id_tblMail = MailNo;
                                objSCDataAccess.IsViewed = false;
                                objSCDataAccess.NotificationFrom = "CONTRACT";
                                objSCDataAccess.NotificationType = "N";
                                objSCDataAccess.CommunicationType = "E";
                                objSCDataAccess.Status = "C";
                                objServiceCommunication.SaveServiceCommunication(clientId, Convert.ToInt32(Contract.ModifiedUserId), objSCDataAccess);
                            }
                            else
                            {
                                throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_MailNotSend", "Mail Sending Failed"), "SaveContract");
                            }
                        }

                    }
                    else
                    {
                        // A new contract without an internal number gets one from BLDocNoManager,
                        // using the DirectAssetFormSet document type and the current date.
                        if (string.IsNullOrEmpty(Contract.InternalContractNumber))
                        {
                            Contract.InternalContractNumber = (new BLDocNoManager()).GetDocumentNoBasedOnYear(CH.Business.BaseBusiness.DocumentType.DirectAssetFormSet.ToString(), 0,
                                DateTime.Now, DateTime.Now, 0);
                        }
                        // Creation time comes from GetCurrentDateTime for the client, not from the
                        // server clock.
                        Contract.CreatedDate = GetCurrentDateTime(clientId);
                        Contract.CreatedUserId = UserId;
                        _idlContracts.Add(Contract);
                    }

                    // Files are touched only once the contract has an ID, so a failed insert or
                    // update leaves the folder unchanged.
                    if (Contract.ID > 0)
                    {
                        // Content present means each document with content is written, replacing
                        // any file of the same name. Only a name present means the document was
                        // cleared and its file is removed.
                        if (strFileContent != string.Empty && strFileName != string.Empty)
                        {
                            foreach (KeyValuePair<string, string> file in dicFiles)
                            {
                                // Content that is not valid Base64 throws a FormatException here,
                                // after the row is saved, and the outer catch wraps it.
                                byte[] bytes = Convert.FromBase64String(file.Value);
                                // FileMode.Create truncates an existing file of the same name.
                                // GetTemplateFilePath throws for a name that resolves outside the
                                // template folder.
                                BinaryWriter bmpWriter = new BinaryWriter(File.Open(GetTemplateFilePath(file.Key), FileMode.Create));
                                bmpWriter.Write(bytes);
                                bmpWriter.Close();
                            }
                        }
                        else if (strFileName != string.Empty)
                        {
                            // Reached when the last file attribute had a name but no content was
                            // kept. The file is deleted only if it exists, so a missing file is
                            // not an error.
                            string strFile = GetTemplateFilePath(strFileName);
                            if (File.Exists(strFile))
                            {
                                File.Delete(strFile);
                            }
                        }
                    }

                    // Runs after the row and the files are handled, so sync entries are recorded
                    // only for saves that reached this point.
                    RefreshContractInternalTables();
                    return Contract.ID;

                }
                else
                {
                    return 0;
                }
            }
            catch(DbEntityValidationException ex)
            {
                throw;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveContract");
            }
        }
        /// <summary>
        /// Checks contract assets first and then service communications, and throws a translated
        /// message for the first dependency found. When neither exists it returns true; there is no
        /// false result.
        /// </summary>
        public bool CheckContractDependencyRecords(int clientId, int verticalId, int languageId, int id)
        {
            try
            {
                if (_idlContracts.CheckContractAssetsDependencyRecordCount(id) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ContractAssetsDependency", "Record used in Contract Assets. Unable to delete"), "CheckContractDependencyRecords");
                }
                else if (_idlContracts.CheckServiceCommunicationDependencyRecordCount(id) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "Msg_ServiceCommunicationDependencyRecords", "Record used in Service Communication. Unable to delete"), "CheckContractDependencyRecords");
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckContractDependencyRecords");
            }
        }
        /// <summary>
        /// Returns true even when id is not positive or no row is found; in those cases nothing is
        /// removed and no refresh is run.
        /// </summary>
        public bool DeleteContract(long id)
        {
            try
            {

                if (id > 0)
                {
                    PI_ContractMaster oldEntity = new PI_ContractMaster();
                    oldEntity = _idlContracts.GetContractbyId(id);
                    if (oldEntity != null)
                    {
                        // The row is removed and the sync refresh runs before any file is deleted.
                        // A failure while deleting a file still reports an error, even though the
                        // row is already gone.
                        _idlContracts.Remove(oldEntity);
                        RefreshContractInternalTables();
                        // Each of the two document slots is deleted separately, and only when its
                        // file exists on disk.
                        if (oldEntity.DocumentUrl != string.Empty)
                        {
                            string strFile = GetTemplateFilePath(oldEntity.DocumentUrl);
                            if (File.Exists(strFile))
                            {
                                File.Delete(strFile);
                            }
                        }
                        if (oldEntity.DocumentUrl1 != string.Empty)
                        {
                            string strFile = GetTemplateFilePath(oldEntity.DocumentUrl1);
                            if (File.Exists(strFile))
                            {
                                File.Delete(strFile);
                            }
                        }
                    }
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteContract");
            }
        }
        /// <summary>
        /// Saves a contract from a typed Contracts object. It has no try/catch, so any exception
        /// reaches the caller unwrapped. An existing row is loaded and overwritten field by field;
        /// with no stored row a new entity is filled instead.
        /// </summary>
        public long SaveContract(Contracts loData, int clientId, int verticalId, int languageId)
        {
            PI_ContractMaster Contract = new PI_ContractMaster();
            Contract = _idlContracts.GetContractbyId(loData.ID);
            if (Contract == null)
            {
                Contract = new PI_ContractMaster();
            }
            // The stored URLs, read before they are overwritten. A stored document is deleted
            // only when its new URL is empty.
            string oldDocumentUrl = Contract.DocumentUrl;
            string oldDocumentUrl1 = Contract.DocumentUrl1;
            Contract.ID_BusinessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
            Contract.ContractName = loData.ContractName;
            Contract.ID_PI_Entity_Producer = loData.ID_PI_Entity_Producer;
            Contract.ID_PI_Entity_Owner = loData.ID_PI_Entity_Owner;
            Contract.InternalContractNumber = loData.InternalContractNumber;
            Contract.ID_PI_ContractType = loData.ID_PI_ContractType;
            Contract.UserContractReference = loData.UserContractReference;
            Contract.Description = loData.Description;
            Contract.DocumentUrl = loData.DocumentUrl;
            Contract.DocumentUrl1 = loData.DocumentUrl1;
            Contract.ContractStatus = loData.ContractStatus;
            Contract.Signature_Date = loData.Signature_Date;
            Contract.ContractValidTo = loData.ContractValidTo;
            Contract.Observations = loData.Observation;
            Contract.Email = loData.Email;
            // Contracts saved through this overload are always marked active, whatever their
            // previous state.
            Contract.Active = true;
            if (loData.ID > 0)
            {
                // The stored status is read after the fields are copied but before Update, so it
                // still holds the old value.
                string oldContractStatus = _idlContracts.GetContractStatus(loData.ID);

                Contract.ModifiedDate = GetCurrentDateTime(clientId);
                Contract.ModifiedUserId = loData.ModifiedUserId;
                Contract.Active = true;
                _idlContracts.Update(Contract);
                // Uses the loData values, which match the entity after the copy above.
                if (string.IsNullOrEmpty(loData.DocumentUrl) && !string.IsNullOrEmpty(oldDocumentUrl))
                {
                    string strFile1 = GetTemplateFilePath(oldDocumentUrl);
                    if (System.IO.File.Exists(strFile1))
                    {
                        File.Delete(strFile1);
                    }

                }

                if (string.IsNullOrEmpty(loData.DocumentUrl1) && !string.IsNullOrEmpty(oldDocumentUrl1))
                {
                    string strFile2 = GetTemplateFilePath(oldDocumentUrl1);
                    if (System.IO.File.Exists(strFile2))
                    {
                        File.Delete(strFile2);
                    }

                }

                // Unlike the attribute-list overload, stored statuses "4" and "5" also suppress
                // the mail. For example, stored "2" to "1" mails; stored "4" to "1" does not.
                if (oldContractStatus != "1" && oldContractStatus != "4" && oldContractStatus != "5" && loData.ContractStatus == "1")
                {
                    // Runs after Update has saved the row. A zero mail number throws after the
                    // save has taken effect.
                    long MailNo = MailSendForContractStatusChange(clientId, verticalId, languageId, Contract.ID);
                    if (MailNo > 0)
                    {
                        BLServiceCommunications objServiceCommunication = new BLServiceCommunications();
                        ServiceCommunication objSCDataAccess = new ServiceCommunication();
                        objSCDataAccess.ID = 0;
                        // Unlike the other overload, the producer here is the newly saved one from
                        // loData.
                        objSCDataAccess.ID_PI_Entity = Contract.ID_PI_Entity_Producer;
                        objSCDataAccess.ID_PI_ContractMaster = Contract.ID;
                        objSCDataAccess.Mail_id_tblMail = MailNo;
                        objSCDataAccess.IsViewed = false;
                        objSCDataAccess.NotificationFrom = "CONTRACT";
                        objSCDataAccess.NotificationType = "N";
                        objSCDataAccess.CommunicationType = "E";
                        objSCDataAccess.Status = "C";
                        objServiceCommunication.SaveServiceCommunication(clientId, Convert.ToInt32(loData.ModifiedUserId), objSCDataAccess);
                    }
                    else
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_MailNotSend", "Mail Sending Failed"), "SaveContract");
                    }
                }


            }
            else
            {
                // The number was already copied from loData, so a supplied number is kept and a
                // new one is generated only when none was given.
                if (string.IsNullOrEmpty(loData.InternalContractNumber))
                {
                    Contract.InternalContractNumber = (new BLDocNoManager()).GetDocumentNoBasedOnYear(CH.Business.BaseBusiness.DocumentType.DirectAssetFormSet.ToString(), 0,
                        DateTime.Now, DateTime.Now, 0);
                }
                Contract.CreatedDate = GetCurrentDateTime(clientId);
                Contract.CreatedUserId = loData.CreatedUserId;
                _idlContracts.Add(Contract);
            }

            RefreshContractInternalTables();
            return Contract.ID;
        }

        /// <summary>
        /// A paged pass-through. The data layer fills RecordCount through the ref parameter with
        /// the total it reports for the search.
        /// </summary>
        public List<ContractAssets> GetAllContractsForProducerPaging(long ProducerId, string Search, int jtStartIndex, int jtPageSize, string jtSorting,
            ref long RecordCount)
        {
            try
            {
                return _idlContracts.GetAllContractsForProducerPaging(ProducerId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllContractsForProducerPaging");
            }
        }
        /// <summary>
        /// An ID of zero or less is rejected with an untranslated message before the data layer is
        /// called.
        /// </summary>
        public ContractAssets GetContractsbyId(int ID)
        {
            try
            {
                if (ID > 0)
                {
                    return _idlContracts.GetContractsbyId(ID);
                }
                else
                    throw ExceptionContainer.PIException("Invalid Contract ID", "GetContractsbyId");
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractsbyId");
            }
        }

        /// <summary>
        /// Creates or updates a contract from a ContractAssets object. An update changes only the
        /// reference, name and observations. A new contract takes its type and owner from the BM
        /// configuration and its status from AssetStatus.
        /// </summary>
        public long SaveContracts(ContractAssets objContractAssets)
        {
            try
            {
                // A null ID_PI_ContractMaster is looked up as 0.
                PI_ContractMaster Contract = _idlContracts.GetContractbyId(objContractAssets.ID_PI_ContractMaster ?? 0);
                if (Contract == null)
                    Contract = new PI_ContractMaster();

                Contract.UserContractReference = objContractAssets.ReferenceNumber;
                Contract.ContractName = objContractAssets.ContractName;
                Contract.Observations = objContractAssets.Observation;

                if (Contract.ID > 0)
                {
                    // Timestamps here use DateTime.Now, not the client-specific GetCurrentDateTime
                    // used by the other save methods.
                    Contract.ModifiedDate = DateTime.Now;
                    Contract.ModifiedUserId = objContractAssets.ModifierUserId;
                    _idlContracts.Update(Contract);
                }
                else
                {
                    // Configuration is read only for inserts, so the configured type and owner
                    // never overwrite an existing contract.
                    BM_Configuration objBMConfig = _idlBMConfig.GetConfigurationValues();
                    
                    Contract.ID_PI_ContractType = objBMConfig.ID_PI_ContractType;
                    Contract.Active = true;
                    Contract.ContractStatus = objContractAssets.AssetStatus;
                    Contract.ID_BusinessVerticals = objContractAssets.BusinessVerticalID;
                    Contract.ID_PI_Entity_Owner = objBMConfig.ID_PI_Entity_Owner;
                    Contract.ID_PI_Entity_Producer = objContractAssets.ID_PI_Entity;
                    if (string.IsNullOrEmpty(Contract.InternalContractNumber))
                    {
                        Contract.InternalContractNumber = (new BLDocNoManager()).GetDocumentNoBasedOnYear(CH.Business.BaseBusiness.DocumentType.DirectAssetFormSet.ToString(), 0, DateTime.Now, DateTime.Now, 0);
                    }
                    Contract.CreatedDate = DateTime.Now;
                    Contract.CreatedUserId = objContractAssets.CreatorUserId;
                    _idlContracts.Add(Contract);
                }
                RefreshContractInternalTables();
                return Contract.ID;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveContracts");
            }
        }

        /// <summary>
        /// Returns the mail number from EmailBusiness, which callers treat as sent when it is
        /// greater than 0. It builds the client name and recipients in one query context, then the
        /// merge fields, then sends.
        /// </summary>
        private long MailSendForContractStatusChange(int clientId, int verticalId, int languageId, long contractId)
        {
            try
            {
                EmailBusiness objEmailBusiness = new EmailBusiness();
                string clientName = string.Empty;
                string mailTo = string.Empty;

                using (pidevEntities _ObjEntity = new pidevEntities())
                {
                    // FirstOrDefault followed by ToString throws when no client name is found. A
                    // missing producer or owner email is treated as empty.
                    clientName = (from CM in _ObjEntity.PI_ContractMaster
                                  join CB in _ObjEntity.CH_tblClientBasic on CM.BUSINESSVERTICAL.ID_CLIENTBASIC equals CB.ClientID
                                  where CM.ID == contractId
                                  select CB.ClientName).FirstOrDefault().ToString();

                    // The recipient list starts with the producer email; a missing producer or
                    // producer email gives an empty string.
                    mailTo = (from CM in _ObjEntity.PI_ContractMaster
                              join E in _ObjEntity.PI_Entity on CM.ID_PI_Entity_Producer equals E.ID
                              where CM.ID == contractId
                              select E.Email).FirstOrDefault() ?? string.Empty;

                    if (!string.IsNullOrEmpty(mailTo.Trim()))
                    {
                        // Producer P and owner O give "P, O". With no owner email the text is "P,
                        // ", which TrimEnd cuts back to "P".
                        mailTo = (mailTo + ", " + (from CM in _ObjEntity.PI_ContractMaster
                                                  join E in _ObjEntity.PI_Entity on CM.ID_PI_Entity_Owner equals E.ID
                                                  where CM.ID == contractId
                                                  select E.Email).FirstOrDefault()).TrimEnd(',', ' ');
                    }
                    else
                    {
                        // With no producer email, only the owner's email is used, or an empty
                        // string when there is none.
                        mailTo = (from CM in _ObjEntity.PI_ContractMaster
                                  join E in _ObjEntity.PI_Entity on CM.ID_PI_Entity_Owner equals E.ID
                                  where CM.ID == contractId
                                  select E.Email).FirstOrDefault() ?? string.Empty;
                    }

                }
                // A null list means the data layer found no contract-asset record for the
                // contract.
                List<EmailDataSource> lstEmailSource = GetContractMailDataSource(contractId);
                if (lstEmailSource != null)
                {
                    return objEmailBusiness.MailSendForContractStatusChange(clientName, mailTo, lstEmailSource);
                }
                else
                {
                    // The message says the save succeeded because callers reach this point after
                    // the contract row is already stored.
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ContAsstNotAvailableToSendMail", "Saved successfully. Contract Assets not available to send mail"), "MailSendForContractStatusChange");
                }
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                // Exceptions are not wrapped here; the calling save method's own handling decides
                // what reaches the outside.
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same client name and recipient list as MailSendForContractStatusChange, but
        /// passes them to EmailBusiness.GetContractDetailMailContent and returns the single
        /// EmailDataSource it yields instead of a mail number.
        /// </summary>
        public EmailDataSource GetContractDetailMailContent(int clientId, int verticalId, int languageId, long contractId)
        {
            try
            {
                EmailBusiness objEmailBusiness = new EmailBusiness();
                string clientName = string.Empty;
                string mailTo = string.Empty;

                using (pidevEntities _ObjEntity = new pidevEntities())
                {
                    clientName = (from CM in _ObjEntity.PI_ContractMaster
                                  join CB in _ObjEntity.CH_tblClientBasic on CM.BUSINESSVERTICAL.ID_CLIENTBASIC equals CB.ClientID
                                  where CM.ID == contractId
                                  select CB.ClientName).FirstOrDefault().ToString();

                    mailTo = (from CM in _ObjEntity.PI_ContractMaster
                              join E in _ObjEntity.PI_Entity on CM.ID_PI_Entity_Producer equals E.ID
                              where CM.ID == contractId
                              select E.Email).FirstOrDefault() ?? string.Empty;

                    if (!string.IsNullOrEmpty(mailTo.Trim()))
                    {
                        mailTo = (mailTo + ", " + (from CM in _ObjEntity.PI_ContractMaster
                                                  join E in _ObjEntity.PI_Entity on CM.ID_PI_Entity_Owner equals E.ID
                                                  where CM.ID == contractId
                                                  select E.Email).FirstOrDefault()).TrimEnd(',', ' ');
                    }
                    else
                    {
                        mailTo = (from CM in _ObjEntity.PI_ContractMaster
                                  join E in _ObjEntity.PI_Entity on CM.ID_PI_Entity_Owner equals E.ID
                                  where CM.ID == contractId
                                  select E.Email).FirstOrDefault() ?? string.Empty;
                    }
                }
                // As in the sending path, a missing contract-asset record throws a translated
                // message instead of returning content.
                List<EmailDataSource> lstEmailSource = GetContractMailDataSource(contractId);
                if (lstEmailSource != null)
                {
                    return objEmailBusiness.GetContractDetailMailContent(clientName, mailTo, lstEmailSource);
                }
                else
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ContAsstNotAvailableToSendMail", "Saved successfully. Contract Assets not available to send mail"), "GetContractDetailMailContent");
                }
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns the contract-asset summary into 17 name/value merge fields, in a fixed order. It
        /// returns null when the data layer finds no record, and callers test for that.
        /// </summary>
        public List<EmailDataSource> GetContractMailDataSource(long contractId)
        {
            var item = _idlContracts.GetContractAssetsbyContractID(contractId);
            List<EmailDataSource> lstEmailDataSources = new List<EmailDataSource>();
            // A fresh EmailDataSource is created before each field. The list holds references, so
            // reusing one object would make every entry show the last value set.
            EmailDataSource EmailFieldValues = new EmailDataSource();
            if (item != null)
            {
                EmailFieldValues.FieldName = "ClientName";
                EmailFieldValues.FieldValue = item.ClientName;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "ProducerName";
                EmailFieldValues.FieldValue = item.ProducerName;
                lstEmailDataSources.Add(EmailFieldValues);


                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "ProducerContactName";
                EmailFieldValues.FieldValue = item.ProducerContactName;
                lstEmailDataSources.Add(EmailFieldValues);


                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "CommercialName";
                EmailFieldValues.FieldValue = item.CommercialName;

                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "ContractName";
                EmailFieldValues.FieldValue = item.ContractName;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "ContractNumber";
                EmailFieldValues.FieldValue = item.ContractNumber;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                // The field names are merge keys and need not match the property names;
                // CertificationLevel carries the certification code.
                EmailFieldValues.FieldName = "CertificationLevel";
                EmailFieldValues.FieldValue = item.CertificationCode;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                // The valid-from field is filled from the signature date.
                EmailFieldValues.FieldName = "ContractValidFrom";
                if (item.SignatureDate != null)
                {
                    // Day and month are always two digits. The "/" in the format is replaced by
                    // the current culture's date separator.
                    EmailFieldValues.FieldValue = string.Format("{0:dd/MM/yyyy}", item.SignatureDate.Value);
                }
                else
                {
                    // Missing dates become empty strings rather than null, so every merge key
                    // still has a value.
                    EmailFieldValues.FieldValue = string.Empty;
                }
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "ContractValidTo";
                if (item.ContractToDate != null)
                {
                    EmailFieldValues.FieldValue = string.Format("{0:dd/MM/yyyy}", item.ContractToDate.Value);
                }
                else
                {
                    EmailFieldValues.FieldValue = string.Empty;
                }
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "SealRemovalDate";
                if (item.SealRemovalDate != null)
                {
                    EmailFieldValues.FieldValue = string.Format("{0:dd/MM/yyyy}", item.SealRemovalDate.Value);
                }
                else
                {
                    EmailFieldValues.FieldValue = string.Empty;
                }
                lstEmailDataSources.Add(EmailFieldValues);


                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "AssetDescription";
                EmailFieldValues.FieldValue = item.AssetDescription;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "AssetCode";
                EmailFieldValues.FieldValue = item.AssetCode;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "AssetLicenseNumber";
                EmailFieldValues.FieldValue = item.LicenseNumber;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "AssetCategory";
                EmailFieldValues.FieldValue = item.AssetCategory;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "Brand";
                EmailFieldValues.FieldValue = item.Brand;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "Seal";
                EmailFieldValues.FieldValue = item.AssetSeals;
                lstEmailDataSources.Add(EmailFieldValues);

                EmailFieldValues = new EmailDataSource();
                EmailFieldValues.FieldName = "ContractStatus";
                EmailFieldValues.FieldValue = item.ContractStatusName;
                lstEmailDataSources.Add(EmailFieldValues);

                return lstEmailDataSources;
            }

            return null;
        }

        /// <summary>
        /// Joins the template folder and the file name, and returns that joined string, not the
        /// normalised one. The name is first checked to resolve inside the folder.
        /// </summary>
        private static string GetTemplateFilePath(string fileName)
        {
            string templateFolder = LORLARIA.WordReport.Utilities.GetFileType(LORLARIA.WordReport.Utilities.FileType.Template);
            string filePath = templateFolder + fileName;
            // Adding "_" before GetDirectoryName gives the folder path without a trailing
            // separator whether or not the folder string had one.
            string baseDirectory = Path.GetDirectoryName(Path.GetFullPath(templateFolder + "_"));
            string fullPath = Path.GetFullPath(filePath);
            string prefix = baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDirectory : baseDirectory + Path.DirectorySeparatorChar;
            // Case is ignored. For example, a folder resolving to C:\T and the name ..\x.pdf give
            // C:\x.pdf, which does not start with C:\T\, so the method throws.
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && !string.Equals(fullPath, baseDirectory, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name", "fileName");
            }
            return filePath;
        }

        /// <summary>
        /// Records one sync entry for each of three tables (asset master, brand, asset category)
        /// through SaveFO_SyncTables, using id 0 and the matching enum value as code and reference.
        /// </summary>
        public void RefreshContractInternalTables()
        {
            BLFOSyncTables objBLFOSyncTables = new BLFOSyncTables();
            objBLFOSyncTables.dbId = 0;
            objBLFOSyncTables.dbTableName = "PI_AssetMaster";
            objBLFOSyncTables.dbTableCode = BLFOSyncTables.enmSyncTables.PAssetMasterDS.ToString();
            objBLFOSyncTables.dbReferenceId = (long)BLFOSyncTables.enmSyncTables.PAssetMasterDS;
            objBLFOSyncTables.SaveFO_SyncTables(0, objBLFOSyncTables);

            // A new BLFOSyncTables object is used for each table, so no values carry over from the
            // previous entry.
            objBLFOSyncTables = new BLFOSyncTables();
            objBLFOSyncTables.dbId = 0;
            objBLFOSyncTables.dbTableName = "PI_Brand";
            objBLFOSyncTables.dbTableCode = BLFOSyncTables.enmSyncTables.PBrandDS.ToString();
            objBLFOSyncTables.dbReferenceId = (long)BLFOSyncTables.enmSyncTables.PBrandDS;
            objBLFOSyncTables.SaveFO_SyncTables(0, objBLFOSyncTables);

            objBLFOSyncTables = new BLFOSyncTables();
            objBLFOSyncTables.dbId = 0;
            objBLFOSyncTables.dbTableName = "PI_AssetCategory";
            objBLFOSyncTables.dbTableCode = BLFOSyncTables.enmSyncTables.AssetCategoryDS.ToString();
            objBLFOSyncTables.dbReferenceId = (long)BLFOSyncTables.enmSyncTables.AssetCategoryDS;
            objBLFOSyncTables.SaveFO_SyncTables(0, objBLFOSyncTables);

        }

    }
}
