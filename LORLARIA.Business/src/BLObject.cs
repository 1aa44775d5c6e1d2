/*
 * Business operations for PI_Establishment records, each BLObject working through its own
 * IDLObject and IDLUserEstablishment data-layer instances. Read paths load rows, flatten them to
 * dictionaries, sometimes merge in the parent's fields, and pass the result through
 * ConvertDynamicAttributeColumn with the SmallTextBox attribute list from BLAttributes. Writes go
 * through SaveObjectCommonAttributes, which turns zero links into null, and then either updates a
 * row or inserts one. When the NIF is unique, an insert can instead merge into a stored row that
 * has the same NIF. After saving it logs cluster changes, links the saving user to the site and
 * records a sync entry. Most methods let WebFaultException<ExceptionContainer> pass unchanged and
 * wrap any other exception with ExceptionContainer.PIException and the method name.
 */
using CH.Business;
using CH.Data;
using LORLARIA.Business.CommonUtility;
using LORLARIA.Data;
using static LORLARIA.Data.BaseData;
using AttributeFamily = LORLARIA.Data.BaseData.AttributeFamily;
using LORLARIA.Entity;
using PI.TranslationLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.Text;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    /// <summary>
    /// Inherits ValidateBaseEntity, GetCurrentDateTime, GetTranslationString and
    /// ConvertDynamicAttributeColumn from BaseBusiness; all database access goes through the two
    /// data-layer fields.
    /// </summary>
    public class BLObject : BaseBusiness
    {
        /// <summary>
        /// Data-layer access for establishment rows; set once in the constructor and used by nearly
        /// every method.
        /// </summary>
        readonly IDLObject _dlObject;
        /// <summary>
        /// Used only by SaveObjectCommonAttributes, to check and insert the user-to-establishment
        /// link.
        /// </summary>
        readonly IDLUserEstablishment _IDLUserEstablishment;


        /// <summary>
        /// Creates the concrete data-layer classes directly, so every BLObject gets its own pair of
        /// instances and none can be supplied from outside.
        /// </summary>
        public BLObject()
        {
            _dlObject = new DLObject();
            _IDLUserEstablishment = new DLUserEstablishment();
        }
        /// <summary>
        /// Returns one establishment as a dictionary. The entity's own fields come first, then the
        /// parent's fields are added, and finally the keys are converted through the attribute list
        /// for the given family.
        /// </summary>
        public Dictionary<string, object> GetObjectbyId(int clientId, int languageId, int verticalId, AttributeFamily attFamily,long id, int scheduleId)
        {
            try
            {
                PI_Establishment emp = new PI_Establishment();

                Dictionary<string, object> pending_tasks = new Dictionary<string, object>();
                Dictionary<string, object> d = new Dictionary<string, object>();
                // This overload also takes scheduleId. When no row matches, d and pending_tasks
                // stay empty and the method converts an empty dictionary instead of failing.
                emp = _dlObject.GetObjectbyId(id,clientId,scheduleId);
                if (emp != null)
                {

                    d = _dlObject.AssignEntityToDictionary(emp);
                    pending_tasks = _dlObject.GetParentObject(emp.ParentId);

                }
                // Union compares whole key/value pairs, so a key with an equal value on both sides
                // is kept once. A key with different values on the two sides survives twice, and
                // ToDictionary then throws a duplicate-key exception, which the general catch
                // below wraps.
                d = d.Union(pending_tasks).ToDictionary(k => k.Key, v => v.Value);

                BLAttributes bLAttributes = new BLAttributes();
                AttributeList attributes = new AttributeList();

                // The second zero sits where SaveObject passes objectGroupID; here no object group
                // is given.
                attributes = bLAttributes.GetAttributeList(
                                clientId,
                                languageId,
                                verticalId,
                                attFamily,
                                AttributeColumnType.SmallTextBox,
                                0,
                                0,
                                true);


                return ConvertDynamicAttributeColumn(d, attributes);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                // A fault that is already in service form is passed on as it is, so it is not
                // wrapped a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectbyId");
            }
        }

        /// <summary>
        /// Batch form of GetObjectbyId without a schedule id. Each row returned by the single data
        /// call becomes one converted dictionary with its parent's fields merged in. Ids with no
        /// row produce no entry, and the output follows the data layer's order.
        /// </summary>
        public List<Dictionary<string, object>> GetObjectbyIds(int clientId, int languageId, int verticalId, AttributeFamily attFamily, List<long> id)
        {
            try
            {
                List<PI_Establishment> emp = new List<PI_Establishment>();
                List<Dictionary<string, object>> pending_tasks = new List<Dictionary<string, object>>();
                Dictionary<string, object> d = new Dictionary<string, object>();
                // d is reassigned on every pass, so no values carry over from one establishment to
                // the next.
                foreach (var x in _dlObject.GetObjectbyId(id))
                {
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    d = _dlObject.AssignEntityToDictionary(x);
                    obj = _dlObject.GetParentObject(x.ParentId);
                    // The same Union/ToDictionary rule applies here: a key shared with the parent
                    // dictionary but holding a different value makes this pass throw, and the
                    // whole batch fails with it.
                    d = d.Union(obj).ToDictionary(k => k.Key, v => v.Value);
                    BLAttributes bLAttributes = new BLAttributes();
                    AttributeList attributes = new AttributeList();

                    // The attribute list depends only on the method's arguments, so every
                    // iteration asks for the same list.
                    attributes = bLAttributes.GetAttributeList(
                                    clientId,
                                    languageId,
                                    verticalId,
                                    attFamily,
                                    AttributeColumnType.SmallTextBox,
                                    0,
                                    0,
                                    true);

                    pending_tasks.Add(ConvertDynamicAttributeColumn(d, attributes));
                }

                return pending_tasks;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectbyIds");
            }
        }

        /// <summary>
        /// Pass-through to the data layer; only the exception wrapping is added here.
        /// </summary>
        public string GetObjectNamebyId(long id)
        {
            try
            {
                return _dlObject.GetObjectNamebyId(id);

            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectNamebyId");
            }
        }

        /// <summary>
        /// Pass-through returning the type text for an establishment id, with the usual exception
        /// wrapping.
        /// </summary>
        public string GetObjectTypebyId(long id)
        {
            try
            {
                return _dlObject.GetObjectTypebyId(id);

            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectTypebyId");
            }
        }
        /// <summary>
        /// Pass-through returning the stored NIF for an establishment id, with the usual exception
        /// wrapping.
        /// </summary>
        public string GetObjectNIFbyId(long id)
        {
            try
            {
                return _dlObject.GetObjectNIFbyId(id);

            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectNIFbyId");
            }
        }

        //add object bulk

        public List<Dictionary<string, object>> GetBulkObjectbyIds(int clientId, int languageId, int verticalId, int UserID, AttributeFamily attFamily, long[] ids)
        {
            // Batch reader that, unlike GetObjectbyIds, does not merge parent fields. It fetches
            // the attribute list once and reuses it for every row.
            try
            {
                List<PI_Establishment> emp = new List<PI_Establishment>();
                List<Dictionary<string, object>> pending_tasks = new List<Dictionary<string, object>>();
                // Copying to a list and then applying Distinct means an id passed twice is
                // requested once. For example, ids {5, 7, 5} are sent as {5, 7}. A null array
                // makes the List constructor throw, and the general catch wraps that.
                List<long> eIds = new List<long>(ids);

                foreach (var x in _dlObject.GetBulkObjectbyIds(eIds.Distinct().ToList()))
                {
                    Dictionary<string, object> empobj = new Dictionary<string, object>();
                    empobj = _dlObject.AssignEntityToDictionary(x);
                    pending_tasks.Add(empobj);
                }


                BLAttributes bLAttributes = new BLAttributes();
                AttributeList attributes = new AttributeList();

                attributes = bLAttributes.GetAttributeList(
                                clientId,
                                languageId,
                                verticalId,
                                attFamily,
                                AttributeColumnType.SmallTextBox,
                                0,
                                0,
                                true);
                List<Dictionary<string, object>> empList = new List<Dictionary<string, object>>();
                foreach (var empItem in pending_tasks)
                {
                    empList.Add(ConvertDynamicAttributeColumn(empItem, attributes));
                }
                return empList;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBulkObjectbyIds");
            }
        }


        /// <summary>
        /// Looks up the establishment attached to an entity. It returns the raw flattened
        /// dictionary without key conversion, or null when the entity has none.
        /// </summary>
        public Dictionary<string, object> GetObjectbyEntityId(long entityId)
        {
            try
            {
                PI_Establishment emp = new PI_Establishment();

                emp = _dlObject.GetObjectbyEntityId(entityId);
                if (emp != null)
                {
                    return _dlObject.AssignEntityToDictionary(emp);
                }
                return null;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectbyEntityId");
            }
        }

        /// <summary>
        /// Resolves an establishment id from an ERP address code, passing on whatever the data
        /// layer returns for an unknown code.
        /// </summary>
        public long GetObjectIdbyErpAddressCode(string erpCode)
        {
            try
            {
                PI_Establishment PIObj = new PI_Establishment();
                return _dlObject.GetObjectIdbyErpAddressCode(erpCode);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectIdbyErpAddressCode");
            }
        }
        /// <summary>
        /// Saves an establishment from a list of key/value pairs. A submitted ID of "0" can first
        /// be turned into an existing ID. The list is then validated, its keys are renamed from
        /// column names to the entity's property names, and the result goes to
        /// SaveObjectCommonAttributes. If validation fails, the method returns 0.
        /// </summary>
        public long SaveObject(int clientId, int languageId, int verticalId, int UserId, List<CustomDictionary> lstBaseAttributeValues, AttributeFamily AttFamily, int objectGroupID)
        {
            try
            {
                PI_Establishment emp = new PI_Establishment();
                // The match on "ID" is exact and case-sensitive. If no such entry exists, the
                // asset-number and CUI lookups below are skipped entirely.
                CustomDictionary IDdic = lstBaseAttributeValues.Where(a => a.Key == "ID").FirstOrDefault();
                if (IDdic != null && IDdic.Value != null && IDdic.Value.ToString().Trim() == "0")
                {
                    // The key test is case-insensitive and uses Contains, so any key whose name
                    // includes ASSETNUMBER qualifies and the first one in list order wins. The CUI
                    // id is tried only when no asset-number value is present.
                    IDdic = lstBaseAttributeValues.Where(a => a.Key.ToUpper().Contains("ASSETNUMBER")).FirstOrDefault();
                    if (IDdic != null && IDdic.Value != null && IDdic.Value.ToString().Trim() != "")
                    {
                        emp = _dlObject.GetObjectbyAssetNumber(clientId, IDdic.Value.ToString());
                    }
                    else
                    {
                        IDdic = lstBaseAttributeValues.Where(a => a.Key.ToUpper().Contains("CUIID")).FirstOrDefault();
                        if (IDdic != null && IDdic.Value != null && IDdic.Value.ToString().Trim() != "")
                        {
                            emp = _dlObject.GetObjectbyCUIId(clientId, IDdic.Value.ToString());
                        }
                    }
                    // ID == 0 - Trying to add a new object (ie. not an amendment)
                    // If an existing object is found by asset number or CUI id, take its ID

                    if (emp != null && emp.ID > 0)
                    {
                        // Only the first "ID" entry is overwritten. For example, ID "0" with an
                        // asset number that matches stored row 42 becomes ID 42, so the later save
                        // takes the update branch instead of inserting a duplicate.
                        foreach (CustomDictionary dic in lstBaseAttributeValues)
                        {
                            if (dic.Key == "ID")
                            {
                                dic.Value = emp.ID;
                                break;
                            }
                        }
                    }
                }

                // Validation and the renaming below run after the ID lookup, so the lookup sees
                // the keys exactly as the caller sent them.
                if (ValidateBaseEntity(clientId, languageId, verticalId, AttFamily, lstBaseAttributeValues))
                {
                    // The entity found during the lookup is dropped here; it affects the save only
                    // through the ID value already written into the list.
                    emp = new PI_Establishment();
                  

                    BLAttributes aBLAttributes = new BLAttributes();
                    LORLARIA.Entity.Attribute atrresult, UNIF;
                    bool? isUniqueNIF = false;
                    LORLARIA.Entity.AttributeList attributes = new LORLARIA.Entity.AttributeList();

                    // Unlike the readers, this call passes objectGroupID, so the attribute list
                    // can differ per object group.
                    attributes = aBLAttributes.GetAttributeList(
                                   clientId,
                                   languageId,
                                   verticalId,
                                   AttFamily,
                                  AttributeColumnType.SmallTextBox,
                                  0,
                                  objectGroupID,
                                  true);
                    // isUniqueNIF stays false when the list has no NIF attribute. In that case
                    // SaveObjectCommonAttributes never merges a new record into a stored one by
                    // NIF.
                    UNIF = attributes.lstAttribute.Find(a => a.ColumnName == "NIF");
                    if (UNIF != null) { isUniqueNIF = UNIF.UniqueValue; }
                    // Keys that match an attribute's ColumnName are replaced in place by its
                    // ColumnName_Text, and unmatched keys are kept unchanged. Because the caller's
                    // CustomDictionary objects are modified, the caller sees the renamed keys
                    // afterwards.
                    foreach (CustomDictionary col in lstBaseAttributeValues)
                    {
                        atrresult = attributes.lstAttribute.Find(a => a.ColumnName == col.Key);
                        if (atrresult != null)
                        {
                            col.Key = atrresult.ColumnName_Text;
                        }
                    }



                    // The data layer maps the renamed keys onto a fresh entity, so any field not
                    // present in the list keeps the new entity's default value.
                    emp = _dlObject.AssignCustomDictionaryToEntity(emp, lstBaseAttributeValues);
                    return SaveObjectCommonAttributes(UserId, clientId, verticalId, languageId, emp, isUniqueNIF);
                }
                return 0;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveObject");
            }

        }
        /// <summary>
        /// Performs the same validate-and-rename steps as SaveObject, fixed to the Establishment
        /// family with object group 0, but stops before saving. It returns an empty entity when
        /// validation fails. There is no try/catch, so exceptions reach the caller unwrapped, and
        /// the caller's keys are renamed in place.
        /// </summary>
        public PI_Establishment ConvertDictionaryToObject(int clientId, int languageId, int verticalId, int UserId, List<CustomDictionary> lstBaseAttributeValues)
        {
            PI_Establishment emp = new PI_Establishment();
            if (ValidateBaseEntity(clientId, languageId, verticalId, AttributeFamily.Establishment, lstBaseAttributeValues))
            {


                BLAttributes aBLAttributes = new BLAttributes();
                LORLARIA.Entity.AttributeList attributes = new LORLARIA.Entity.AttributeList();
                attributes = aBLAttributes.GetAttributeList(
                              clientId,
                              languageId,
                              verticalId,
                              AttributeFamily.Establishment,
                             AttributeColumnType.SmallTextBox,
                             0, 0,
                              true);

                foreach (CustomDictionary col in lstBaseAttributeValues)
                {
                    LORLARIA.Entity.Attribute atrresult = attributes.lstAttribute.Find(a => a.ColumnName == col.Key);
                    if (atrresult != null)
                    {
                        col.Key = atrresult.ColumnName_Text;
                    }
                }


                emp = _dlObject.AssignCustomDictionaryToEntity(emp, lstBaseAttributeValues);
            }
            return emp;
        }
        /// <summary>
        /// Moves an establishment to another cluster through the data layer and returns the data
        /// layer's result unchanged.
        /// </summary>
        public long UpdateEstablishmentCluster(int ClientID, int EstablishmentID, long ID_PI_Cluster)
        {
            try
            {
                return _dlObject.UpdateObjectCluster(ClientID, EstablishmentID, ID_PI_Cluster);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "UpdateEstablishmentCluster");
            }
        }
        /// <summary>
        /// Removes an establishment only after its dependency checks pass. It returns true in every
        /// non-throwing case, including an id of zero or less, a row that is not found, or a failed
        /// check, so the return value does not show whether a row was removed.
        /// </summary>
        public bool DeleteObject(long id, int? clientId)
        {
            try
            {
                if (id > 0)
                {
                    PI_Establishment emp = new PI_Establishment();
                    BLObjectClusterLog bLObjectClusterLog = new BLObjectClusterLog();
                    BLQuarterlyObjectiveImportDetails bLQuarterlyObjectiveImportDetails = new BLQuarterlyObjectiveImportDetails();
                    BLExternalUsersEntityObject bLExternalUsersEntityObject = new BLExternalUsersEntityObject();
                    BLUserEstablishment bLUserEstablishment = new BLUserEstablishment();
                    emp = _dlObject.GetObjectbyId(id, clientId);
                    if (emp != null)
                    {
                        // All four calls run before the combined test, so each one executes
                        // whatever the others return. Combining them with & gives the same result
                        // as && would, because the values are already computed.
                        bool isObjectClusterLog = bLObjectClusterLog.CheckDependencyRecordsWhenObjectDeleted(id);
                        bool isQuarterlyObjectiveImportDetails = bLQuarterlyObjectiveImportDetails.CheckDependencyRecordsWhenObjectDeleted(id);
                        bool isExternalUsersEntityObject = bLExternalUsersEntityObject.DeleteExternalUserEntityObjectWhenObjectDelete(id);
                        bool isUsersObject = bLUserEstablishment.DeleteUsersObjectWhenObjectDelete(id);

                        if (isObjectClusterLog & isQuarterlyObjectiveImportDetails & isExternalUsersEntityObject & isUsersObject)
                            //Record remove if no dependency found with other tables
                            _dlObject.Remove(emp);
                    }
                }

                return true;
            }

            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteObject");
            }


        }
        /// <summary>
        /// Paged lookup list filtered by entity and condition, with recordCount set by the data
        /// layer. There is no separate WebFaultException catch, so every exception, a service fault
        /// included, is passed through PIException.
        /// </summary>
        public List<Lookup> GetAllLookupObject(long entityId, string filterCondition, int pageIndex, int pageSize, ref int recordCount)
        {
            try
            {
                return _dlObject.GetAllLookupObject(entityId, filterCondition, pageIndex, pageSize, ref recordCount);
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllLookupObject");
            }
        }
        /// <summary>
        /// Returns true only when no establishment is attached to the entity. The int entityId
        /// widens to the long the data layer expects, and the thrown message uses a translation key
        /// with default text.
        /// </summary>
        public bool CheckEntityDependencyRecord(int entityId)
        {
            try
            {
                // Any establishment still tied to the entity blocks its deletion with a translated
                // fault.
                int estabCount = _dlObject.GetObjectbyEntityId(entityId) != null ? 1 : 0;
                if (estabCount > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_EstablishmentDependency", "Dependency Records found.. Unable to delete"), "CheckEntityDependencyRecord");

                }

                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckEntityDependencyRecord");
            }
        }
        /// <summary>
        /// Builds a display view of one establishment. When the row is not found, it returns a new,
        /// empty Establishment instead of null.
        /// </summary>
        public LORLARIA.Entity.Establishment GetObjectDetails(long id, int clientId)
        {
            try
            {
                PI_Establishment emp = _dlObject.GetObjectbyId(id, clientId);
                LORLARIA.Entity.Establishment establishment = new LORLARIA.Entity.Establishment();
                List<string> addresses = new List<string>();

                if (emp != null)
                {
                    addresses.Add(emp.DoorNo);
                    addresses.Add(emp.Addresses);
                    addresses.Add(emp.Floor);
                    addresses.Add(emp.Location);
                    addresses.Add(emp.District);
                    addresses.Add(emp.County);
                    addresses.Add(emp.PostalCode);

                    establishment.ID = emp.ID;
                    establishment.NameofEstablishment = emp.NameofEstablishment;
                    establishment.ID_PI_Entity = emp.ID_PI_Entity;
                    // The entity name comes from a separate BLEntity lookup and is not read from
                    // the establishment row.
                    establishment.EntityName = new BLEntity().GetEntityNamebyId(emp.ID_PI_Entity);
                    establishment.NaturezaId_CH_tblMastNatureza = emp.NaturezaId_CH_tblMastNatureza;
                    establishment.ParentId = emp.ParentId;
                    // The object type description falls back to an empty string when the related
                    // nature record is not loaded.
                    establishment.ObjectTypeDescription = emp.CH_tblMastNatureza != null ? emp.CH_tblMastNatureza.Description : "";
                    establishment.EmployeeId_CH_tblEmployeeBasics_Technico = emp.EmployeeId_CH_tblEmployeeBasics_Technico;
                    establishment.AssetNumber = emp.AssetNumber;
                    establishment.ParentObjectname = emp.ParentEstablishmentName;
                    establishment.Addresses = string.Join(",", addresses.Where(s => !string.IsNullOrEmpty(s)));
                    establishment.ValidityDate = emp.ValidityDate;
                    establishment.ValidityIntervalType = emp.ValidityIntervalType;
                    establishment.ValidityInterval = emp.ValidityInterval;

                }
                return establishment;

            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectDetails");
            }
        }

        /// <summary>
        /// Passes the nullable id straight to the data layer. Only the general catch is present, so
        /// all exceptions are wrapped.
        /// </summary>
        public string GetEstablishmentEmailbyId(long? pkId)
        {
            try
            {
                return _dlObject.GetEstablishmentEmailbyId(pkId);
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetEstablishmentEmailbyId");
            }

        }

        /// <summary>
        /// Paged list of checklist settings for one establishment, with recordCount filled by the
        /// data layer.
        /// </summary>
        public List<ObjectChecklistSettings> GetObjectChecklistSettingsPaging(int productId, int checklistId, long objectId, int jtPageIndex, int jtPageSize, string jtSorting, ref int recordCount)
        {
            try
            {
                return _dlObject.GetObjectChecklistSettingsPaging(productId, checklistId, objectId, jtPageIndex, jtPageSize, ref recordCount);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectChecklistSettingsPaging");
            }
        }

        public long SaveObjectChecklistSetting(ObjectChecklistSettings objData)
        {
            try
            {
                // Sends the two service types, the establishment and the setting's own ID to the
                // duplicate check. Any count above zero stops the save with the translated
                // duplicate message.
                if (_dlObject.CheckObjectChecklistDuplication(objData.PIServiceTypeId_PI_TblMasterServiceType, objData.ServiceTypeId_CH_tblMastServiceType, objData.ID_PI_Establishment, objData.ID) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveObjectChecklistSetting");

                }

                PI_ObjectChecklistSetting itemChecklistSetting = new PI_ObjectChecklistSetting();



                itemChecklistSetting.ID = objData.ID;
                itemChecklistSetting.ID_PI_Establishment = objData.ID_PI_Establishment;
                itemChecklistSetting.PIServiceTypeId_PI_TblMasterServiceType = objData.PIServiceTypeId_PI_TblMasterServiceType;
                itemChecklistSetting.ServiceTypeId_CH_tblMastServiceType = objData.ServiceTypeId_CH_tblMastServiceType;

                // The first checklist of an establishment becomes the default even when the caller
                // did not ask for it. For example, a count of 0 with Default false gives IsDefault
                // true. A null establishment id is counted as establishment 0.
                if (_dlObject.GetObjectChecklistCount(objData.ID_PI_Establishment.GetValueOrDefault()) == 0 && objData.Default == false)
                {
                    itemChecklistSetting.IsDefault = true;
                }
                else
                {
                    itemChecklistSetting.IsDefault = objData.Default;
                }
                itemChecklistSetting.CreatedUserId = objData.CreatedUserId;
                itemChecklistSetting.CreatedDate = objData.CreatedDate;
                if (objData.Default == true)
                {
                    _dlObject.RemoveDefaultForOtherChecklist(objData.PIServiceTypeId_PI_TblMasterServiceType, objData.ID_PI_Establishment);
                }
                return _dlObject.InsertObjectChecklist(itemChecklistSetting);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveObjectChecklistSetting");
            }
        }

        /// <summary>
        /// Pass-through delete of one checklist setting by id, returning the data layer's result.
        /// </summary>
        public bool DeleteObjectChecklistSetting(long ID)
        {
            try
            {
                return _dlObject.DeleteObjectChecklistSetting(ID);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteObjectChecklistSetting");
            }
        }
        /// <summary>
        /// Pass-through listing all checklist settings for a client, vertical and user.
        /// </summary>
        public List<ObjectChecklistSettings> GetAllObjectChecklistSetting(int ClientId, long VerticalId, int UserId)
        {
            try
            {
                return _dlObject.GetAllObjectChecklistSetting(ClientId, VerticalId, UserId);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllObjectChecklistSetting");
            }
        }

         /// <summary>
         /// Never throws: any failure, including one inside SaveObjectCommonAttributes, comes back
         /// as status false with the exception's message. Success means the save returned an id
         /// above zero.
         /// </summary>
         public LORLARIA.Entity.Transactions.ServiceResult SaveObjectForTransactions(int UserId, int clientId, int verticalId, int languageId, LORLARIA.Entity.Transactions.Establishment loData)
        {
            LORLARIA.Entity.Transactions.ServiceResult objServiceResult = new Entity.Transactions.ServiceResult();
            try
            {
                PI_Establishment poItem = new PI_Establishment();
                if (loData.ID > 0)
                {
                    // An existing site keeps the stored fields that a transaction does not carry.
                    // The entity and object type read with it are let go, so a new entity or
                    // object type below does not clash with them when the site is saved.
                    poItem = _dlObject.GetObjectbyId(loData.ID, clientId, 0) ?? poItem;
                    poItem.PI_Entity = null;
                    poItem.CH_tblMastNatureza = null;
                }

                // The incoming ID is copied even when no stored row was found, so
                // SaveObjectCommonAttributes still takes the update path whenever ID is above
                // zero.
                poItem.ID = loData.ID;
                poItem.ID_PI_Entity = loData.ID_PI_Entity;
                // A new site explicitly starts with no country, region or postal-code link,
                // whatever defaults the new entity had.
                if (loData.ID <= 0)
                {
                    poItem.CountryId_CH_tblMastCountry = null;
                    poItem.RegionId_CH_tblMastRegions = null;
                    poItem.ID_PI_PostalCode = null;
                }
                poItem.PostalCode = loData.PostalCode;
                poItem.NaturezaId_CH_tblMastNatureza = loData.NaturezaId_CH_tblMastNatureza;
                poItem.NIF = loData.NIF;
                poItem.NameofEstablishment = loData.NameofEstablishment;
                poItem.Addresses = loData.Addresses;
                poItem.DoorNo = loData.DoorNo;
                poItem.Floor = loData.Floor;
                poItem.Block = loData.Block;
                poItem.Location = loData.Location;
                poItem.Telephone = loData.Telephone;
                poItem.EMail = loData.EMail;

                // isUniqueNIF is fixed to true, so a new site whose NIF matches a stored row is
                // merged into that row instead of being inserted.
                if (SaveObjectCommonAttributes(UserId, clientId, verticalId, languageId, poItem,true) > 0)
                {
                    objServiceResult.status = true;
                    objServiceResult.message = "Success";
                }
                else
                {
                    objServiceResult.status = false;
                    objServiceResult.message = "Failure";
                }

                return objServiceResult;

            }
            catch (Exception ex)
            {
                objServiceResult.status = false;
                objServiceResult.message = ex.Message;
                return objServiceResult;
            }

        }
        /// <summary>
        /// Single save path shared by SaveObject and SaveObjectForTransactions. It updates or
        /// inserts loData, then handles cluster tracking, user access and the sync entry, and
        /// returns the saved id. Exceptions are rethrown without PIException wrapping, and each
        /// caller handles them in its own way.
        /// </summary>
        public long SaveObjectCommonAttributes(int UserId, int clientId, int verticalId, int languageId, PI_Establishment loData, bool? isUniqueNIF)
        {
            int xClusterId = 0;
          
            try
            {
                    // A zero in any of these links is stored as null, so a form value of 0 means
                    // "no link" and not a reference to id 0. The NIF merge below then treats these
                    // nulls as empty and fills them.
                    if (loData.CountryId_CH_tblMastCountry == 0) { loData.CountryId_CH_tblMastCountry = null; }
                    if (loData.RegionId_CH_tblMastRegions == 0) { loData.RegionId_CH_tblMastRegions = null; }
                    if (loData.ID_PI_PostalCode == 0) { loData.ID_PI_PostalCode = null; }
                    if (loData.NaturezaId_CH_tblMastNatureza == 0) { loData.NaturezaId_CH_tblMastNatureza = null; }
                    if (loData.ID_PI_Cluster == 0) { loData.ID_PI_Cluster = null; }
                    if (loData.ParentId == 0) { loData.ParentId = null; }

                    if (loData.ID > 0)
                    {

                        // Update branch: the stored row supplies the previous object type, the
                        // previous cluster and the creator fields.
                        PI_Establishment beopen = new PI_Establishment();
                        // Open DBObject to get the Created User
                        beopen = _dlObject.GetObjectbyId(loData.ID, clientId);


                        //If Nature changes delete attributes of existing nature
                        if (beopen.NaturezaId_CH_tblMastNatureza != loData.NaturezaId_CH_tblMastNatureza)
                        {
                            try
                            {
                                BLDynamicAttributes bLDynamicAttributes = new BLDynamicAttributes();
                                bLDynamicAttributes.DeleteDynamicAttributes(clientId, verticalId,  languageId, loData.ID);

                            }
                            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }

                        xClusterId = Convert.ToInt32(beopen.ID_PI_Cluster);
                        if (beopen != null)
                        {
                            // Keeps the original creator and creation date, so an update does not
                            // overwrite them with the incoming values.
                            loData.CreatedUserId = beopen.CreatedUserId;
                            loData.CreationDate = beopen.CreationDate;
                        }




                        // Refresh DBObject with new values
                        loData.ModifiedDate = GetCurrentDateTime(clientId);
                        loData.ModifiedUserId = UserId;

                        // Modified date and user are set just above, so the update stores them
                        // together with the new values.
                        _dlObject.Update(loData);
                       
                    }
                    else
                    {
                        // Insert branch: a stored row with the same NIF is looked up regardless of
                        // isUniqueNIF, but it is used only when isUniqueNIF is true.
                        PI_Establishment beopen = new PI_Establishment();
                        beopen = _dlObject.GetObjectbyNIF(loData.NIF);
                        if (beopen != null)
                        {
                            // The merge takes the stored row's ID, turning the insert into an
                            // update. Each empty text field and each null or zero link is then
                            // filled from the stored row, so values sent by the caller always win.
                            // For example, an empty name with a stored name "Store A" becomes
                            // "Store A". Cluster and parent are not in this list and stay as sent.
                            if (isUniqueNIF == true)
                            {
                                loData.ID = beopen.ID;

                                if (string.IsNullOrEmpty(loData.NameofEstablishment))
                                    loData.NameofEstablishment = beopen.NameofEstablishment;

                                if (string.IsNullOrEmpty(loData.Addresses))
                                    loData.Addresses = beopen.Addresses;

                                if (string.IsNullOrEmpty(loData.Features))
                                    loData.Features = beopen.Features;

                                if (string.IsNullOrEmpty(loData.DoorNo))
                                    loData.DoorNo = beopen.DoorNo;

                                if (string.IsNullOrEmpty(loData.Floor))
                                    loData.Floor = beopen.Floor;

                                if (string.IsNullOrEmpty(loData.Block))
                                    loData.Block = beopen.Block;

                                if (string.IsNullOrEmpty(loData.PostalCode))
                                    loData.PostalCode = beopen.PostalCode;

                                if (string.IsNullOrEmpty(loData.Location))
                                    loData.Location = beopen.Location;

                                if (string.IsNullOrEmpty(loData.County))
                                    loData.County = beopen.County;

                                if (string.IsNullOrEmpty(loData.District))
                                    loData.District = beopen.District;

                                if (string.IsNullOrEmpty(loData.Observation))
                                    loData.Observation = beopen.Observation;

                                if (string.IsNullOrEmpty(loData.Latitude))
                                    loData.Latitude = beopen.Latitude;

                                if (string.IsNullOrEmpty(loData.Longitude))
                                    loData.Longitude = beopen.Longitude;

                                if (string.IsNullOrEmpty(loData.EMail))
                                    loData.EMail = beopen.EMail;

                                if (string.IsNullOrEmpty(loData.Telephone))
                                    loData.Telephone = beopen.Telephone;

                                if (string.IsNullOrEmpty(loData.CUIId))
                                    loData.CUIId = beopen.CUIId;

                                if (string.IsNullOrEmpty(loData.Radius))
                                    loData.Radius = beopen.Radius;

                                if (string.IsNullOrEmpty(loData.Erp_AddressCode))
                                    loData.Erp_AddressCode = beopen.Erp_AddressCode;

                                if (string.IsNullOrEmpty(loData.Erp_ClientName))
                                    loData.Erp_ClientName = beopen.Erp_ClientName;

                                if (string.IsNullOrEmpty(loData.Radius))
                                    loData.Radius = beopen.Radius;

                                if (loData.ID_PI_PostalCode == null || loData.ID_PI_PostalCode == 0)
                                    loData.ID_PI_PostalCode = beopen.ID_PI_PostalCode;

                                if (loData.CountryId_CH_tblMastCountry == null || loData.CountryId_CH_tblMastCountry == 0)
                                    loData.CountryId_CH_tblMastCountry = beopen.CountryId_CH_tblMastCountry;

                                if (loData.NaturezaId_CH_tblMastNatureza == null || loData.NaturezaId_CH_tblMastNatureza == 0)
                                    loData.NaturezaId_CH_tblMastNatureza = beopen.NaturezaId_CH_tblMastNatureza;

                                if (loData.RegionId_CH_tblMastRegions == null || loData.RegionId_CH_tblMastRegions == 0)
                                    loData.RegionId_CH_tblMastRegions = beopen.RegionId_CH_tblMastRegions;

                                if (loData.ID_PI_Title == null || loData.ID_PI_Title == 0)
                                    loData.ID_PI_Title = beopen.ID_PI_Title;

                                if (loData.ID_PI_ExternalUsers == null || loData.ID_PI_ExternalUsers == 0)
                                    loData.ID_PI_ExternalUsers = beopen.ID_PI_ExternalUsers;

                                if (loData.ID_PI_EconomicActivities == null || loData.ID_PI_EconomicActivities == 0)
                                    loData.ID_PI_EconomicActivities = beopen.ID_PI_EconomicActivities;

                                if (loData.EmployeeId_CH_tblEmployeeBasics_Technico == null || loData.EmployeeId_CH_tblEmployeeBasics_Technico == 0)
                                    loData.EmployeeId_CH_tblEmployeeBasics_Technico = beopen.EmployeeId_CH_tblEmployeeBasics_Technico;


                            }


                        }
                        // The creation date and creator are set in both paths, including when the
                        // NIF match turned this into an update of the stored row.
                        loData.CreationDate = GetCurrentDateTime(clientId);
                        loData.CreatedUserId = UserId;

                        // ID 0 means a true insert. A non-zero ID here can only come from the NIF
                        // merge above.
                        if (loData.ID == 0)
                            _dlObject.Add(loData);
                        else
                        {
                           
                            _dlObject.Update(loData);
                             
                        }


                        // Runs after both the insert and the merged update, passing the entity id
                        // and the final establishment name.
                        _dlObject.InsertBulkDatabyEntityId(loData.ID_PI_Entity, loData.NameofEstablishment);

                    }

                    BLCluster bLCluster = new BLCluster();
                    int CurrentQuarter = bLCluster.LoadCurrentQuarter();

                    //Cluster Assign to the Object
                    BLImportQuarterlyObjective bLImportQuarterlyObjective = new BLImportQuarterlyObjective();
                    // Cluster history is recorded only when both the old and the new cluster exist
                    // and they differ, which happens only on the update branch because xClusterId
                    // stays 0 on inserts. For example, stored cluster 3 and new cluster 5 record
                    // the move 3 to 5 for the current year and quarter.
                    if (loData.ID_PI_Cluster > 0 && xClusterId > 0 && xClusterId != loData.ID_PI_Cluster)
                    {
                        bLImportQuarterlyObjective.SaveObjectClusterInStoreTracking(clientId, verticalId, languageId, UserId, loData.ID, System.DateTime.Now.Year, CurrentQuarter, xClusterId, Convert.ToInt32(loData.ID_PI_Cluster));
                    }

                    // A user without access to all establishments is given a link to the saved
                    // site, so the user can still reach the record after saving it.
                    if (!_dlObject.GetAccessAllEstablishment(UserId))
                    {
                        List<PI_UserEstablishment> userEstablishments = new List<PI_UserEstablishment>();
                        BLUsers bLUsers = new BLUsers();

                        PI_UserEstablishment userEstablishment = new PI_UserEstablishment();
                        userEstablishment.ID_PI_Establishment = loData.ID;
                        userEstablishment.EmployeeId_CH_tblEmployeeBasics = UserId;
                        userEstablishment.CreationDate = DateTime.Now;
                        userEstablishment.CreatorUserId = clientId;
                        userEstablishments.Add(userEstablishment);
                    
                   
                    // The link is inserted only when none exists yet, so saving the same site
                    // twice does not duplicate it. The id is narrowed to int here, and an id above
                    // int.MaxValue makes Convert.ToInt32 throw OverflowException.
                    if (_IDLUserEstablishment.CheckUserEstablishmentExists(UserId,Convert.ToInt32(loData.ID))==0)
                    {
                        _IDLUserEstablishment.InsertData(userEstablishments);
                    }
                }
                // A sync entry is recorded after every successful save, insert or update alike,
                // with loData.ID as the reference, which is the same value the method returns.
                CH.Business.BLFOSyncTables Bl_Sync = new CH.Business.BLFOSyncTables();
                Bl_Sync.dbId = 0;
                Bl_Sync.dbTableName = "PI_Establishment";
                Bl_Sync.dbTableCode = BLFOSyncTables.enmSyncTables.PI_Establishment.ToString();
                Bl_Sync.dbReferenceId = loData.ID;
                Bl_Sync.dbCreatedUserId = UserId;
                Bl_Sync.dbModifiedUserId = UserId;
                Bl_Sync.dbClientID = clientId;
                Bl_Sync.dbIsDeleted = false;
                Bl_Sync.SaveFO_SyncTables(UserId, Bl_Sync);
                return loData.ID;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Maps a stored establishment to the transaction shape. It carries the same fields that
        /// SaveObjectForTransactions writes, except postal code and object type.
        /// </summary>
        public LORLARIA.Entity.Transactions.Establishment GetObjectDetailsByIdForTransactions(long id, int clientId)
        {
            try
            {
                PI_Establishment establishment = _dlObject.GetObjectbyId(id, clientId);
                LORLARIA.Entity.Transactions.Establishment transEstablishment = new Entity.Transactions.Establishment();
                transEstablishment.ID = establishment.ID;
                transEstablishment.ID_PI_Entity = establishment.ID_PI_Entity;
                transEstablishment.NIF = establishment.NIF;
                transEstablishment.NameofEstablishment = establishment.NameofEstablishment;
                transEstablishment.Addresses = establishment.Addresses;
                transEstablishment.DoorNo = establishment.DoorNo;
                transEstablishment.Floor = establishment.Floor;
                transEstablishment.Block = establishment.Block;
                transEstablishment.Location = establishment.Location;
                transEstablishment.Telephone = establishment.Telephone;
                transEstablishment.EMail = establishment.EMail;

                return transEstablishment;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Returns false only when the stored object type equals ObjectTypeId. For example, stored
        /// 4 and asked 4 gives false, while a stored null or a stored 3 gives true.
        /// </summary>
        public bool isObjectTypeChange(long ObjectId, int ObjectTypeId, int clientId)
        {
            PI_Establishment emp = new PI_Establishment();
            emp = _dlObject.GetObjectbyId(ObjectId, clientId);
            if (emp.NaturezaId_CH_tblMastNatureza != null)
            {
                if (emp.NaturezaId_CH_tblMastNatureza == ObjectTypeId)
                {
                    return false;
                }

                else { return true; }
            }
            else { return true; }


        }
        //  check somany checks are there while delete the object. 
       
        public bool isExistsSubObject(int ClientID,int VerticalID,int LanguageID,long ObjectId)
        {
            try
            {
                // Any sub-object count above zero stops the delete with a message translated for
                // the given client, vertical and language. Otherwise the method returns true.
                if (_dlObject.isExistsSubObject(ObjectId) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_SubObjectDependency", "Unable to Delete. Sub Object found for this Object"), "isExistsSubObject");

                }


                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "isExistsSubObject");
            }
           
        }



        /// <summary>
        /// Consent Data
        /// </summary>        
        /// <param name="objectId"></param>        
        public List<ConsentData> GetConsentDataPaging(long objectId, int jtPageIndex, int jtPageSize, string jtSorting, ref int recordCount)
        {
            try
            {
                // Pass-through paging of consent data for one establishment, with recordCount
                // filled by the data layer.
                return _dlObject.GetConsentDataPaging(objectId, jtPageIndex, jtPageSize, ref recordCount);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetConsentDataPaging");
            }

        }

    }
}
