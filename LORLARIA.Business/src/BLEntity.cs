/*
 * Business operations for entity records kept as PI_Entity rows, scoped by client and often found
 * by NIF: reading them as attribute dictionaries or Entity objects, saving them several ways,
 * managing per-entity product settings, checking dependencies before deleting, and rendering a
 * daily report to PDF. The two data-layer objects built in the constructor are the state most
 * methods share. The attribute-dictionary save and the transaction save both end in
 * SaveEntityCommonAttributes, which can merge by NIF, inserts or updates, then links the entity to
 * the client, to the saving user where needed and to the sync table.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using LORLARIA.Data;
using LORLARIA.Entity;
using LORLARIA.Entity.Transactions;
using EnterpriseEntity = LORLARIA.Entity.EnterpriseEntity;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Validation;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;
using TheArtOfDev.HtmlRenderer.Core;
using TheArtOfDev.HtmlRenderer.Core.Entities;
using TheArtOfDev.HtmlRenderer.PdfSharp;

namespace LORLARIA.Business
{
    /// <summary>
    /// Derives from BaseBusiness, whose ValidateBaseEntity, ConvertDynamicAttributeColumn,
    /// GetTranslationString and GetCurrentDateTime helpers the methods below call.
    /// </summary>
    public class BLEntity : BaseBusiness
    {
        /// <summary>
        /// Data-layer access for PI_Entity rows and their related counts. It is created once per
        /// BLEntity instance and used by most methods here.
        /// </summary>
        private readonly IDLEntity _dlEntity;
        /// <summary>
        /// Used only by SaveEntityCommonAttributes, to check for a user-to-entity link and insert
        /// one.
        /// </summary>
        private readonly IDLUserEntity _IDLUserEntity;
        /// <summary>
        /// Each instance builds its own data-layer objects. A method that creates another BLEntity,
        /// as ViewEntityDailyReport does for GetFileURL, therefore gets separate ones.
        /// </summary>
        public BLEntity()
        {
            _dlEntity = new DLEntity();
            _IDLUserEntity = new DLUserEntity();
        }

        #region Methods

        /// <summary>
        /// Loads one entity by id within the client and returns its columns as a dictionary. The
        /// dictionary is passed through ConvertDynamicAttributeColumn together with the full
        /// attribute list for the client, language, vertical and family. When no row is found the
        /// dictionary stays empty but is still converted, so the caller gets the conversion of an
        /// empty dictionary rather than null.
        /// </summary>
        public Dictionary<string, object> GetEntitybyId(int clientId, int languageId, int verticalId, BaseData.AttributeFamily attFamily, long id)
        {
            try
            {
                PI_Entity objEntity = new PI_Entity();
                Dictionary<string, object> dicEntity = new Dictionary<string, object>();
                objEntity = _dlEntity.GetEntitybyId(id, clientId);
                if (objEntity != null)
                {
                    dicEntity = _dlEntity.AssignEntityToDictionary(objEntity);
                }
                BLAttributes bLAttributes = new BLAttributes();
                AttributeList lstAttribute = new AttributeList();
                lstAttribute = bLAttributes.GetAttributeList(clientId, languageId, verticalId, attFamily, BaseData.AttributeColumnType.All, 0, 0, true);
                return ConvertDynamicAttributeColumn(dicEntity, lstAttribute);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                // A fault that already has this type passes through unchanged, so the general
                // catch below does not wrap it a second time.
                throw fc;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped by PIException, with the method name as its context
                // label.
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEntitybyId");
            }
        }

        public string GetEntityNamebyId(long pkId)
        {
            try
            {
                return _dlEntity.GetEntityNamebyId(pkId);
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEntityNamebyId");
            }
        }

        /// <summary>
        /// Returns the client's entity with this NIF as a dictionary of its columns, or null when
        /// the lookup finds none. Unlike GetEntitybyId, no attribute conversion is applied.
        /// </summary>
        public Dictionary<string, object> GetEntitybyNIF(int clientId, string NIF)
        {
            try
            {
                PI_Entity objEntity = new PI_Entity();
                objEntity = _dlEntity.GetEntitybyNIF(clientId, NIF);
                if (objEntity != null)
                {
                    return _dlEntity.AssignEntityToDictionary(objEntity);
                }
                return null;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEntitybyNIF");
            }
        }

        /// <summary>
        /// Saves one entity from key/value pairs whose keys are attribute column names. If the
        /// client's first attribute with "NIF" in its ColumnName is flagged UniqueValue, an
        /// existing entity with the same NIF takes over the save, because its ID is written into
        /// the "ID" entry. The pairs are then validated, their keys are rewritten from ColumnName
        /// to ColumnName_Text, and they are mapped onto a PI_Entity that goes to
        /// SaveEntityCommonAttributes. Returns the saved ID, or 0 when validation fails.
        /// </summary>
        public long SaveEntity(int clientId, int languageId, int verticalId, int UserId, BaseData.AttributeFamily AttFamily, List<CustomDictionary> lstBaseAttributeValues)
        {
            try
            {
                // Starts as false. When the client has no NIF attribute,
                // SaveEntityCommonAttributes therefore receives false and does not merge by NIF.
                bool? isUniqueNIF = false;
                BLAttributes bLAttributes = new BLAttributes();
                Entity.Attribute objAttribute;
                AttributeList lstAttribute = new AttributeList();
                lstAttribute = bLAttributes.GetAttributeList(clientId, languageId, verticalId, AttFamily, BaseData.AttributeColumnType.All, 0, 0, true);
                // This match on the column name is case-sensitive, and the first attribute found
                // wins. The value lookup below upper-cases the key instead, so a key "nif" matches
                // there.
                objAttribute = lstAttribute.lstAttribute.Find(a => a.ColumnName.Contains("NIF"));
                if (objAttribute != null)
                {
                    isUniqueNIF = objAttribute.UniqueValue;
                    if (isUniqueNIF == true)
                    {
                        // Example: entries {"ID": 0, "Nif": "123"} for a client where entity 42
                        // already holds NIF 123 end with the ID entry set to 42. The save then
                        // updates entity 42 instead of adding a new row.
                        CustomDictionary nifvalue = lstBaseAttributeValues.Where(a => a.Key.ToUpper().Contains("NIF")).FirstOrDefault();
                        // A missing, null or whitespace-only NIF value skips the lookup, and the
                        // ID entry stays as supplied.
                        if (nifvalue != null && nifvalue.Value != null && nifvalue.Value.ToString().Trim() != "")
                        {
                            string nifNumber = nifvalue.Value.ToString();
                            PI_Entity objEntity = new PI_Entity();
                            objEntity = _dlEntity.GetEntitybyNIF(clientId, nifNumber);
                            if (objEntity != null)
                            {
                                if (isUniqueNIF == true)
                                {
                                    foreach (var item in lstBaseAttributeValues)
                                    {
                                        // Only the first entry keyed exactly "ID" is overwritten.
                                        // If no such entry exists, nothing changes here.
                                        if (item.Key == "ID")
                                        {
                                            item.Value = objEntity.ID;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // ValidateBaseEntity sees the original column-name keys; they are renamed only
                // after it passes.
                if (ValidateBaseEntity(clientId, languageId, verticalId, AttFamily, lstBaseAttributeValues))
                {
                    PI_Entity objEntity = new PI_Entity();
                    // Keys are rewritten in place on the caller's own list, so after this call the
                    // caller's entries carry ColumnName_Text keys. Keys with no matching attribute
                    // keep their name.
                    foreach (var col in lstBaseAttributeValues)
                    {
                        objAttribute = lstAttribute.lstAttribute.Find(a => a.ColumnName == col.Key);
                        if (objAttribute != null)
                        {
                            col.Key = objAttribute.ColumnName_Text;
                        }
                    }
                    objEntity = _dlEntity.AssignCustomDictionaryToEntity(objEntity, lstBaseAttributeValues);
                    // The isUniqueNIF value found above is passed on, so the same NIF merge rule
                    // is applied again inside SaveEntityCommonAttributes.
                    return SaveEntityCommonAttributes(UserId, clientId, verticalId, languageId, objEntity, isUniqueNIF);
                }
                // A failed validation returns 0 rather than throwing.
                return 0;
            }
            catch (DbEntityValidationException ex)
            {
                // Entity Framework validation errors are rethrown unwrapped, keeping their type
                // and their EntityValidationErrors for callers.
                throw ex;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveEntity");
            }
        }

        /// <summary>
        /// Creates or updates the client's entity with the given NIF from registration data. It
        /// then makes sure an enterprise-entity row links that entity to the client, and returns
        /// the entity ID.
        /// </summary>
        public long SaveEntityRegistrationUsingNIF(Entity.Entity objEntity, int clientId)
        {
            try
            {
                PI_Entity nObjEntity = _dlEntity.GetEntitybyNIF(clientId, objEntity.NIF);
                if (nObjEntity == null)
                {
                    // A new row starts with an empty Code; the real Code is set once the insert
                    // has produced an ID.
                    nObjEntity = new PI_Entity();
                    nObjEntity.Code = string.Empty;
                }

                nObjEntity.Name = objEntity.Name;
                nObjEntity.Address = objEntity.Address;
                nObjEntity.Location = objEntity.Location;
                nObjEntity.PostalCode = objEntity.PostalCode;
                nObjEntity.Telephone = objEntity.Telephone;
                nObjEntity.NIF = objEntity.NIF;
                nObjEntity.Email = objEntity.Email;
                nObjEntity.OtherCompanies = objEntity.OtherCompanies;
                nObjEntity.IsDeleted = objEntity.IsDeleted;
                nObjEntity.ID_PI_EntityType = objEntity.ID_PI_EntityType;
                // CreationDate is reset to now on every call, including updates of an existing
                // row.
                nObjEntity.CreationDate = DateTime.Now;
                // A new row needs two writes: InsertData returns the generated ID, and only then
                // can Code be set to that ID as text and stored with UpdateData. Example: an
                // insert returning 57 leaves Code "57".
                if (nObjEntity.ID == 0)
                {
                    nObjEntity.ID = _dlEntity.InsertData(nObjEntity);
                    nObjEntity.Code = Convert.ToString(nObjEntity.ID);
                    _dlEntity.UpdateData(nObjEntity);
                }
                else
                {
                    _dlEntity.UpdateData(nObjEntity);
                }

                // Looks up the enterprise-entity link for this client and entity and creates a new
                // one if none exists. Either way, the entity and client IDs are set on it before
                // it is saved.
                BLEnterpriseEntity by = new BLEnterpriseEntity();
                EnterpriseEntity lst = new EnterpriseEntity();
                lst = by.GetEnterpriseEntitybyEntityId(clientId, nObjEntity.ID);
                if (lst == null)
                {
                    lst = new EnterpriseEntity();
                }
                lst.ID_PI_Entity = nObjEntity.ID;
                lst.ClientID_CH_tblClientBasic = clientId;
                by.SaveEnterpriseEntity(lst);
                return nObjEntity.ID;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveEntityRegistrationUsingNIF");
            }
        }

        /// <summary>
        /// These three are plain pass-throughs to the data layer. Unlike most methods here, they do
        /// no exception wrapping.
        /// </summary>
        public int GetEntityRegistrationNIFCount(int clientId, int verticalId, string nif)
        {
            return _dlEntity.GetEntityRegistrationNIFCount(clientId, verticalId, nif);
        }
        public long CheckDuplicateEmail(string email)
        {
            return _dlEntity.CheckDuplicateEmail(email);
        }
        public long CheckDuplicateEntityName(string name)
        {
            return _dlEntity.CheckDuplicateEntityName(name);
        }

        /// <summary>
        /// Returns a small Entity holding the id, NIF, name, address, postal code, location,
        /// telephone and email of the client's entity, or null when no row is found. No other
        /// PI_Entity fields are copied.
        /// </summary>
        public Entity.Entity GetEntitybyId(long pkId,int ClientId)
        {
            try
            {
                PI_Entity objEntity = _dlEntity.GetEntitybyId(pkId, ClientId);
                if (objEntity != null)
                {
                    return new Entity.Entity()
                    {
                        ID = objEntity.ID,
                        NIF = objEntity.NIF,
                        Name = objEntity.Name,
                        Address = objEntity.Address,
                        PostalCode = objEntity.PostalCode,
                        Location = objEntity.Location,
                        Telephone = objEntity.Telephone,
                        Email = objEntity.Email
                    };
                }
                return null;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEntitybyId");
            }
        }

        /// <summary>
        /// Updates only the address, location, postal code, telephone and modifier fields of an
        /// existing entity; name, NIF and email stay as stored. An ID of 0 or less writes nothing
        /// and returns 0. Otherwise the method returns what UpdateData returns.
        /// </summary>
        public long SaveEntity(Entity.Entity objEntity, int ClientId)
        {
            try
            {
                long IDParameter = 0;
                if (objEntity.ID > 0)
                {
                    // The stored row is loaded first, so the fields not copied below keep their
                    // stored values when it is written back.
                    PI_Entity data = _dlEntity.GetEntitybyId(objEntity.ID, ClientId);
                    data.ID = objEntity.ID;

                    data.Address = objEntity.Address;
                    data.Location = objEntity.Location;
                    data.PostalCode = objEntity.PostalCode;
                    data.Telephone = objEntity.Telephone;
                    data.ModifiedUserId = objEntity.ModifiedUserId;
                    data.ModifiedDate = DateTime.Now;

                    IDParameter = _dlEntity.UpdateData(data);
                }
                return IDParameter;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveEntity");
            }
        }

        /// <summary>
        /// Checks a NIF before registration and throws a translated message in two cases, tested in
        /// this order: client portal access is already enabled for the NIF, or a registration for
        /// it already exists. Otherwise it returns the matching entity's details, or a new Entity
        /// with nothing copied when no row has this NIF. It never returns null.
        /// </summary>
        public Entity.Entity ValidateEntityRegistrationNIF(int clientId, int verticalId, int languageId, string nifNumber)
        {
            long CheckClient = _dlEntity.CheckClientPortalAccessUsingNIF(clientId, nifNumber);
            if (CheckClient > 0)
            {
                // GetTranslationString receives a key and an English fallback text; its result
                // becomes the fault message.
                throw CH.Business.ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_ClientportalAccessEnabledforNIF", "Portal access has been already enabled for the NIF. Please contact support team"), "ValidateEntityRegistrationNIF");
            }
            BLEntityRegistration bLEntityRegister = new BLEntityRegistration();
            int count = bLEntityRegister.GetRegistrationNIFCount(clientId, verticalId, nifNumber);
            if (count > 0)
            {
                throw CH.Business.ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_NifAlreadyRegistered", "NIF has been already registered. Wait for registration activation mail or please contact support team"), "ValidateEntityRegistrationNIF");
            }
            PI_Entity objEntity = new PI_Entity();
            Entity.Entity lst = new Entity.Entity();
            objEntity = _dlEntity.GetEntitybyNIF(clientId, nifNumber);
            if (objEntity != null)
            {
                lst.ID = objEntity.ID;
                lst.Name = objEntity.Name;

                lst.NIF = objEntity.NIF;
                lst.Email = objEntity.Email;
                lst.Address = objEntity.Address;
                lst.Location = objEntity.Location;
                lst.PostalCode = objEntity.PostalCode;
                lst.Telephone = objEntity.Telephone;
                lst.OtherCompanies = objEntity.OtherCompanies;
            }
            return lst;
        }

        /// <summary>
        /// Performs the same copy as the end of ValidateEntityRegistrationNIF, without the portal
        /// and registration checks. When the NIF is unknown it returns an empty Entity, not null.
        /// </summary>
        public Entity.Entity GetEntityDetailsbyNIF(int clientId, string nifNumber)
        {
            PI_Entity objEntity = new PI_Entity();
            Entity.Entity lst = new Entity.Entity();
            objEntity = _dlEntity.GetEntitybyNIF(clientId, nifNumber);
            if (objEntity != null)
            {
                lst.ID = objEntity.ID;
                lst.Name = objEntity.Name;

                lst.NIF = objEntity.NIF;
                lst.Email = objEntity.Email;

                lst.Address = objEntity.Address;
                lst.Location = objEntity.Location;
                lst.PostalCode = objEntity.PostalCode;
                lst.Telephone = objEntity.Telephone;
                lst.OtherCompanies = objEntity.OtherCompanies;
            }
            return lst;
        }

        /// <summary>
        /// Saves an entity from the transactions model and reports the result as a status and
        /// message instead of throwing. Any exception, validation faults included, becomes status
        /// false with the exception's message.
        /// </summary>
        public ServiceResult SaveEntityForTransactions(int UserId,int clientId, int verticalId, int languageId, LORLARIA.Entity.Transactions.Entity loData)
        {
            ServiceResult lst = new ServiceResult();
            try
            {
                PI_Entity objEntity = new PI_Entity();
                objEntity.ID = loData.ID;
                objEntity.ID_PI_EntityType = loData.ID_PI_EntityType;
                // Country, region and postal-code references are set to null on the object handed
                // to the save.
                objEntity.CountryId_CH_tblMastCountry = null;
                objEntity.RegionId_CH_tblMastRegions = null;
                objEntity.ID_PI_PostalCode = null;

                objEntity.NIF = loData.NIF;
                objEntity.Name = loData.Name;
                objEntity.Address = loData.Address;
                objEntity.DoorNo = loData.DoorNo;
                objEntity.Floor = loData.Floor;
                objEntity.Block = loData.Block;
                objEntity.Location = loData.Location;
                objEntity.Telephone = loData.Telephone;
                objEntity.PostalCode = loData.PostalCode;
                objEntity.Email = loData.Email;
                // isUniqueNIF is passed as true, so an existing entity with the same NIF for the
                // client is updated instead of a second one being added. Any positive returned ID
                // counts as success.
                if (SaveEntityCommonAttributes(UserId, clientId, verticalId, languageId, objEntity,true) > 0)
                {
                    lst.status = true;
                    lst.message = "Success";
                }
                else
                {
                    lst.status = false;
                    lst.message = "Failure";
                }
                return lst;
            }
            catch (Exception ex)
            {
                lst.status = false;
                lst.message = ex.Message;
                return lst;
            }
        }

        /// <summary>
        /// Central insert-or-update for a PI_Entity. It rejects a missing entity type and turns
        /// zero foreign keys into null. It then picks the stored row to update (by NIF when
        /// isUniqueNIF is true, otherwise by ID) and keeps that row's creation fields. After
        /// writing the row, it links the entity to the client, to the user when the user lacks
        /// access to all entities, and to the sync table. Returns the entity ID.
        /// </summary>
        public long SaveEntityCommonAttributes(int UserId,int clientId,int verticalId,int languageId,PI_Entity loData, bool? isUniqueNIF)
        {
            PI_Entity objEntity;
            try
            {
                // An entity type of 0 or less throws a translated message, with "SaveEntity" as
                // context, before anything is written.
                if (loData.ID_PI_EntityType <= 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_SelectEntityType", "Please Select Entity Type"), "SaveEntity");
                }
                // A zero in these optional references is stored as null, so the column is left
                // empty instead of holding 0.
                if (loData.CountryId_CH_tblMastCountry == 0)
                {
                    loData.CountryId_CH_tblMastCountry = null;
                }
                if (loData.RegionId_CH_tblMastRegions == 0)
                {
                    loData.RegionId_CH_tblMastRegions = null;
                }
                if (loData.ID_PI_PostalCode == 0)
                {
                    loData.ID_PI_PostalCode = null;
                }
                if (loData.ID_PI_OrgHierarchy == 0)
                {
                    loData.ID_PI_OrgHierarchy = null;
                }
                objEntity = new PI_Entity();
                // When a row with this NIF exists and isUniqueNIF is true, that row's ID replaces
                // the incoming one, so saving a NIF already on file updates the existing row.
                // Example: an incoming ID 0 whose NIF is held by entity 42 becomes an update of
                // 42.
                objEntity = _dlEntity.GetEntitybyNIF(clientId, loData.NIF);
                if (objEntity != null)
                {
                    if (isUniqueNIF == true)
                    {
                        loData.ID = objEntity.ID;
                    }
                    else
                    {
                        // Without the uniqueness rule, the NIF match is dropped and the row is
                        // reloaded by the incoming ID. objEntity then holds the stored version of
                        // the row being updated.
                        if (loData.ID > 0)
                        {
                            objEntity = _dlEntity.GetEntitybyId(loData.ID, clientId);
                        }
                    }
                }
                else
                {
                    if (loData.ID > 0)
                    {
                        objEntity = _dlEntity.GetEntitybyId(loData.ID, clientId);
                    }
                }

                // On update, the creation fields and Code come from the stored row found above, so
                // any values for them on the incoming object are ignored.
                if (loData.ID > 0)
                {
                    loData.CreatedFrom = objEntity.CreatedFrom;
                    loData.CreationDate = objEntity.CreationDate;
                    loData.CreatorUserId = objEntity.CreatorUserId;
                    loData.Code = objEntity.Code;

                    // The modification time comes from GetCurrentDateTime for the client, while
                    // the user-entity row below uses DateTime.Now.
                    loData.ModifiedDate = GetCurrentDateTime(clientId);
                    loData.ModifiedUserId = UserId;
                    _dlEntity.Update(loData);
                }
                else
                {
                    // Insert path: Code is saved empty, and Add assigns the new ID to loData. Code
                    // then becomes that ID as text, and a second write stores it.
                    loData.CreationDate = GetCurrentDateTime(clientId);
                    loData.CreatorUserId = UserId;
                    loData.Code = "";
                    _dlEntity.Add(loData);
                    loData.Code = loData.ID.ToString();
                    _dlEntity.Update(loData);
                }

                // Every save through this method makes sure an enterprise-entity row links the
                // entity to the client, reusing an existing row when one is found.
                BLEnterpriseEntity bLEnterpriseEntity = new BLEnterpriseEntity();
                EnterpriseEntity lstEnterpriseEntity = new EnterpriseEntity();
                lstEnterpriseEntity = bLEnterpriseEntity.GetEnterpriseEntitybyEntityId(clientId, loData.ID);
                if (lstEnterpriseEntity == null)
                {
                    lstEnterpriseEntity = new EnterpriseEntity();
                }
                lstEnterpriseEntity.ID_PI_Entity = loData.ID;
                lstEnterpriseEntity.ClientID_CH_tblClientBasic = clientId;
                bLEnterpriseEntity.SaveEnterpriseEntity(lstEnterpriseEntity);
                
                // Users who can access all entities get no per-user link. Other users get one,
                // inserted only when CheckUserEntityExists returns 0 for the pair. The ID is
                // narrowed with Convert.ToInt32, which throws OverflowException for IDs above
                // Int32.MaxValue.
                if (_dlEntity.GetAccessAllEntity(UserId)==false)
                {
                    //Save User Entity
                    List<PI_UserEntity> loListUserEntity = new List<PI_UserEntity>();
                    BLUsers bLUsers = new BLUsers();
                    BLUserEstablishment bLUserEstablishment = new BLUserEstablishment();

                    PI_UserEntity objUserEntity = new PI_UserEntity();
                    objUserEntity.ID_PI_Entity = loData.ID;
                    objUserEntity.EmployeeId_CH_tblEmployeeBasics = UserId;
                    objUserEntity.CreationDate = System.DateTime.Now;
                    objUserEntity.CreatorUserId = UserId;
                    loListUserEntity.Add(objUserEntity);
                    if (_IDLUserEntity.CheckUserEntityExists(UserId, Convert.ToInt32(loData.ID)) == 0)
                        _IDLUserEntity.InsertData(loListUserEntity);

                }


                // Records a sync-table entry for this PI_Entity row, with the saving user as both
                // creator and modifier. It runs after every insert or update that reaches this
                // point.
                CH.Business.BLFOSyncTables objFOS = new CH.Business.BLFOSyncTables();
                objFOS.dbId = 0;
                objFOS.dbTableName = "PI_Entity";
                objFOS.dbTableCode = CH.Business.BLFOSyncTables.enmSyncTables.FT_PI_Entity.ToString();
                objFOS.dbReferenceId = loData.ID;
                objFOS.dbCreatedUserId = UserId;
                objFOS.dbModifiedUserId = UserId;
                objFOS.dbClientID = clientId;
                objFOS.dbIsDeleted = false;
                objFOS.SaveFO_SyncTables(UserId, objFOS);
               
                return loData.ID;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps the entity with this id, looked up without a client, into the transactions model
        /// that SaveEntityForTransactions accepts.
        /// </summary>
        public LORLARIA.Entity.Transactions.Entity GetEntityDetailsByIdForTransactions(long id)
        {
            try
            {
                PI_Entity objData = new PI_Entity();
                LORLARIA.Entity.Transactions.Entity lst = new LORLARIA.Entity.Transactions.Entity();
                objData = _dlEntity.GetEntitybyId(id);

                lst.ID = objData.ID;
                lst.ID_PI_EntityType = objData.ID_PI_EntityType;
                lst.NIF = objData.NIF;
                lst.Name = objData.Name;
                lst.Address = objData.Address;
                lst.DoorNo = objData.DoorNo;
                lst.Floor = objData.Floor;
                lst.Block = objData.Block;
                lst.Location = objData.Location;
                lst.Telephone = objData.Telephone;
                lst.Email = objData.Email;

                return lst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of product settings for the entity and product; the data layer sets
        /// recordCount through the ref parameter.
        /// </summary>
        public List<EntityProduct> GetEntityProductSettingsPaging(int productId,long entityId,int jtPageIndex, int jtPageSize, string jtSorting, ref int recordCount)
        {
            try
            {
                return _dlEntity.GetEntityProductSettingsPaging(productId, entityId, jtPageIndex, jtPageSize, ref recordCount);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEntityProductSettingsPaging");
            }
        }
        /// <summary>
        /// Adds a product setting for an entity. If CheckEntityProductDuplication reports a match
        /// for the service type, entity and record ID, a translated duplicate message is thrown.
        /// The first product saved for an entity becomes the default even when Default is false.
        /// Saving with Default true first clears the default on the entity's other products.
        /// Returns what InsertEntityProduct returns.
        /// </summary>
        public long SaveEntityProductSetting(EntityProduct objData)
        {
            try
            {
                if (_dlEntity.CheckEntityProductDuplication(objData.PIServiceTypeId_PI_TblMasterServiceType, objData.ID_PI_Entity,objData.ID)>0)
                {
                    throw CH.Business.ExceptionContainer.PIException(BaseBusiness.GetTranslationString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveEntityProductSetting");
                }
                PI_EntityProduct objEntityProduct = new PI_EntityProduct();
                objEntityProduct.ID = objData.ID;
                objEntityProduct.ID_PI_Entity = objData.ID_PI_Entity;
                objEntityProduct.PIServiceTypeId_PI_TblMasterServiceType = objData.PIServiceTypeId_PI_TblMasterServiceType;
                // Example: an entity with no products, saved with Default false, gets IsDefault
                // true. Once it has one product, a later save with Default false stays
                // non-default.
                if(_dlEntity.GetEntityProductCount(objData.ID_PI_Entity.GetValueOrDefault())==0 && objData.Default==false)
                {
                    objEntityProduct.IsDefault = true;
                }
                else
                {
                    objEntityProduct.IsDefault = objData.Default;
                }
                objEntityProduct.CreatedUserId = objData.CreatedUserId;
                objEntityProduct.CreatedDate = objData.CreatedDate;
                // Only an explicit Default true clears the other defaults; the automatic default
                // from the branch above does not call RemoveDefaultForOtherProduct.
                if(objData.Default == true)
                {
                    _dlEntity.RemoveDefaultForOtherProduct(objData.PIServiceTypeId_PI_TblMasterServiceType, objData.ID_PI_Entity);
                }
                return _dlEntity.InsertEntityProduct(objEntityProduct);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveEntityProductSetting");
            }
        }
        public bool DeleteEntityProductSetting(long ID)
        {
            try
            {
                return _dlEntity.DeleteEntityProductSetting(ID);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteEntityProductSetting");
            }
        }

        public List<Entity.Entity> GetAllEntity(int userId)
        {
            try
            {
                return _dlEntity.GetAllEntity(userId);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllEntity");
            }
        }

        /// <summary>
        /// Builds the entity's daily report as a PDF and returns the file's URL. The ADO layer
        /// returns the report as two HTML parts built with the SiteURL setting. They are joined,
        /// HTML-decoded and rendered to A4 pages, and each page is stamped with "Page n of m". The
        /// PDF is saved under a GUID name in a temp folder below FileTransferLocation, after older
        /// files there are deleted.
        /// </summary>
        public string ViewEntityDailyReport(int clientId, int languageId, int verticalId, int userId, long entityId)
        {
            try
            {
                DLADOConnection dlAdoConnection = new DLADOConnection();
                string htmlJasReportUrl = "";
                string htmlcontentFilterExport = "";
                Tuple<string, string> _tuple = new Tuple<string, string>(htmlJasReportUrl, htmlcontentFilterExport);
                string siteUrl = ConfigurationManager.AppSettings["SiteURL"];
                _tuple = dlAdoConnection.ViewEntityDailyReport(clientId, languageId, verticalId, userId, entityId, siteUrl);
                // Item1 and Item2 are joined before decoding, so entity-encoded markup in either
                // part is turned back into HTML that the renderer can lay out.
                string HTMLContentReport = HttpUtility.HtmlDecode(_tuple.Item1 + _tuple.Item2);
                string HTMLContent = "";

                PdfDocument Document = new PdfDocument();
                PdfGenerateConfig config = new PdfGenerateConfig();
                config.PageSize = PdfSharp.PageSize.A4;
                // Footer box in points, measured from the page's top-left corner: x 250, y 810,
                // 250 wide. An A4 page is 842 points high, and with the 50-point bottom margin
                // content stops at 792, so the page number at 810 falls in the margin below the
                // content.
                PdfSharp.Drawing.XRect RectRightBottom = new PdfSharp.Drawing.XRect(250, 810, 250, 220);
                PdfSharp.Drawing.XFont setFontPage = new PdfSharp.Drawing.XFont("Verdana", 8);
                PdfSharp.Drawing.XStringFormat xStringDrawPage = new PdfSharp.Drawing.XStringFormat();
                config.MarginBottom = 50;
                config.MarginLeft = 10;
                config.MarginRight = 10;
                config.MarginTop = 20;
                config.PageSize = PdfSharp.PageSize.A4;
                // GeneratePdf lays the HTML out across as many A4 pages as it needs. The page
                // count is only final after this call, and the footer loop relies on it.
                Document = PdfGenerator.GeneratePdf(HTMLContentReport, config, null);
                // Page numbers are 1-based: index 0 of a 3-page document shows "Page 1 of 3".
                for (int i = 0; i < Document.PageCount; i++)
                {
                    PdfPage Page = Document.Pages[i];
                    double PageWidth = Page.Width;
                    double PageHeight = Page.Height;
                    PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(Page);
                    gfx.DrawString(string.Format("Page {0} of {1}", i + 1, Document.PageCount), setFontPage, PdfSharp.Drawing.XBrushes.Black, RectRightBottom, xStringDrawPage);
                    gfx.Dispose();
                }

                // A GUID file name keeps concurrent reports from overwriting each other in the
                // shared temp folder.
                string filterContentFileNameOrGuid = System.Guid.NewGuid().ToString();
                string InvoiceViewPDFLocation = System.Configuration.ConfigurationManager.AppSettings["FileTransferLocation"];
                // The subfolder is appended to the setting with no separator added, so the setting
                // has to end with a path separator for the folder to land inside it.
                InvoiceViewPDFLocation += @"Documents\Reports\MainReport\Temp\";
                if (!System.IO.Directory.Exists(InvoiceViewPDFLocation))
                {
                    System.IO.Directory.CreateDirectory(InvoiceViewPDFLocation);
                }
                // Housekeeping runs on every call: files whose creation date is before today's
                // date are removed. Example: a file created yesterday at 23:59 is deleted, while
                // one created today at 00:01 is kept.
                var ReportDirToDelete = System.IO.Directory.GetFiles(InvoiceViewPDFLocation);
                foreach (string filePath in ReportDirToDelete)
                {
                    System.IO.FileInfo fiTemp = new System.IO.FileInfo(filePath);
                    if (fiTemp.CreationTime.Date < System.DateTime.Now.Date)
                    {
                        fiTemp.Delete();
                    }
                }
                string pdfSavepath = InvoiceViewPDFLocation;
                InvoiceViewPDFLocation = InvoiceViewPDFLocation + filterContentFileNameOrGuid + ".pdf";
                if (HTMLContent != "")
                {
                    PdfDocument DocumentNewPage = PdfGenerator.GeneratePdf(HTMLContent, config, null);
                    for (int i = 0; i < DocumentNewPage.PageCount; i++)
                    {
                        PdfPage Page = DocumentNewPage.Pages[i];
                        double PageWidth = Page.Width;
                        double PageHeight = Page.Height;
                        PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(Page);
                        gfx.DrawString(string.Format("Page {0} of {1}", i + 1, DocumentNewPage.PageCount), setFontPage, PdfSharp.Drawing.XBrushes.Black, RectRightBottom, xStringDrawPage);
                        gfx.Dispose();
                    }
                    pdfSavepath = pdfSavepath + filterContentFileNameOrGuid + "_NewPage.pdf";
                    DocumentNewPage.Save(pdfSavepath);
                    PdfDocument newDoc = PdfReader.Open(pdfSavepath, PdfDocumentOpenMode.Import);
                    using (Document)
                    {
                        CopyPages(newDoc, Document);
                        Document.Save(InvoiceViewPDFLocation);
                    }
                }
                else
                {
                    Document.Save(InvoiceViewPDFLocation);
                }
                if (System.IO.File.Exists(pdfSavepath))
                {
                    System.IO.File.Delete(pdfSavepath);
                }
                // The returned value is what GetFileURL, called on a fresh BLEntity, yields for
                // the saved PDF path.
                return new BLEntity().GetFileURL(InvoiceViewPDFLocation);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "ViewEntityDailyReport");
            }
        }
        /// <summary>
        /// Appends every page of from to the end of to, in order. PdfSharp only accepts pages from
        /// another document when that document was opened in Import mode, as PdfReader.Open does
        /// above.
        /// </summary>
        void CopyPages(PdfDocument from, PdfDocument to)
        {
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }

        public EntityProductUsers GetUserDetails(long EntityId)
        {
            try
            {
                return _dlEntity.GetUserDetails(EntityId);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "ViewEntityDailyReport");
            }
        }
        #endregion

        #region Entity Import And Export CSV
        /// <summary>
        /// Deletes an entity and what depends on it. An id of 0 or less, or an id with no row for
        /// the client, does nothing and still returns true. Otherwise the registration with the
        /// entity's NIF, the entity's import data and both external-user links are deleted first.
        /// The entity row is removed only when both external-user deletions report true, and true
        /// is returned either way.
        /// </summary>
        public bool DeleteEntity(int clientId, int verticalid, long id)
        {
            try
            {
                if (id > 0)
                {
                    PI_Entity data = new PI_Entity();
                    BLExternalUsersEntityObject bLExternalUsersEntityObject = new BLExternalUsersEntityObject ();
                    BLExternalUsers bLExternalUsers = new BLExternalUsers();
                    data = _dlEntity.GetEntitybyId(id, clientId);
                    if (data != null)
                    {
                        BLEntityRegistration objEntityRegistration = new BLEntityRegistration();
                        objEntityRegistration.DeleteEntityRegistration(clientId, verticalid, data.NIF);
                        _dlEntity.DeleteImportDatabyEntityID(data.ID);
                        bool entityObjectsDeleted=bLExternalUsersEntityObject.DeleteExternalUsersEntityWhenEntityDelete(id);
                        bool externalUsersDeleted=bLExternalUsers.DeleteExternalUsersEntityWhenEntityDelete(id);
                        if(externalUsersDeleted&&entityObjectsDeleted)
                        _dlEntity.Remove(data);
                    }
                }
                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteEntity");
            }
        }
        /// <summary>
        /// Returns one page of the client's entities as lookups. filterCondition is passed through
        /// unchanged, and recordCount is filled through the ref parameter.
        /// </summary>
        public List<Lookup> GetAllLookupEntity(int clientId, string filterCondition, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {
                return _dlEntity.GetAllLookupEntity(clientId, filterCondition, pageIndex, pageSize, ref recordCount);
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllLookupEntity");
            }
        }
        #endregion

        public string GetEntityEmailbyId(long pkId)
        {
            try
            {
                return _dlEntity.GetEntityEmailbyId(pkId);
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEntityEmailbyId");
            }
        }

        #region Validate Entity before delete
        /// <summary>
        /// Checks, in this order, distributor objects in inspections, inspections, brands, assets,
        /// objects and contracts that reference the entity. The first nonzero count throws its
        /// translated message, so only one dependency is reported per call. Returns true when all
        /// counts are zero.
        /// </summary>
        public bool CheckEntityDependencyRecords(int ClientID, int VerticalID, int LanguageID, int EntityID)
        {
            try
            {
                if (_dlEntity.GetEntitiesProjectObjectCount(EntityID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_EntityDistributorDependency", "Unable to Delete. Record used  for distributor in inspection. Please delete related Inspection records"), "CheckEntityDependencyRecords");
                }
                else if (_dlEntity.GetEntitiesProjectCount(EntityID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_EntityProjectDependency", "Unable to Delete. Record used in inspection. Please delete related Inspection records"), "CheckEntityDependencyRecords");
                }
                else if (_dlEntity.GetEntitiesBrandCount(EntityID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_EntityBrandDependency", "Unable to Delete. Record used in Brand. Please delete related Brand records"), "CheckEntityDependencyRecords");
                }
                else if (_dlEntity.GetEntitiesAssetCount(EntityID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_EntityAssetDependency", "Unable to Delete. Record used in Assets. Please delete related Asset records"), "CheckEntityDependencyRecords");
                }
                else if (_dlEntity.GetEntitiesObjectCount(EntityID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_EntityObjectDependency", "Unable to Delete. Record used in Objects. Please delete related Object records"), "CheckEntityDependencyRecords");
                }
                else if (_dlEntity.GetEntitiesContractCount(EntityID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_EntityContractDependency", "Unable to Delete. Record used in Contracts. Please delete related Contract records"), "CheckEntityDependencyRecords");
                }
                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "CheckEntityDependencyRecords");
            }
        }
        #endregion
        /// <summary>
        /// Creates or updates an entity from external-user data and links it to the client. Unlike
        /// SaveEntityCommonAttributes, it does no NIF merge, no entity-type check and writes no
        /// user or sync record. A null clientId is treated as 0 for the enterprise-entity link.
        /// </summary>
        public long SaveEntityForExternalUsers(Entity.Entity objEntity , int? clientId)
        {
            try
            {
                //Save Entity
                PI_Entity data = new PI_Entity();
                data.ID = objEntity.ID;
                data.Code = objEntity.Code;
                data.Name = objEntity.Name;

                data.Address = objEntity.Address;
                data.Location = objEntity.Location;
                data.PostalCode = objEntity.PostalCode;
                data.Telephone = objEntity.Telephone;
                data.NIF = objEntity.NIF;
                data.Email = objEntity.Email;
                data.OtherCompanies = objEntity.OtherCompanies;
                data.IsDeleted = objEntity.IsDeleted;
                data.ID_PI_EntityType = objEntity.ID_PI_EntityType;
                // CreationDate is set to now on every call, existing rows included.
                data.CreationDate = System.DateTime.Now;
                // A new row is inserted to obtain its ID, and Code is set to that ID; the single
                // UpdateData below then stores it. An existing row is written with the caller's
                // Code as given.
                if (data.ID == 0)
                {
                    data.ID = _dlEntity.InsertData(data);
                    data.Code = Convert.ToString(data.ID);
                }
                _dlEntity.UpdateData(data);

                //Save Enterprise Entity
                EnterpriseEntity objEnterprise = new EnterpriseEntity();
                BLEnterpriseEntity bLEnterpriseEntity = new BLEnterpriseEntity();
                objEnterprise = bLEnterpriseEntity.GetEnterpriseEntitybyEntityId(clientId ?? 0, data.ID);
                if (objEnterprise == null)
                {
                    objEnterprise = new EnterpriseEntity();
                }
                objEnterprise.ID_PI_Entity = data.ID;
                objEnterprise.ClientID_CH_tblClientBasic = clientId ?? 0;                
                bLEnterpriseEntity.SaveEnterpriseEntity(objEnterprise);
                return data.ID;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> fc)
            {
                throw fc;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveEntityForExternalUsers");
            }
        }

    }
}
