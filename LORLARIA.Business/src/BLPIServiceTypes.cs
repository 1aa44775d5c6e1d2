/*
 * Manages a client's products, stored as PI_TblMasterServiceType rows, and the menu entries that
 * expose them. Reads and paging go to the service-type data layer, and only a projection to Lookup
 * or an in-memory filter is added here. A save builds the row from the incoming entity, first
 * clearing the default flag on the client's other products when asked. It then updates or inserts
 * by id and records object types. Menu creation writes WELMERIA_UI, translation and Enterprise_UI
 * rows. Deletion refuses while dependent configuration remains, then removes user mappings, menu
 * rows and finally the product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using CH.Business;
using CH.Data;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer.DataLayer;
using Lookup = LORLARIA.Entity.Lookup;

namespace LORLARIA.Business
{
    public class BLPIServiceTypes : BaseBusiness
    {
        readonly IDLPIServiceTypes _dlPIService = null;
        readonly IDLEnterprise_Ui _dlEnterpriseUi = null;
        readonly IDLWelmeria_UI _dlWelmeriaUi = null;
        readonly TranslationLayer.DataLayer.IDLTranslation _dlTranslation = null;

        /// <summary>
        /// Each instance creates its own four data-layer objects (service types, Enterprise_UI,
        /// WELMERIA_UI, translations), and the methods below use them.
        /// </summary>
        public BLPIServiceTypes()
        {
            _dlPIService = new DLPIServiceTypes();
            _dlEnterpriseUi = new DLEnterprise_Ui();
            _dlWelmeriaUi = new DLWelmeria_UI();
            _dlTranslation = new DLTranslation();
        }

        /// <summary>
        /// Get All Enterprice Product
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="loginUserId"></param>
        public List<Lookup> GetAllEnterpriceProduct(int clientId, int loginUserId)
        {
            try
            {
                // Projects each product into a Lookup: PIServiceTypeId becomes Value, the
                // description stays Description, and the stored Default flag becomes IsDefault.
                return (from f in _dlPIService.GetAllEnterpriceProduct(clientId, loginUserId) select new Lookup
                {
                    Value = f.PIServiceTypeId,
                    Description = f.Description,
                    IsDefault = f.Default
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> commonEx)
            {
                // An exception that is already a WebFaultException<ExceptionContainer> is rethrown
                // as it is, so it is not wrapped a second time.
                throw commonEx;
            }
            catch (Exception Ex)
            {
                // Any other exception is wrapped by ExceptionContainer.PIException with this
                // method's name as context.
                throw ExceptionContainer.PIException(Ex, "GetAllEnterpriceProduct");
            }
        }

        /// <summary>
        /// To Get Product Name
        /// </summary>
        /// <param name="productId"></param>
        public string GetProductName(int productId)
        {
            // Looks the product up by id and returns its description, or an empty string when no
            // product has this id.
            var product = _dlPIService.GetProductbyId(productId);
            if (product != null)
                return product.Description;

            return string.Empty;
        }
        /// <summary>
        /// To Get Paging Product
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="loginUserId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="recordCount"></param>
        /// <param name="filterCondition"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.BLPIServiceTypes> GetPagingPIServiceType(int clientId, int loginUserId, int pageIndex, int pageSize, string jtSorting, ref long recordCount, string filterCondition)
        {
            // recordCount is set by the data layer through ref. Paging, sorting and filter values
            // are passed on unchanged, so their format is the one the data layer expects.
            return _dlPIService.GetPagingPIServiceType(clientId, loginUserId, pageIndex, pageSize, jtSorting, ref recordCount, filterCondition);
        }
        /// <summary>
        /// To Get Product Data Paging
        /// </summary>
        /// <param name="technicianId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.BLPIServiceTypes> GetProductDataPaging(int technicianId, string filterCondition, int pageIndex, int pageSize, ref long recordCount)
        {
            return _dlPIService.GetProductDataPaging(technicianId, filterCondition, pageIndex, pageSize, ref recordCount);
        }

        /// <summary>
        /// To Get All Product By User Paging
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="technicianId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.BLPIServiceTypes> GetAllProductByUserPaging(int clientId, int technicianId, string filterCondition, int pageIndex, int pageSize, ref long recordCount)
        {
            return _dlPIService.GetAllProductByUserPaging(clientId, technicianId, filterCondition, pageIndex, pageSize, ref recordCount);
        }

        /// <summary>
        /// Insert PI Services Types
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="IsMenuImageUpdate"></param> 
        /// <returns></returns>
        public string InsertPIServiceTypes(LORLARIA.Entity.BLPIServiceTypes entity, bool IsMenuImageUpdate)
        {
            // Stays 0 until the update or insert below returns the saved id.
            long PIServiceID = 0;
            var serviceEntity = new PI_TblMasterServiceType();
            DLADOConnection DLADO = new DLADOConnection();
            // When the caller confirms this product as the default, the flag is cleared on the
            // client's other products before this row is written. For a new product (id 0), every
            // current default is cleared.
            if (entity.ConfirmDefault) { UpdateProductDefault(entity.ConfirmDefault, entity.dbPIServiceTypeId, entity.dbClientID); }

            // Copies the editable fields from the incoming entity. On update, some of them are
            // overwritten again below with the stored values.
            serviceEntity.PIServiceTypeId = entity.dbPIServiceTypeId;
            serviceEntity.ProductCode = entity.dbProductCode;
            serviceEntity.ResultType = entity.dbResultType;
            serviceEntity.UnitPrice = entity.dbUnitPrice;
            serviceEntity.Vat = entity.dbVat;
            serviceEntity.PIServiceGroup = entity.dbPIServiceGroup;
            serviceEntity.GenerateCertificate = entity.dbGenerateCertificate;
            serviceEntity.Description = entity.dbDescription;
            serviceEntity.Default = entity.dbDefault;
            serviceEntity.ContractRefNo = entity.dbContractRefNo;
            serviceEntity.ClientID_CH_tblClientBasic = entity.dbClientID;
            serviceEntity.DynamicResultMapping = entity.isDynamicResultMapping;
            serviceEntity.ID_AttributesFamily = entity.dbID_AttributesFamily;
            serviceEntity.IsProductAsMenu = entity.dbIsProductAsMenu;
            serviceEntity.Menu_Image_Url = entity.dbMenuImageUrl;
            serviceEntity.IsTaskProduct = entity.dbIsTaskProduct;
            serviceEntity.ID_PI_TaskNCWorkFlow = entity.dbTaskNCWorkflowId;
            serviceEntity.ID_PI_EscalationNCWorkFlow = entity.dbEscalationNCWorkflowId;
            serviceEntity.ID_PI_TaskObservationWorkFlow = entity.dbTaskObservationWorkflowId;
            serviceEntity.ID_PI_EscalationObservationWorkFlow = entity.dbEscalationObservationWorkflowId;
            serviceEntity.IsAllUser = entity.IsAllUser;
            serviceEntity.ID_PI_EscalationInspectionWorkFlow = entity.dbEscalationInspectionWorkflowId;
            serviceEntity.isEnableNotification = entity.isEnableNotification;
            serviceEntity.rescheduleAuditConfiguration = entity.rescheduleAuditConfiguration;
			serviceEntity.isObjectTypeMapping = entity.dbisObjectTypeMapping;
            serviceEntity.ShowInspectionSummary = entity.dbShowInspectionSummary;
            serviceEntity.ShowResult = entity.dbShowResult;
            serviceEntity.ShowTimeSummary = entity.dbShowTimeSummary;
            serviceEntity.ShowRecomendation = entity.dbShowRecomendation;
            serviceEntity.SendforAcceptance = entity.SendforAcceptance;
            serviceEntity.ReScheduleBufferDays = entity.ReScheduleBufferDays;
            serviceEntity.ScheduleType = entity.dbScheduleType;
            serviceEntity.GenerateCertificate = entity.dbGenerateCertificate;
            serviceEntity.AssetNumberRequired = entity.dbAssetNumberRequired;

            // A positive id means an existing product, which is read back first. Creation data and
            // several settings come from the stored row, so the incoming ContractRefNo,
            // ID_AttributesFamily, IsTaskProduct and ID_PI_TaskNCWorkFlow do not take effect on
            // update. Only the modified user and date come from the caller.
            if (entity.dbPIServiceTypeId > 0)
            {
                var exitResult = _dlPIService.GetProductbyId(serviceEntity.PIServiceTypeId);
                serviceEntity.CreatedDate = exitResult.CreatedDate;
                serviceEntity.CreatedUserId = exitResult.CreatedUserId;
                serviceEntity.EnableRepeatQuestion = exitResult.EnableRepeatQuestion;
                serviceEntity.DisplayField = exitResult.DisplayField;
                serviceEntity.IsCompanyLevelInvoice = exitResult.IsCompanyLevelInvoice;
                serviceEntity.IsInvoicePriceRequired = exitResult.IsInvoicePriceRequired;
                serviceEntity.IsProductChecklistGroup = exitResult.IsProductChecklistGroup;
                serviceEntity.ContractRefNo = exitResult.ContractRefNo;
                serviceEntity.ID_AttributesFamily = exitResult.ID_AttributesFamily;
                serviceEntity.IsTaskProduct = exitResult.IsTaskProduct;
                serviceEntity.ID_PI_TaskNCWorkFlow = exitResult.ID_PI_TaskNCWorkFlow;
                serviceEntity.ModifiedUserId = entity.ModifiedUser;
                serviceEntity.ModifiedDate = entity.ModifiedDate;
                PIServiceID = _dlPIService.UpdatePIServiceTypes(serviceEntity);
            }
            else
            {
                // A new product takes its creation user and date from the caller and has no
                // modification data.
                serviceEntity.CreatedUserId = entity.CreatedUser;
                serviceEntity.CreatedDate = entity.CreationDate;
                serviceEntity.ModifiedUserId = null;
                serviceEntity.ModifiedDate = null;
                PIServiceID = _dlPIService.InsertPIServiceTypes(serviceEntity);
            }
            // Object-type mappings are written only when the call is not just a menu-image update.
            // On update they carry the stored creation user and date, because serviceEntity holds
            // those by this point.
            if (IsMenuImageUpdate == false)
            {
                DLADO.InsertProductObjects(PIServiceID, entity.dbObjectTypes, serviceEntity.CreatedUserId, serviceEntity.CreatedDate);
            }
            // Returns the saved id as text; for example, id 42 becomes "42".
            return Convert.ToString(PIServiceID);
        }

        /// <summary>
        /// For Creating Product As Menus
        /// </summary>
        public bool CheckProductAsMenus(int userId, int verticalId, int languageId, int clientId, long businessId, long? attributeFamilyId, int pIServiceId, string description, string MenuCode,
            string menuImagePath = "")
        {

            //For Android
            InsertProductMenus(userId, verticalId, languageId, clientId, businessId, attributeFamilyId, pIServiceId, description, "ANDRO", "ANDRO_V3_HOME_DYNAMICMENU", "ANDRO_V3_HOME_DYNAMICMENU_", 2, MenuCode, menuImagePath);

            //For Back Office
            InsertProductMenus(userId, verticalId, languageId, clientId, businessId, attributeFamilyId, pIServiceId, description, "BOV3", "Transcation", "", 3, MenuCode, menuImagePath);
            // The results of both InsertProductMenus calls are discarded and false is returned. If
            // the second call throws, the entries written by the first one remain.
            return false;
        }

        /// <summary>
        /// Insert Product Menu
        /// </summary>
        private bool InsertProductMenus(int userId, int verticalId, int languageId, int clientId, long businessId, long? attributeFamilyId, int pIServiceId, string description,
            string uiType, string ui_Name, string displayName, int Deviceorder, string MenuCode,
            string menuImagePath = "")
        {
            try
            {
                // A menu already linked to this business vertical, product and UI type is updated
                // in place. Otherwise, new WELMERIA_UI and Enterprise_UI rows are built.
                if (!_dlEnterpriseUi.IsMenuExistByProductbyId(businessId, pIServiceId, uiType))
                {
                    var welmeriaUiEntity = new WELMERIA_UI();
                    var entEntity = new Enterprise_UI();
                    // Only spaces are replaced in the description. For ui_Name
                    // "ANDRO_V3_HOME_DYNAMICMENU" and description "Fire Safety", the name is
                    // "ANDRO_V3_HOME_DYNAMICMENU_Fire_Safety", and MnuAppend adds the "mnu_"
                    // prefix.
                    string uiNameWithoutMNU = ui_Name + "_" + description.Replace(" ", "_");
                    string MnuAppend = "mnu_" + uiNameWithoutMNU;
                    // With the Android call's displayName "ANDRO_V3_HOME_DYNAMICMENU_", this gives
                    // "mnu_ANDRO_V3_HOME_DYNAMICMENU_Fire_Safety". With the back-office call's
                    // empty displayName, it gives "mnu_Fire_Safety".
                    displayName = "mnu_" + displayName + description.Replace(" ", "_");


                    // The parent row is found by UI type and UI name. A result of 0 means there is
                    // no parent, and this is refused with a translated message before anything is
                    // written.
                    long parentId = _dlWelmeriaUi.GetParentId(uiType, ui_Name);
                    //Parent Id must not be 0
                    if (parentId == 0)
                    {
                        throw ExceptionContainer.PIException(
                            GetTranslationString(clientId, verticalId, languageId, "msg_ParentIdisZero",
                                "Unable to find Parernt Id to add Its Dependency"), "ParentID");
                    }

                    // The id and order number of the new row both come from the data layer, scoped
                    // to the same UI type and name as the parent lookup.
                    long id = _dlWelmeriaUi.GetMaximumId(uiType, ui_Name);
                    int orderNo = _dlWelmeriaUi.GetMaximumOrderNo(uiType, ui_Name);

                    const bool canDisplay = true;
                    const bool isMenu = true;
                    welmeriaUiEntity.ID = id;
                    welmeriaUiEntity.UI_Name = uiNameWithoutMNU;
                    welmeriaUiEntity.DisplayName = displayName;
                    welmeriaUiEntity.ParentId_WELMERIA_UI = parentId;
                    welmeriaUiEntity.UI_Type = uiType;
                    welmeriaUiEntity.OrderNo = orderNo;
                    welmeriaUiEntity.IsActive = canDisplay;
                    welmeriaUiEntity.isMenu = isMenu;
                    welmeriaUiEntity.MenuCode = MenuCode;
                    long welmeriaUiId = 0;
                    // For BOV3 the link depends on the menu code: "AUDIT" gives "Audit/Index", and
                    // any other code gives "BPMProject/Index".
                    if (uiType == "BOV3")
                    {
                        if (welmeriaUiEntity.MenuCode == "AUDIT")
                            welmeriaUiEntity.UI_Link = "Audit/Index";
                        else
                            welmeriaUiEntity.UI_Link = "BPMProject/Index";

                        // For back office, the display name becomes the plain description (for
                        // example "Fire Safety"), replacing the mnu_ key built above.
                        welmeriaUiEntity.DisplayName = "";
                        welmeriaUiEntity.DisplayName = description;
                    }

                    // An existing row with the same UI name is reused instead of being inserted
                    // again. So "Fire Safety" and "Fire_Safety" share one row, which DeleteProduct
                    // takes into account.
                    if (!_dlWelmeriaUi.IsWelmeriaUiExists(uiNameWithoutMNU))
                    {
                        welmeriaUiId = _dlWelmeriaUi.InsertWelmeriaUI(welmeriaUiEntity);
                    }
                    else
                        welmeriaUiId = _dlWelmeriaUi.GetIdByUiName(uiNameWithoutMNU);

                    // From here uiType names the translation target: IPAD3 becomes IPAD and also
                    // gets a BO translation, and every other type, including ANDRO and BOV3,
                    // becomes AMOB.
                    bool isIPAD = false;
                    if (uiType == "IPAD3")
                    {
                        isIPAD = true;
                        uiType = "IPAD";
                        _dlTranslation.AddData(userId, verticalId, languageId, clientId, "mnu_" + description.Replace(" ", "_"), description, false, "BO");
                    }
                    else
                    {
                        uiType = "AMOB";
                    }
                   
                    // The translation key is the mnu_ name, such as
                    // "mnu_ANDRO_V3_HOME_DYNAMICMENU_Fire_Safety", and its text is the
                    // description.
                    _dlTranslation.AddData(userId, verticalId, languageId, clientId, MnuAppend, description, isIPAD, uiType);


                    // Links the UI row to the client, business vertical, attribute family and
                    // product, together with the menu icon path, which is empty unless the caller
                    // passes one.
                    entEntity.ID_WELMERIA_UI = welmeriaUiId;
                    entEntity.Clientid_CH_tblClientbasic = clientId;
                    entEntity.ID_Businessverticals = businessId;
                    entEntity.ID_AttributesFamily = attributeFamilyId;
                    entEntity.PIServiceTypeId_PI_TblMasterServiceType = pIServiceId;
                    entEntity.MenuIconName = menuImagePath;
                    _dlEnterpriseUi.IsnertEnterpriseUi(entEntity);
                }
                else
                {
                    // BOV3 follows the same AUDIT rule as the insert branch. Other UI types pass
                    // an empty link.
                    string link = "";
                    if (uiType == "BOV3")
                    {
                        if (MenuCode == "AUDIT")
                            link = "Audit/Index";
                        else
                            link = "BPMProject/Index";
                    }
                    // The update returns a WELMERIA_UI id, and that id is also written into the
                    // Enterprise_UI row updated next.
                    long welmeriaUiId = _dlWelmeriaUi.UpdateWelmeriaUI(MenuCode, uiType, businessId, pIServiceId, link);
                    var entEntity = new Enterprise_UI();
                    entEntity.ID_WELMERIA_UI = welmeriaUiId;
                    entEntity.Clientid_CH_tblClientbasic = clientId;
                    entEntity.ID_Businessverticals = businessId;
                    entEntity.ID_AttributesFamily = attributeFamilyId;
                    entEntity.PIServiceTypeId_PI_TblMasterServiceType = pIServiceId;
                    entEntity.MenuIconName = menuImagePath;
                    _dlEnterpriseUi.UpdateEnterpriseUi(entEntity, uiType, businessId, pIServiceId);
                    // Only this update path can return true, and only when the returned id is
                    // positive.
                    if (welmeriaUiId > 0)
                    {
                        return true;
                    }

                }
                // The insert path, and an update that returned 0, both end here with false.
                return false;
            }
            catch (WebFaultException<ExceptionContainer> commonEx)
            {
                // Exceptions that are already WebFaultException<ExceptionContainer>, including the
                // parent-id failure above, pass through unchanged.
                throw commonEx;
            }
            catch (Exception Ex)
            {
                // Any other failure is wrapped by PIException with "InsertProduct" as context.
                throw ExceptionContainer.PIException(Ex, "InsertProduct");
            }
        }

        /// <summary>
        /// To Check Duplication For PI Service Type
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="description"></param>
        /// <param name="PIServiceTypeId"></param>
        /// <returns></returns>
        public Tuple<int, string> CheckDuplicationForPIServiceType(int clientId, string description, int PIServiceTypeId, string pCode)
        {
            // Passes the client, description, product id and code to the data layer and returns
            // its pair unchanged. The data layer decides what the int and string hold.
            return _dlPIService.CheckDuplicationForPIServiceType(clientId, description, PIServiceTypeId, pCode);
        }
        /// <summary>
        /// To Get PI Service Type
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="PIServiceTypeId"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.BLPIServiceTypes> GetPIServiceType(int clientId, long PIServiceTypeId)
        {
            // Loads every product of the client and filters in memory. The result is empty when no
            // product has this id.
            return _dlPIService.GetAllPIServiceTypes(clientId).Where(x => x.dbPIServiceTypeId == PIServiceTypeId).ToList();
        }

        /// <summary>
        /// To Update Product Default
        /// </summary>
        /// <param name="IsUpdate"></param>
        /// <param name="id"></param>
        /// <param name="clientID"></param>
        public void UpdateProductDefault(bool IsUpdate, long id, int clientID)
        {
            // Does nothing unless IsUpdate is true.
            if (IsUpdate == true)
            {
                List<LORLARIA.Entity.BLPIServiceTypes> pIServiceTypeList;
                // For a new product (id 0), every current default is selected; otherwise the
                // product being saved is left out. Example: products 5 and 9 are both default and
                // product 9 is saved as default, so only product 5 is rewritten with Default
                // false.
                if (id == 0)
                {
                    pIServiceTypeList = _dlPIService.GetAllPIServiceTypes(clientID).Where(x => x.dbDefault == true).ToList();
                }
                else
                {
                    pIServiceTypeList = _dlPIService.GetAllPIServiceTypes(clientID).Where(x => x.dbDefault == true && x.dbPIServiceTypeId != id).ToList();
                }
                // An empty list leaves every product untouched.
                if (pIServiceTypeList.Count > 0 && pIServiceTypeList != null)
                {
                    for (int i = 0; i < pIServiceTypeList.Count; i++)
                    {
                        // Each product starts from its stored row, with these fields set and
                        // Default forced to false.
                        var serviceEntity = new PI_TblMasterServiceType();
                        serviceEntity.PIServiceTypeId = pIServiceTypeList[i].dbPIServiceTypeId;
                        // If the stored row is missing, the new entity holding only the id is used
                        // instead.
                        serviceEntity = _dlPIService.GetProductbyId(serviceEntity.PIServiceTypeId) ?? serviceEntity;
                        serviceEntity.ProductCode = pIServiceTypeList[i].dbProductCode;
                        serviceEntity.ResultType = pIServiceTypeList[i].dbResultType;
                        serviceEntity.UnitPrice = pIServiceTypeList[i].dbUnitPrice;
                        serviceEntity.Vat = pIServiceTypeList[i].dbVat;
                        serviceEntity.PIServiceGroup = pIServiceTypeList[i].dbPIServiceGroup;
                        serviceEntity.GenerateCertificate = pIServiceTypeList[i].dbGenerateCertificate;
                        serviceEntity.Description = pIServiceTypeList[i].dbDescription;
                        serviceEntity.Default = false;
                        serviceEntity.ContractRefNo = pIServiceTypeList[i].dbContractRefNo;
                        serviceEntity.ClientID_CH_tblClientBasic = pIServiceTypeList[i].ClientID_CH_tblClientBasic;
                        // Reassigning id here does not change which products are processed,
                        // because the list was built before the loop.
                        id = _dlPIService.UpdatePIServiceTypes(serviceEntity);
                    }
                }
            }
        }
        /// <summary>
        /// To Delete Product
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="VerticalID"></param>
        /// <param name="LanguageID"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteProduct(int ClientID, int VerticalID, int LanguageID, int id)
        {
            try
            {
                // Dependency checks run first; user mappings are deleted only after every check
                // has passed.
                if (_dlPIService.CheckProductChecklistDependencyRecords(id) > 0)
                {
                    // Each dependency check that finds records throws a translated message naming
                    // the configuration that blocks deletion, and passes the given English text as
                    // the default. Checks run in this order, so only the first blocking one is
                    // reported.
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ProductChecklistDependency", "Checklists created. Please delete checklists before deleting product"), "DeleteProduct");
                }
                if (_dlPIService.CheckProductDocumentNoMappingDependencyRecords(id) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ProductDocumentNumberDependency", "Unable to Delete. Record used in Document Number configuration. Please delete related records"), "DeleteProduct");
                }
                if (_dlPIService.CheckProductReportTemplateDependencyRecords(id) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ProductReportTemplateDependency", "Unable to Delete. Record used in Report template Configuration. Please delete related records"), "DeleteProduct");
                }
                if (_dlPIService.CheckProductClientReportsDependencyRecords(id) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ProductClientReportsDependency", "Unable to Delete. Record used in Report format configuration. Please delete related records"), "DeleteProduct");
                }
                if (_dlPIService.CheckProductBudgetPlansDependencyRecords(id) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ProductBudgetPlanDependency", "Unable to Delete. Record used in Commission calculation. Please delete related records"), "DeleteProduct");
                }
                if (_dlPIService.CheckUserProductMappingDependencyRecords(id) > 0)
                {
                    // User-to-product mappings do not block deletion; they are removed.
                    new DLUsersProduct().DeleteUserProductbyProductId(id);
                }
                if (_dlPIService.CheckProductEnterpriseDependencyRecords(id) > 0)
                {
                    // The UI ids are read before the Enterprise_UI rows are deleted, because after
                    // the delete the product no longer links to them.
                    var uiIds = _dlEnterpriseUi.GetIdsFromEnterPrise_UI(Convert.ToInt32(id));
                    _dlEnterpriseUi.DeleteEnterpriseUI(Convert.ToInt32(id));
                    // A UI row that another product still links to, as when two descriptions map
                    // to the same name, is kept with its access levels and translation.
                    var stillLinked = _dlEnterpriseUi.GetAll().Select(ui => ui.ID_WELMERIA_UI).ToList();

                    //Delete Additionally
                    var displayNames = new List<string>();
                    // For each UI row no longer linked, the display name is read first, because it
                    // cannot be read once the row is gone. Then the row's access levels and the
                    // row itself are deleted.
                    foreach (long? uiId in uiIds)
                    {
                        if (stillLinked.Contains(uiId)) continue;
                        string displayName = _dlWelmeriaUi.GetDisplayNameofWelmeriaUI(uiId);
                        displayNames.Add(displayName);
                        _dlWelmeriaUi.DeleteAccessLevel(uiId);
                        _dlWelmeriaUi.DeleteWelmeriaUI(uiId);
                    }
                    // Translations are removed by display name only after all the freed rows are
                    // deleted.
                    foreach (string displayName in displayNames)
                    {
                        _dlWelmeriaUi.DeleteTranslationbyDisplayName(displayName);
                    }
                }
                // The product row is deleted only when it still exists with a positive id. True is
                // returned even when no row was found.
                var serviceEntity = _dlPIService.GetProductbyId(id);
                if (serviceEntity != null)
                {
                    if (serviceEntity.PIServiceTypeId > 0)
                    {
                        _dlPIService.DeletePIServiceTypes(serviceEntity);
                    }
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> commonEx)
            {
                // Translated dependency messages from the checks above are rethrown without being
                // wrapped again.
                throw commonEx;
            }
            catch (Exception Ex)
            {
                // Any other failure is wrapped with "DeleteProduct" as context.
                throw ExceptionContainer.PIException(Ex, "DeleteProduct");
            }
        }


        /// <summary>
        /// Function to Get Attribute Family Id by ProductId
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public long GetAttributeFamilyIdByProductId(int productId)
        {
            // Returns the data layer's attribute family id for the product unchanged.
            return _dlPIService.GetAttributeFamilyIdByProductId(productId);
        }

        public string GetMenuCode(int clientID, int productID)
        {
            // A null menu code from the data layer becomes an empty string, so callers never
            // receive null.
            string menucode = _dlWelmeriaUi.GetMenuCodeofWelmeriaUI(clientID, productID);
            if (menucode != null)
            {
                return menucode;
            }
            return "";
        }
    }
}
