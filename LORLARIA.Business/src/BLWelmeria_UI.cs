/*
 * Looks up an employee's default page and the translated menu for a given interface type, and
 * maintains access-level groups and the screen permission rows linked to them. Three data-layer
 * objects are created in the constructor and shared by all methods of one instance, while
 * BLBusinessVerticals and BL_WELMERIA_UI_AccessLevels are used directly where needed. Most methods
 * pass WebFaultException<ExceptionContainer> faults through unchanged and wrap any other exception
 * with ExceptionContainer.PIException under the method name. GetDefaultPage and
 * GetAllEnterpriseWelmeriaUI have only the general catch, so any exception raised inside them is
 * wrapped again. Deleting a group depends on the permission rows read through
 * BL_WELMERIA_UI_AccessLevels, which must be empty for that group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIA.Utilities;
using Welmeria = WELMERIA.Utilities;
using PI.TranslationLayer;
using LORLARIA.Data;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using System.ServiceModel;
using CH.Business;
using CH.Data;


namespace LORLARIA.Business
{
    /// <summary>
    /// Builds menus and default pages per interface type and manages access-level groups and their
    /// screen permissions.
    /// </summary>
    public class BLWelmeria_UI : BaseBusiness
    {
        /// <summary>
        /// Menu rows by UI type code, default pages, and the screen names shown next to permission
        /// rows.
        /// </summary>
        private readonly IDLWelmeria_UI _IDLWelmeriaUI;
        /// <summary>
        /// Access-level groups: paging, duplicate check, add, update, lookup by id and removal.
        /// </summary>
        private readonly IDLAccessLevel _IDLAccessLevel;
        /// <summary>
        /// Screen permission rows, read per business vertical and group.
        /// </summary>
        private readonly IDLWelmeria_UI_AccessLevel _IDLWelmeria_UI_AccessLevel;

        /// <summary>
        /// Each instance builds its own concrete data-layer objects here, and nothing is passed in.
        /// The readonly fields are therefore fixed once construction ends.
        /// </summary>
        public BLWelmeria_UI()
        {
            _IDLWelmeriaUI = new DLWelmeria_UI();
            _IDLAccessLevel = new DLAccessLevel();
            _IDLWelmeria_UI_AccessLevel = new DLWelmeria_UI_AccessLevel();
        }
        /// <summary>
        /// Returns the default page for the employee in the given interface type. Only Web, Mobile
        /// and ClientPortal are looked up; any other type, or no match, yields an empty Welmeria_UI
        /// rather than null.
        /// </summary>
        public Welmeria_UI GetDefaultPage(long ClientID, long VerticalId, long EmployeeID, UI_Type UI_type)
        {

            try
            {
                // For an interface type the switch does not map, this stays a freshly created
                // entity. The copy below then still runs, and the page receives that entity's
                // default values.
                WELMERIA_UI objWelmeriaUI = new WELMERIA_UI();
                Welmeria_UI Page = new Welmeria_UI();
                // Created on every call. ClientID is cast to int for GetBusinessVerticalId, while
                // the default-page lookup below receives the long value.
                BLBusinessVerticals objBusinessVertical = new BLBusinessVerticals();
                // The data layer works with the business vertical id, so the client and vertical
                // pair is resolved to it first.
                long businessVerticalId = objBusinessVertical.GetBusinessVerticalId((int)ClientID, VerticalId);

                // Each interface type maps to a fixed UI type code stored with the menu rows; the
                // codes must match the data exactly.
                switch(UI_type){
	                case UI_Type.BOV3:
                        objWelmeriaUI = _IDLWelmeriaUI.GetDefualtPage(ClientID, businessVerticalId, EmployeeID, "BOV3"); 
	                    break;
	                case UI_Type.iPAD3:
                        objWelmeriaUI = _IDLWelmeriaUI.GetDefualtPage(ClientID, businessVerticalId, EmployeeID, "iPAD3");
	                    break;
	                case UI_Type.CLPO:
                        objWelmeriaUI = _IDLWelmeriaUI.GetDefualtPage(ClientID, businessVerticalId, EmployeeID, "CLPO"); 
	                    break;
	
	                // BMACC, SPACC and ANDRO, which the menu lookup handles, take this branch, so
	                // for those types no default-page query is made.
	                default:
	                    break;
	                }

                // The data layer can return null when no default page matches the employee and
                // vertical. In that case the empty Page created above is returned.
                if (objWelmeriaUI != null)
                {
                    Page.ID = objWelmeriaUI.ID;
                    // The parent id is copied so the caller can place the default page under its
                    // parent menu entry.
                    Page.ParentID = objWelmeriaUI.ParentId_WELMERIA_UI;
                    Page.DisplayName = objWelmeriaUI.DisplayName;
                    Page.Controller = objWelmeriaUI.Controller;
                    Page.UI_Name = objWelmeriaUI.UI_Name;
                    Page.UI_Type = objWelmeriaUI.UI_Type;
                    Page.UI_Link = objWelmeriaUI.UI_Link;
                    return Page;
                }
                // Reached only when the lookup returned null, and it yields the empty page with
                // default field values.
                return Page;
            }
            catch (System.Exception ex)
            {
                // Because there is no pass-through catch, a fault already raised as
                // WebFaultException<ExceptionContainer> is caught here as a System.Exception and
                // wrapped a second time.
                throw ExceptionContainer.PIException(ex, "GetDefaultPage");
            }
        }

        /// <summary>
        /// Returns the menu entries of one interface type visible to loginUserId, with display
        /// names translated. An unmapped type returns an empty list.
        /// </summary>
        public List<BLSHLOK_UI> GetAllEnterpriseWelmeriaUI(int ClientID, int VerticalID, int LanguageID, UI_Type UI_type, int loginUserId)
        {

            try
            {
                // This starting value is what an unmapped type returns after the projection below.
                // Mapped types replace it with the data layer's list.
                List<WELMERIA_UI> lstWELMERIA_UI = new List<WELMERIA_UI>();
                List<BLSHLOK_UI> lstBLSHLOK_UI = new List<BLSHLOK_UI>();
                // This switch covers more interface types than GetDefaultPage; a type added here
                // is not added there.
                switch(UI_type){
	                // loginUserId goes to the data layer, which selects the entries visible to
	                // that user. ClientID is the only other value used for the row lookup.
	                case UI_Type.BOV3:
                        lstWELMERIA_UI = _IDLWelmeriaUI.GetAllWelmeriaUI(ClientID, "BOV3", loginUserId); 
	                    break;
	                case UI_Type.iPAD3:
                        lstWELMERIA_UI = _IDLWelmeriaUI.GetAllWelmeriaUI(ClientID, "iPAD3", loginUserId);
	                    break;
	                case UI_Type.CLPO:
		                 lstWELMERIA_UI = _IDLWelmeriaUI.GetAllWelmeriaUI(ClientID, "CLPO", loginUserId); 
	                    break;

                    // BMACC, SPACC and ANDRO are handled only in this method. GetDefaultPage has
                    // no case for them.
                    case UI_Type.BMACC:
                        lstWELMERIA_UI = _IDLWelmeriaUI.GetAllWelmeriaUI(ClientID, "BMACC", loginUserId);
                        break;

                    case UI_Type.SPACC:
                        lstWELMERIA_UI = _IDLWelmeriaUI.GetAllWelmeriaUI(ClientID, "SPACC", loginUserId);
                        break;

                    case UI_Type.ANDRO:
                        lstWELMERIA_UI = _IDLWelmeriaUI.GetAllWelmeriaUI(ClientID, "ANDRO", loginUserId);
                        break;
	
	                default:
	                    break;
	                }

                // Each row becomes one BLSHLOK_UI in the order the data layer returned. No sorting
                // is done here, and OrderNo is only copied so the caller can order the menu.
                // VerticalID and LanguageID are used only for the translation call, which runs
                // once per row.
                return (from a in lstWELMERIA_UI
                        select new BLSHLOK_UI()
                        {
                            // The stored display name serves both as translation key and as
                            // fallback text when no translation exists.
                            dbID = a.ID,
                            dbParentId_WELMERIA_UI = a.ParentId_WELMERIA_UI,
                            dbDisplayName = LORLARIA.TranslationLayer.Translation.GetString(ClientID, VerticalID, LanguageID, a.DisplayName, a.DisplayName),
                            dbUI_Name = a.UI_Name,
                            dbOrderNo = a.OrderNo,
                        }).ToList();
            }
            catch (System.Exception ex)
            {
                // As in GetDefaultPage, only the general catch exists, so every exception,
                // including an existing fault, is wrapped under this method's name.
                throw ExceptionContainer.PIException(ex, "GetAllEnterpriseWelmeriaUI");
            }

        }

        /// <summary>
        /// Pages access-level groups into value and description pairs. RecordCount is filled by the
        /// data layer with the total before paging; jtSorting is not passed on.
        /// </summary>
        public List<Lookup> GetAllAccessLevelPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                List<CH_tblAccessLevel> lstAccessLevel = new List<CH_tblAccessLevel>();
                // Search, jtStartIndex and jtPageSize pass through unchanged, and the data layer
                // applies the filter and page window. RecordCount is written through the ref
                // parameter before the list is projected.
                lstAccessLevel = _IDLAccessLevel.GetAllAccessLevelPaging(businessVerticalId, Search, jtStartIndex, jtPageSize, ref RecordCount);

                // Only the group id and its description are kept. Example: a group with
                // AccessLevelId 4 and description Supervisors becomes Value 4, Description
                // Supervisors.
                return (from a in lstAccessLevel
                        select new Lookup()
                        {
                            // Value carries the group id that SaveAccessLevel and
                            // DeleteAccessLevel take as ID.
                            Value = a.AccessLevelId,
                            Description = a.Description
                        }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllAccessLevelPaging");
            }

        }

        /// <summary>
        /// Adds the group when ID is 0, otherwise updates it, and returns ID. A description already
        /// used by another group in the same business vertical is rejected with a translated
        /// message.
        /// </summary>
        public int SaveAccessLevel(int ClientID, int ID, string Description, long businessVerticalId)
        {
            try
            {
                // The current ID and the description both go to the data layer. Any positive count
                // stops the save before an entity is built.
                if (_IDLAccessLevel.CheckDuplicateAccessLevel(businessVerticalId, ID, Description) > 0)
                {
                    // The duplicate fault is thrown inside the try, so it reaches the pass-through
                    // catch and keeps its message.
                    throw ExceptionContainer.PIException(Description + " " + LORLARIA.TranslationLayer.Translation.GetString("msg_DuplicateAccessLevelGroup","is already used. Please use another value."), "SaveAccessLevel");
                }
                else
                {
                    // The entity is built fresh for both add and update, so only the fields
                    // assigned below carry values from this call.
                    CH_tblAccessLevel _objAccessLevel = new CH_tblAccessLevel();
                    _objAccessLevel.AccessLevelId = ID;
                    _objAccessLevel.Description = Description;
                    _objAccessLevel.ID_BusinessVerticals = businessVerticalId;
                    // ClientID and businessVerticalId tie the group to one client and vertical.
                    // The duplicate check above used the same vertical.
                    _objAccessLevel.ClientID = ClientID;
                    // Every flag below is set to true, so saving a group, new or existing, grants
                    // all these permissions; screen-level rights are held in the separate
                    // permission rows.
                    _objAccessLevel.NewEmpBasicDetails = true;
                    _objAccessLevel.MaintainEmpBasicDetails = true;
                    _objAccessLevel.ViewEmpBasicDetails = true;
                    _objAccessLevel.NewEmpOtherDetails = true;
                    _objAccessLevel.MaintainEmpOtherDetails = true;
                    _objAccessLevel.ViewEmpOtherDetails = true;
                    _objAccessLevel.MaintainGeneratPwd = true;
                    _objAccessLevel.MaintainChangePwd = true;
                    _objAccessLevel.NewAccessLevel = true;
                    _objAccessLevel.MaintainAccessLevel = true;
                    _objAccessLevel.ViewAccessLevel = true;
                    _objAccessLevel.NewInternalTables = true;
                    _objAccessLevel.MaintainInternalTables = true;
                    _objAccessLevel.ViewInternalTables = true;
                    _objAccessLevel.MaintainSetup = true;
                    _objAccessLevel.ViewSetup = true;
                    _objAccessLevel.NewCenDeAgenda = true;
                    _objAccessLevel.MaintainCenDeAgenda = true;
                    _objAccessLevel.ViewCenDeAgenda = true;
                    _objAccessLevel.NewClientBasicDetails = true;
                    _objAccessLevel.MaintainClientBasicDetails = true;
                    _objAccessLevel.ViewClientBasicDetails = true;
                    _objAccessLevel.NewClientAddress = true;
                    _objAccessLevel.MaintainClientAddress = true;
                    _objAccessLevel.ViewClientAddress = true;
                    _objAccessLevel.NewClientFollowups = true;
                    _objAccessLevel.MaintainClientFollowups = true;
                    _objAccessLevel.ViewClientFollowups = true;
                    _objAccessLevel.ViewClientProjects = true;
                    _objAccessLevel.NewSrvConfig = true;
                    _objAccessLevel.MaintainSrvConfig = true;
                    _objAccessLevel.ViewSrvConfig = true;
                    _objAccessLevel.NewIMInbox = true;
                    _objAccessLevel.MaintainIMInbox = true;
                    _objAccessLevel.ViewIMInbox = true;
                    _objAccessLevel.NewIMSendMsgs = true;
                    _objAccessLevel.MaintainIMSendMsgs = true;
                    _objAccessLevel.ViewIMSendMsgs = true;
                    _objAccessLevel.NewIMSentMsgs = true;
                    _objAccessLevel.MaintainIMSentMsgs = true;
                    _objAccessLevel.ViewImSentMsgs = true;
                    _objAccessLevel.NewPDSBasicDetails = true;
                    _objAccessLevel.MaintainPDSBasicDetails = true;
                    _objAccessLevel.ViewPDSBasicDetails = true;
                    _objAccessLevel.NewPDSAttachments = true;
                    _objAccessLevel.MaintainPDSAttachments = true;
                    _objAccessLevel.ViewPDSAttachments = true;
                    _objAccessLevel.NewProjGeneralDetails = true;
                    _objAccessLevel.MaintainProjGeneralDetails = true;
                    _objAccessLevel.ViewProjGeneralDetails = true;
                    _objAccessLevel.NewProjObjects = true;
                    _objAccessLevel.MaintainProjObjects = true;
                    _objAccessLevel.ViewProjObjects = true;
                    _objAccessLevel.NewProjDocuments = true;
                    _objAccessLevel.MaintainProjDocuments = true;
                    _objAccessLevel.ViewProjDocuments = true;
                    _objAccessLevel.NewProjRelBasicDetails = true;
                    _objAccessLevel.MaintainProjRelBasicDetails = true;
                    _objAccessLevel.ViewProjRelBasicDetails = true;
                    _objAccessLevel.NewProjRelSubReports = true;
                    _objAccessLevel.MaintainProjRelSubReports = true;
                    _objAccessLevel.ViewProjRelSubReports = true;
                    _objAccessLevel.NewProjFollowups = true;
                    _objAccessLevel.MaintainProjFollowups = true;
                    _objAccessLevel.ViewProjFollowups = true;
                    _objAccessLevel.NewProjServices = true;
                    _objAccessLevel.MaintainProjServices = true;
                    _objAccessLevel.ViewProjServices = true;
                    _objAccessLevel.NewProjSummary = true;
                    _objAccessLevel.MaintainProjSummary = true;
                    _objAccessLevel.ViewProjSummary = true;
                    _objAccessLevel.NewRelRTBasicDetails = true;
                    _objAccessLevel.MaintainRelRTBasicDetails = true;
                    _objAccessLevel.ViewRelRTBasciDetails = true;
                    _objAccessLevel.NewRelRTVersions = true;
                    _objAccessLevel.MaintainRelRTVersions = true;
                    _objAccessLevel.ViewRelRTVersions = true;
                    _objAccessLevel.NewRelRelMapping = true;
                    _objAccessLevel.MaintainRelRelMapping = true;
                    _objAccessLevel.ViewRelRelMapping = true;
                    _objAccessLevel.NewRelRelApproval = true;
                    _objAccessLevel.MaintainRelRelApproval = true;
                    _objAccessLevel.ViewRelRelApproval = true;
                    _objAccessLevel.NewProjMessage = true;
                    _objAccessLevel.MaintainProjMessage = true;
                    _objAccessLevel.viewProjMessage = true;
                    _objAccessLevel.NewProjServiceStatus = true;
                    _objAccessLevel.MaintainProjServiceStatus = true;
                    _objAccessLevel.ViewProjServiceStatus = true;
                    _objAccessLevel.NewProjHistory = true;
                    _objAccessLevel.MaintainProjHistory = true;
                    _objAccessLevel.ViewProjHistory = true;
                    _objAccessLevel.ViewAllTechnico = true;
                    _objAccessLevel.MaintainAccessLevel = true;

                    // Only an ID of exactly 0 adds a group. A negative ID takes the update branch.
                    if (ID == 0)
                        _IDLAccessLevel.Add(_objAccessLevel);
                    else
                        _IDLAccessLevel.Update(_objAccessLevel);

                    // For an add, this reads the entity after Add, so it returns whatever key the
                    // data layer leaves on it. If no key is filled, the value stays 0.
                    return _objAccessLevel.AccessLevelId;
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // This carries the duplicate-description fault, and any fault raised by the data
                // layer, to the caller without rewrapping.
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveAccessLevel");
            }
        }

        /// <summary>
        /// Deletes a group only when no screen permission rows reference it; otherwise throws a
        /// translated dependency message. An id of zero or below, or one not found, still returns
        /// true.
        /// </summary>
        public bool DeleteAccessLevel(int ID)
        {
            try
            {
                BL_WELMERIA_UI_AccessLevels _BLWelmeria_UI = new BL_WELMERIA_UI_AccessLevels();
                List<BL_WELMERIA_UI_AccessLevels> _lstBL_WelmeriaUI_AccessLevels = new List<BL_WELMERIA_UI_AccessLevels>();

                // The dependency check runs before the id check, so it also runs for non-positive
                // ids.
                _lstBL_WelmeriaUI_AccessLevels = BL_WELMERIA_UI_AccessLevels.GetAllWELMERIA_UI_AccessLevel(ID);

                // Any permission row for the group blocks the delete, whatever its view, add, edit
                // or delete flags hold.
                if (_lstBL_WelmeriaUI_AccessLevels.Count > 0)
                {
                    // Because this is thrown inside the try, the pass-through catch delivers the
                    // translated dependency message unchanged.
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("msg_DependencyRecordFound", "Dependency record found. Unable to delete"), "DeleteAccessLevel");
                }
                if (ID > 0)
                {
                    CH_tblAccessLevel _objAccessLevel = new CH_tblAccessLevel();
                    // A null result means no group has this id. Nothing is removed, and the method
                    // still returns true.
                    _objAccessLevel = _IDLAccessLevel.GetAccessLevelbyID(ID);
                    if (_objAccessLevel != null)
                    {
                        _IDLAccessLevel.Remove(_objAccessLevel);
                    }
                }
                // True means only that no dependency blocked the call. It does not confirm that a
                // row was removed.
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Failures of the permission lookup or of Remove surface here, wrapped under
                // DeleteAccessLevel.
                throw ExceptionContainer.PIException(ex, "DeleteAccessLevel");
            }
        }

        /// <summary>
        /// Lists the screen permission rows of one group, each with the name of its screen.
        /// </summary>
        public List<BL_WELMERIA_UI_AccessLevels> GetAllEnterpriseWelmeriaUI_AccessLevels(long businessVerticalId, long GroupID)
        {

            try
            {
                List<WELMERIA_UI_AccessLevels> lstWELMERIA_UI_AccessLevels = new List<WELMERIA_UI_AccessLevels>();
                // The rows come back for one group within one business vertical. Their order is
                // kept in the projection below.
                lstWELMERIA_UI_AccessLevels = _IDLWelmeria_UI_AccessLevel.GetAllWelmeriaUI_AccessLevels(businessVerticalId, GroupID);

                // Each row becomes one BL_WELMERIA_UI_AccessLevels with its four permission flags
                // and audit fields copied as stored.
                return (from a in lstWELMERIA_UI_AccessLevels
                        select new BL_WELMERIA_UI_AccessLevels()
                        {
                            // GetUI_NamebyID runs once per row, so a group with twenty permission
                            // rows causes twenty screen-name lookups. A null screen id becomes 0,
                            // both in dbID_WELMERIA_UI and in the name lookup.
                            dbID = a.ID,
                            dbID_WELMERIA_UI = a.ID_WELMERIA_UI.GetValueOrDefault(),
                            dbGroupID_CH_tblAccessLevel = a.GroupID_CH_tblAccessLevel,
                            dbPermissionView = a.PermissionView,
                            dbPermissionAdd = a.PermissionAdd,
                            dbPermissionEdit = a.PermissionEdit,
                            dbPermissionDelete = a.PermissionDelete,
                            dbCreateUserId = a.CreateUserId,
                            dbCreationDate = a.CreationDate,
                            dbModifiedUserId = a.ModifiedUserId,
                            dbModifiedDate = a.ModifiedDate,

                            dbUI_Name = _IDLWelmeriaUI.GetUI_NamebyID(a.ID_WELMERIA_UI.GetValueOrDefault())

                        }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults from either data-layer call, including a screen-name lookup during
                // projection, pass through here unchanged.
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Other exceptions, including ones raised inside the projection while the list is
                // built, are wrapped under this method's name.
                throw ExceptionContainer.PIException(ex, "GetAllEnterpriseWelmeriaUI_AccessLevels");
            }
        }

    }
}
