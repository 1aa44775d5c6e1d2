/*
 * Reads and writes enterprise (client) records, and builds the per-client settings object from
 * enterprise settings, the business vertical's scanner flags, module switches and default
 * settings. GetEnterprisebyId and SaveEnterprise map between the CH_tblClientBasic data row and
 * the Enterprise entity. SaveEnterprise inserts when the ClientID it copies is 0 and updates
 * otherwise. SaveEnterprisefromAdminPortal chains the other steps: it saves the enterprise, then
 * uses the returned client ID to save a main address, company users, each vertical, and a menu
 * entry for each vertical that saved with a positive ID. Each BLClient creates its own data-layer
 * objects in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using Enterprise = LORLARIA.Entity.Enterprise;
using LORLARIA.WordReport;

namespace LORLARIA.Business
{
    public class BLClient : BaseBusiness
    {
        #region Declarations
        /// <summary>
        /// Menu option ID passed to SaveEnterpriseMenu for each business vertical that
        /// SaveEnterprisefromAdminPortal saves with a positive ID.
        /// </summary>
        private const long CompanyUsersMenuOption = 2090;
        private readonly IDLClient _dlClient;
        private readonly IDLEnterpriseSettings _IDLEnterpriseSettings;
        private readonly IDLDefaultSettings _IDLDefaultSettings;
        #endregion

        public BLClient()
        {
            _dlClient = new DLClient();
            _IDLEnterpriseSettings = new DLEnterpriseSettings();
            _IDLDefaultSettings = new DLDefaultSettings();
        }
        #region ENTERPRISE SETTINGS
        /// <summary>
        /// Builds the settings in stages, and each stage runs only if its source exists. Module
        /// flags are always read. Enterprise-setting fields are copied only when a
        /// PI_EnterpriseSettings row exists for the client. Scanner, default-answer, logo and theme
        /// values are copied only when a business vertical exists for the client and vertical.
        /// Fields whose source is missing keep the EnterpriseSettings defaults, and languageId and
        /// userId are not read here.
        /// </summary>
        public EnterpriseSettings GetEnterpriseSettings(int clientId, int verticalId, int languageId, int userId,int ComponentId)
        {
            try
            {
                EnterpriseSettings objEnterpriseSettings = new EnterpriseSettings();
                BLBusinessVerticals objBldBusinessVertical = new BLBusinessVerticals();

                // TO BIND BUSINESS VERTICAL RECORD
                BusinessVerticals objBusinessVertical = objBldBusinessVertical.GetBusinessVerticalsById(clientId, verticalId);

                //get enterprise settings
                PI_EnterpriseSettings objEnterpriseSetting = _IDLEnterpriseSettings.GetSettingsbyClientID(clientId);

                objEnterpriseSettings.ClientId = clientId;
                objEnterpriseSettings.VerticalId = verticalId;

                // Module switches are looked up by the enum member's name, so renaming a Modules
                // member changes the string the data layer receives.
                objEnterpriseSettings.EnableTaskManager = _dlClient.IsModuleEnabled(clientId, Modules.TaskManager.ToString());
                objEnterpriseSettings.EnableContractModule = _dlClient.IsModuleEnabled(clientId, Modules.ContractManager.ToString());

                if (objEnterpriseSetting != null)
                {
                    objEnterpriseSettings.IsEnableSaveCaptureImage = objEnterpriseSetting.IsEnableImageSave;
                    objEnterpriseSettings.IsEnableOnlyCamera = objEnterpriseSetting.IsEnableOnlyCamera;
                    objEnterpriseSettings.IsDefaultQuickAccess = objEnterpriseSetting.IsDefaultQuickAccess;
                    // A null AttachmentImageCount becomes 0.
                    objEnterpriseSettings.AttachmentImageCount = objEnterpriseSetting.AttachmentImageCount.GetValueOrDefault(0);
                }

                if (objEnterpriseSetting != null)
                {
                    // Geo Fencing settings
                    objEnterpriseSettings.EnableGeoFencing = objEnterpriseSetting.EnableGEOFencing;
                    // A null radius becomes the default value of its type.
                    objEnterpriseSettings.GeoRadius = objEnterpriseSetting.Radius.GetValueOrDefault();
                    objEnterpriseSettings.EnableOBJLVLChecklist = objEnterpriseSetting.EnableOBJLVLChecklist;
                   
                    objEnterpriseSettings.EnableObjectGroup = objEnterpriseSetting.EnableObjectGroup;
                    objEnterpriseSettings.EnableBPM = objEnterpriseSetting.EnableBPM;
                    objEnterpriseSettings.BackupImage = objEnterpriseSetting.BackupImage;
                    objEnterpriseSettings.EnableNestedObject = objEnterpriseSetting.EnableNestedObject;

                    // Default List View Column
                    objEnterpriseSettings.DefaultListView = objEnterpriseSetting.DefaultListView;
                }

                //setting scanner type
                if (objBusinessVertical != null)
                {
                    objEnterpriseSettings.BusinessVerticalsId = objBusinessVertical.ID; //BusinessVerticalsId
                    // A null IsScannerEnable, QRScanner or LPRScanner counts as false. When
                    // scanning is disabled, or enabled with neither scanner on, ScannerTypeCode is
                    // not assigned here.
                    if (objBusinessVertical.IsScannerEnable.GetValueOrDefault(false))
                    {
                        if (objBusinessVertical.QRScanner.GetValueOrDefault(false) && objBusinessVertical.LPRScanner.GetValueOrDefault(false))
                        {
                            // With both scanners on, the two enum names are joined by a pipe, for
                            // example "QR|LPR", so readers of ScannerTypeCode must split on "|".
                            objEnterpriseSettings.ScannerTypeCode = Lookup.ScannerType.QR.ToString() + "|" + Lookup.ScannerType.LPR.ToString();
                        }
                        else
                        {
                            // With exactly one scanner flag on, only that name is used; for
                            // example QRScanner true and LPRScanner false gives "QR".
                            if (objBusinessVertical.QRScanner.GetValueOrDefault(false))
                            {
                                objEnterpriseSettings.ScannerTypeCode = Lookup.ScannerType.QR.ToString();
                            }
                            else if (objBusinessVertical.LPRScanner.GetValueOrDefault(false))
                            {
                                objEnterpriseSettings.ScannerTypeCode = Lookup.ScannerType.LPR.ToString();
                            }
                        }
                    }
                    DefaultSettings objDefaultSettings = new DefaultSettings();
                    // The freshly created DefaultSettings is replaced by the data layer's result.
                    // ApplyDefaultAnswers, LogoName and ThemeName therefore come only from
                    // GetDefaultSettings for this client, vertical and component.
                    objDefaultSettings = _IDLDefaultSettings.GetDefaultSettings(clientId, verticalId, ComponentId);
                    objEnterpriseSettings.ApplyDefaultAnswers = objDefaultSettings.ApplyDefaultAnswers;

                    objEnterpriseSettings.LogoName = objDefaultSettings.LogoName;
                    objEnterpriseSettings.ThemeName = objDefaultSettings.ThemeName;
                    // LogoPath is set only when GetFilePath returns a non-empty path for the logo
                    // name; otherwise it stays unset while LogoName is still returned.
                    string objImageFileLocation = Utilities.GetFilePath(Utilities.FileType.EnterpriseProfile, objDefaultSettings.LogoName);
                    if (!string.IsNullOrEmpty(objImageFileLocation))
                    {
                        objEnterpriseSettings.LogoPath = GetFileURL(objImageFileLocation);
                    }
                }

                return objEnterpriseSettings;
            }
            catch (Exception ex)
            {
                // Any exception, a WebFaultException included, is wrapped by PIException together
                // with this method's name.
                throw ExceptionContainer.PIException(ex, "GetEnterpriseSettings");
            }
        }
        #endregion

        /// <summary>
        /// To get Enterprise information
        /// </summary>
        /// <param name="clientId">Client Id</param>
        /// <returns>Enterprise Information</returns>
        public Enterprise GetEnterprisebyId(int clientId)
        {
            try
            {
                Enterprise enterprise = new Enterprise();
                // A clientId of 0 or less, or a client the data layer does not return, gives an
                // empty Enterprise with default values rather than null, so callers must check
                // ClientID.
                if (clientId > 0)
                {
                    CH_tblClientBasic objEnterprise = _dlClient.GetEnterprisebyId(clientId);
                    if (objEnterprise != null)
                    {
                        enterprise.ClientID = objEnterprise.ClientID;
                        enterprise.ClientCode = objEnterprise.ClientCode;
                        enterprise.ClientName = objEnterprise.ClientName;
                        enterprise.CreationDate = objEnterprise.CreationDate;
                        enterprise.CreatorUserId = objEnterprise.CreatorUserId;
                        enterprise.Culture = objEnterprise.Culture;
                        enterprise.EmailId = objEnterprise.EmailId;
                        enterprise.Fax = objEnterprise.Fax;
                        enterprise.Mobile = objEnterprise.Mobile;
                        enterprise.ModifiedDate = objEnterprise.ModifiedDate;
                        enterprise.ModifierUserId = objEnterprise.ModifierUserId;
                        enterprise.NIF = objEnterprise.NIF;
                        enterprise.Observations = objEnterprise.Observations;
                        enterprise.Phone = objEnterprise.Phone;
                        enterprise.URL = objEnterprise.URL;
                        // The logo path is built from the client ID, for example ClientID 12 gives
                        // a file named "12_Logo.png" in the enterprise-profile location.
                        // ClientLogoExists records whether that file is on disk at the time of the
                        // read.
                        enterprise.ClientLogo = Utilities.GetFilePath(Utilities.FileType.EnterpriseProfile, objEnterprise.ClientID + "_Logo.png");
                        enterprise.ClientLogoExists = System.IO.File.Exists(enterprise.ClientLogo);
                    }
                }
                return enterprise;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetEnterprisebyId");
            }
        }

        /// <summary>
        /// To save enterprise
        /// </summary>
        /// <param name="objEnterprise">Enterprise Object</param>
        /// <param name="userId">User Id</param>
        /// <returns>Inserted client id</returns>
        public int SaveEnterprise(Enterprise objEnterprise, int userId)
        {
            try
            {
                // A null enterprise saves nothing and returns 0.
                if (objEnterprise != null)
                {
                    // An existing row is reused, so fields not copied below keep their stored
                    // values; for example ClientCode is kept on updates.
                    CH_tblClientBasic enterprise = _dlClient.GetEnterprisebyId(objEnterprise.ClientID);
                            
                    if (enterprise == null)
                    {
                        enterprise = new CH_tblClientBasic();
                    }

                    enterprise.ClientID = objEnterprise.ClientID;
                    enterprise.ClientName = objEnterprise.ClientName;
                    enterprise.EmailId = objEnterprise.EmailId;
                    enterprise.Fax = objEnterprise.Fax;
                    enterprise.Mobile = objEnterprise.Mobile;
                    enterprise.NIF = objEnterprise.NIF;
                    enterprise.Observations = objEnterprise.Observations;
                    enterprise.Phone = objEnterprise.Phone;
                    enterprise.URL = objEnterprise.URL;
                    // Both flags are set to false on every save, insert or update, whatever the
                    // stored row held.
                    enterprise.EnableSSO = false;
                    enterprise.APIIntegrationRequired = false;
                    // The ClientID copied from the input decides the branch. A value of 0 inserts
                    // the row with the supplied ClientCode and creator fields. Any other value
                    // updates the modifier fields and leaves ClientCode unchanged.
                    if (enterprise.ClientID == 0)
                    {
                        enterprise.ClientCode = objEnterprise.ClientCode;
                        enterprise.CreatorUserId = userId;
                        enterprise.CreationDate = GetCurrentDateTime();
                        _dlClient.Add(enterprise);

                    }
                    else
                    {
                        enterprise.ModifiedDate = GetCurrentDateTime();
                        enterprise.ModifierUserId = userId;
                        _dlClient.Update(enterprise);
                    }
                    
                    // SaveEnterprisefromAdminPortal takes the ClientID value present after Add or
                    // Update as the client ID for its address, user and vertical records.
                    return enterprise.ClientID;
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveEnterprise");
            }
        }

        /// <summary>
        /// To save Enterprise from Admin Portal from api
        /// </summary>
        /// <param name="objEnterprise">Enterprise Object</param>
        public void SaveEnterprisefromAdminPortal(Customers objCustomer, string LicenseKey)
        {
            try
            {
                
                // A new Enterprise starts with ClientID 0, and SaveEnterprise copies that value
                // before its branch, so this call always takes the insert path.
                Enterprise objEnterprise = new Enterprise();
                objEnterprise.ClientCode = objCustomer.CustomerCode;
                objEnterprise.ClientName = objCustomer.CustomerName;                
                objEnterprise.Phone = objCustomer.Telephone;
                objEnterprise.EmailId = objCustomer.Email;                
                // The literal 53 is passed as the user ID here and in each save below.
                int ClientId= SaveEnterprise(objEnterprise, 53);
                
                EnterpriseAddress items = new EnterpriseAddress();
                items.Active = true;
                items.Address = objCustomer.Address;
                items.PostalCode = objCustomer.PostalCode;
                items.Location = objCustomer.Location;
                items.Country = objCustomer.Country;
                items.ClientId = ClientId;
                // The address is saved as active and as the main address of the client just
                // created.
                items.IsMainAddress = true; // to insert is main as true
                BLClientAddress objBlClientAddress = new BLClientAddress();
                objBlClientAddress.SaveEnterpriseAddress(items, 53);

                //Business Interface needs to created user for every client Modelo Ordem and manage workorder/ assets dashboard.
                BLUsers users = new BLUsers();                
                users.SaveCompanyUsers(53, ClientId);                

                foreach(CEVerticals ceverts in objCustomer.Verticals)
                {
                    // Each vertical is saved inactive, with the same license key for all
                    // verticals; a null LicenseType is passed as 0.
                    long businessVerticalID= new BLBusinessVerticals().SaveBusinessVerticals(ClientId, ceverts.verticalId, ceverts.Description, 53, false, ceverts.LicenseType.GetValueOrDefault(), LicenseKey);   
                    // Only verticals that come back with a positive business vertical ID get the
                    // menu entry.
                    if(businessVerticalID> 0)
                    {
                        BLADOConnection objBldConnection = new BLADOConnection();
                        objBldConnection.SaveEnterpriseMenu(ClientId, CompanyUsersMenuOption, businessVerticalID);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the client code straight to the data layer, with no exception wrapping.
        /// </summary>
        public int GetClientId(string clientCode)
        {
            return _dlClient.GetClientId(clientCode);
        }

    }
}
