/*
 * Maps client addresses and enterprise settings between the data layer and the entity types
 * callers use, and sets up verticals and languages for a client. Reads go through _dlClientAddress
 * or _dlEnterpriseSettings and are copied field by field into EnterpriseAddress, Lookup or
 * EnterpriseSetting objects. Saves look up the existing row, overwrite its fields, and then Add or
 * Update it depending on whether its id is zero. SaveEnterpriseAddress also clears the main flag
 * on the client's previous main address once the new one is stored. Several methods wrap failures
 * with ExceptionContainer.PIException, tagged with a method name.
 */
using CH.Business;
using PI.Connector;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORLARIA.Business
{
    /// <summary>
    /// Both data-layer fields are created in the constructor and never replaced, so every call on
    /// one instance goes through the same data-layer objects.
    /// </summary>
    public class BLClientAddress : BaseBusiness
    {
        /// <summary>
        /// The business verticals that ActivateVerticals sets up, by their vertical id.
        /// </summary>
        public enum BusinessVerticals
        {
            /// <summary>
            /// ActivateVerticals compares the incoming int ids against these values; an id matching
            /// neither is skipped when it is not yet active.
            /// </summary>
            General = 1,
            Franchise = 2
        }

        #region Private Variables

        private readonly IDLClientAddress _dlClientAddress;
        private readonly IDLEnterpriseSettings _dlEnterpriseSettings;
       
        #endregion

        #region Constructors

        public BLClientAddress()
        {
            _dlClientAddress = new DLClientAddress();
            _dlEnterpriseSettings = new DLEnterpriseSettings();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Paging, sorting and the search text pass straight to the data layer, which sets
        /// RecordCount through the ref parameter. Only the listed fields are copied, so latitude,
        /// longitude, country, observations and audit dates are left at their defaults in list
        /// rows.
        /// </summary>
        public List<EnterpriseAddress> GetEnterpriseAddressList(int clientId, string searchText, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _dlClientAddress.GetEnterpriseAddressList(clientId, searchText, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new EnterpriseAddress
                {
                    Active = a.Active,
                    IsMainAddress = a.IsMainAddress,
                    Address = a.Address,
                    ClientAddressId = a.ClientAddressId,
                    ClientId = a.ClientId,
                    County = a.Conselho,
                    District = a.Distrito,
                    PostalCode = a.CodigpoPostal,
                    Location = a.Localidade                    
                }).ToList();

            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetEnterpriseAddressList");
            }
        }

        /// <summary>
        /// Returns a new, unfilled EnterpriseAddress rather than null when the id is zero or
        /// negative or when no row matches, so callers get an object in every non-failing case.
        /// </summary>
        public EnterpriseAddress GetEnterpriseAddressbyAddressId(int clientAddressId)
        {
            try
            {
                EnterpriseAddress address = new EnterpriseAddress();

                if (clientAddressId > 0)
                {
                   CH_tblClientAddress dlAddress = _dlClientAddress.GetAddressbyClientAddressId(clientAddressId);

                    if (dlAddress != null)
                    {

                        address.Active = dlAddress.Active;
                        address.Address = dlAddress.Address;
                        address.ClientAddressId = dlAddress.ClientAddressId;
                        address.ClientId = dlAddress.ClientId;
                        address.County = dlAddress.Conselho;
                        address.CreationDate = dlAddress.CreationDate;
                        address.CreatorUserId = dlAddress.CreatorUserId;
                        address.District = dlAddress.Distrito;
                        address.IsMainAddress = dlAddress.IsMainAddress;
                        address.Latitude = dlAddress.Lattitude;
                        address.Longitude = dlAddress.Longitude;
                        address.Location = dlAddress.Localidade;
                        address.ModifiedDate = dlAddress.ModifiedDate;
                        address.ModifierUserId = dlAddress.ModifierUserId;
                        address.Observations = dlAddress.Observations;
                        address.PostalCode = dlAddress.CodigpoPostal;
                        // Country holds the country's description text, not its id;
                        // SaveEnterpriseAddress turns that text back into an id.
                        address.Country = new BLCountry().GetCountrybyID(dlAddress.CountryId).Description;
                        
                    }

                }

                return address;
            }
            catch (Exception e)
            {
               throw ExceptionContainer.PIException(e, "GetEnterpriseAddressbyAddressId");
            }
        }

        /// <summary>
        /// Upserts one address and returns its ClientAddressId, or 0 when the input is null.
        /// Example: client 7's main address is 10; saving address 12 with IsMainAddress true
        /// updates 12, then sees that 10 differs from 12 and updates 10 with IsMainAddress false.
        /// </summary>
        public int SaveEnterpriseAddress(EnterpriseAddress objEnterpriseAddress, int userId)
        {
            try
            {
                if (objEnterpriseAddress != null)
                {
                    CH_tblClientAddress dlAddress = _dlClientAddress.GetAddressbyClientAddressId(objEnterpriseAddress.ClientAddressId);
                    // The main address is read before the save, so it reflects the state prior to
                    // this call. A null ClientId is looked up as client 0.
                    CH_tblClientAddress dlMainAddress = _dlClientAddress.GetMainAddressbyClientId(objEnterpriseAddress.ClientId ?? 0);


                    if (dlAddress == null)
                    {
                        dlAddress = new CH_tblClientAddress();
                    }


                    dlAddress.Active = objEnterpriseAddress.Active;
                    dlAddress.Address = objEnterpriseAddress.Address;
                    // The id copied from the input decides below whether the row is added (0) or
                    // updated (non-zero).
                    dlAddress.ClientAddressId = objEnterpriseAddress.ClientAddressId;
                    dlAddress.Conselho = objEnterpriseAddress.County;
                    dlAddress.Distrito = objEnterpriseAddress.District;
                    dlAddress.IsMainAddress = objEnterpriseAddress.IsMainAddress;
                    dlAddress.Lattitude = objEnterpriseAddress.Latitude;
                    dlAddress.Longitude = objEnterpriseAddress.Longitude;
                    dlAddress.Localidade = objEnterpriseAddress.Location;
                    dlAddress.Observations = objEnterpriseAddress.Observations;
                    dlAddress.CodigpoPostal = objEnterpriseAddress.PostalCode;

                    //Assign Null to Id Entity 
                    if (dlAddress.ID_PI_AddressType == 0)
                    {
                        dlAddress.ID_PI_AddressType = null;
                    }

                    // The country arrives as description text and is resolved to an id here, the
                    // reverse of the lookup in GetEnterpriseAddressbyAddressId.
                    dlAddress.CountryId = new BLCountry().GetCountryIdbyDescription(objEnterpriseAddress.ClientId ?? 0, objEnterpriseAddress.Country, userId);
                    

                    // ClientId, creator and creation date are set only on insert, so an update
                    // never moves an address to another client or changes its creation stamp.
                    if (dlAddress.ClientAddressId == 0)
                    {
                        dlAddress.ClientId = objEnterpriseAddress.ClientId;
                        dlAddress.CreatorUserId = userId;
                        dlAddress.CreationDate = GetCurrentDateTime();
                        _dlClientAddress.Add(dlAddress);
                    }
                    else
                    {                       
                        // On update only the modified date and modifier change among the audit
                        // fields; the creation fields keep what the stored row had.
                        dlAddress.ModifiedDate = GetCurrentDateTime();
                        dlAddress.ModifierUserId = userId;
                        _dlClientAddress.Update(dlAddress);
                    }

                    //Update other main address to non-main
                    if (dlAddress.IsMainAddress && dlMainAddress != null && dlMainAddress.ClientAddressId > 0 && dlMainAddress.ClientAddressId != dlAddress.ClientAddressId)
                    {
                        // Runs after the save, so the new main address is stored before the old
                        // one loses its flag. Saving an address as non-main, or re-saving the
                        // current main address, leaves the existing main address untouched.
                        dlMainAddress.IsMainAddress = false;
                       _dlClientAddress.Update(dlMainAddress);
                    }

                    return dlAddress.ClientAddressId;

                }

                return 0;
            }
            catch (Exception e)
            {
               throw ExceptionContainer.PIException(e, "SaveEnterpriseAddress");
            }
        }

        /// <summary>
        /// Returns true whether or not a row with that id existed; only failures in the lookup or
        /// in Remove surface, as wrapped exceptions.
        /// </summary>
        public bool DeleteEnterpriseAddress(int clientAddressId)
        {
            try
            {
                CH_tblClientAddress dlAddress = _dlClientAddress.GetAddressbyClientAddressId(clientAddressId);

                if (dlAddress != null)
                {
                    _dlClientAddress.Remove(dlAddress);
                }

                return true;
            }
            catch (Exception e)
            {
               throw ExceptionContainer.PIException(e, "DeleteEnterpriseAddress");
            }
        }

        public List<Lookup> GetEnterpriseVertical(int clientId)
        {
            return _dlClientAddress.GetEnterpriseVertical(clientId);
        }

        /// <summary>
        /// Verticals are handled in array order, and the first one already present for the client
        /// throws, so the ones before it stay activated. Example: verticals [1, 2] where 2 already
        /// exists activates General and then throws. Ids other than 1 or 2 that are not yet present
        /// do nothing, and the method returns true after a full pass.
        /// </summary>
        public bool ActivateVerticals(string databaseName, int clientId, int[] verticals, int languageId, int userId)
        {
            foreach (int vertical in verticals)
            {
                if (_dlClientAddress.CheckClientVerticalExists(clientId, vertical) == 0)
                {
                    if (vertical == (int)BusinessVerticals.Franchise)
                    {
                        this._dlClientAddress.ActivateFranchiseeVertical(databaseName, clientId, vertical, languageId, userId);
                    }
                    else if (vertical == (int)BusinessVerticals.General)
                    {
                        this._dlClientAddress.ActivateGeneralVertical(databaseName, clientId, vertical, languageId, userId);
                    }
                }
                else
                {
                    // The message comes from the translation key Msg_VerticalActivated, with
                    // "Vertical already Activated" passed as the default text.
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_VerticalActivated", "Vertical already Activated"),"ActivateVerticals");                    
                }
            }

            return true;
        }

        public List<Lookup> GetLanguages()
        {
            return _dlClientAddress.GetLanguages();
        }

        /// <summary>
        /// Only Value and Description are carried over into fresh Lookup objects.
        /// </summary>
        public List<Lookup> GetEnterpriseHomeScreens(int clientId, long ui_Type, int UserId)
        {
            return _dlClientAddress.GetEnterpriseHomeScreens(clientId, ui_Type, UserId).Select(a =>
                                new Lookup
                                {
                                    Value = a.Value,
                                    Description = a.Description
                                }).ToList();
        }

        /// <summary>
        /// Replaces the client's language list wholesale and then upserts the settings row,
        /// returning its ID. An empty languageId array leaves the client with no languages, and
        /// duplicate ids are each saved. A null ClientID is treated as client 0 throughout. Audit
        /// dates and user ids are taken from objSettings, not from the clock. There is no
        /// try/catch, so data-layer exceptions reach the caller unwrapped.
        /// </summary>
        public long SaveSettings(int[] languageId, EnterpriseSetting objSettings)
        {
            // Deleting first makes sure that languages missing from the new array do not survive.
            // If a later SaveLanguage fails, the deletions have already run.
            _dlClientAddress.DeleteCustomerLanguages(objSettings.ClientID ?? 0);

            foreach (int id in languageId)
            {
                _dlClientAddress.SaveLanguage(id, objSettings.ClientID ?? 0);
            }

            PI_EnterpriseSettings dlSettings = _dlEnterpriseSettings.GetSettingsbyClientID(objSettings.ClientID ?? 0);
            if (dlSettings == null)
            {
                dlSettings = new PI_EnterpriseSettings();
                // ID 0 marks the row as new for the Add/Update choice below.
                dlSettings.ID = 0;
            }

            dlSettings.HomeScreen = objSettings.HomeScreen;
            dlSettings.DefaultListView = objSettings.DefaultListView;
            dlSettings.Culture = objSettings.Culture;
            dlSettings.TimeZone = objSettings.TimeZone;
            dlSettings.IsBackToList = objSettings.IsBackToList;
            dlSettings.EnableObjectGroup = objSettings.EnableObjectGroup;
            dlSettings.EnableGEOFencing = objSettings.EnableGEOFencing;
            dlSettings.EnableOBJLVLChecklist = objSettings.EnableOBJLVLChecklist;
            dlSettings.Radius = objSettings.Radius;
            dlSettings.ClientID_CH_tblClientBasic = objSettings.ClientID;
            dlSettings.EnableBPM = objSettings.EnableBPM;
            dlSettings.BackupImage = objSettings.BackupImage;
            dlSettings.EnableNestedObject = objSettings.EnableNestedObject;
            dlSettings.EnableProductEntity = objSettings.EnableProductEntity;
            dlSettings.IsEnableImageSave = objSettings.IsEnableImageSave;
            dlSettings.IsEnableOnlyCamera = objSettings.IsEnableOnlyCamera;

            dlSettings.IsDefaultQuickAccess = objSettings.IsEnableDefaultQuickAccess;
            dlSettings.EntityGeoFencing = objSettings.EntityGeoFencing;
            dlSettings.ObjectGeoFencing = objSettings.ObjectGeoFencing;
            dlSettings.PasswordPeriodicexpiry = objSettings.PasswordPeriodicexpiry;

            dlSettings.DefaultLayout = objSettings.DefaultLayout;



            // Modified fields are set only on update and created fields only on insert, so neither
            // pair overwrites the other.
            if (dlSettings.ID > 0)
            {
                dlSettings.ModifiedUserId = objSettings.ModifiedUserId;
                dlSettings.ModifiedDate = objSettings.ModifiedDate;
                _dlEnterpriseSettings.Update(dlSettings);
            }
            else
            {
                dlSettings.CreatedUserId = objSettings.CreatedUserId;
                dlSettings.CreatedDate = objSettings.CreatedDate;
                _dlEnterpriseSettings.Add(dlSettings);
            }

            return dlSettings.ID;
        }

        /// <summary>
        /// Writes only the client id and PasswordPeriodicexpiry. On update every other stored
        /// setting keeps its value. On insert the rest stay at their defaults and the creation date
        /// is DateTime.Now. Failures are wrapped under the name "SaveSettings".
        /// </summary>
        public long SaveSettingsV2(EnterpriseSetting objSettings)
        {
            try
            {
               
                PI_EnterpriseSettings dlSettings = _dlEnterpriseSettings.GetSettingsbyClientID(objSettings.ClientID ?? 0);
                if (dlSettings == null)
                {
                    dlSettings = new PI_EnterpriseSettings();
                    dlSettings.ID = 0;
                }

               

                dlSettings.ClientID_CH_tblClientBasic = objSettings.ClientID;
                dlSettings.PasswordPeriodicexpiry = objSettings.PasswordPeriodicexpiry;

                if (dlSettings.ID > 0)
                {
                    _dlEnterpriseSettings.Update(dlSettings);
                }
                else
                {
                    dlSettings.CreatedUserId = objSettings.CreatedUserId;
                    dlSettings.CreatedDate = DateTime.Now;
                    _dlEnterpriseSettings.Add(dlSettings);
                }

                return dlSettings.ID;


               
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "SaveSettings");
            }
        }

        /// <summary>
        /// Value is the language id, with a null id becoming 0. Description holds the client id as
        /// text, not a language name.
        /// </summary>
        public List<Lookup> GetCustomerLanguages(int ClientId)
        {
            return _dlClientAddress.GetCustomerLanguages(ClientId).Select(a =>
                            new Lookup
                            {
                                Value = a.LanguageId ?? 0L,
                                Description = a.Clientid_CH_tblClientbasics.ToString()
                            }).ToList();
        }

        /// <summary>
        /// Builds instances of LORLARIA.Entity.BusinessVerticals, a class carrying scanner flags,
        /// not the nested BusinessVerticals enum of this class.
        /// </summary>
        public List<LORLARIA.Entity.BusinessVerticals> GetScannerTypes(int ClientId)
        {
            return _dlClientAddress.GetScannerTypes(ClientId).Select(a => 
                                                    new LORLARIA.Entity.BusinessVerticals
                                                    {
                                                        LPRScanner = a.LPRScanner,
                                                        QRScanner = a.QRScanner,
                                                        IsScannerEnable = a.IsScannerEnable,
                                                        PortalLink = a.PortalLink
                                                    }).ToList();
        }

        /// <summary>
        /// Returns a default EnterpriseSetting when the client has no settings row. Nullable flags
        /// read as false when unset, while Radius, HomeScreen, TimeZone, Culture, DefaultListView
        /// and DefaultLayout are copied as stored. PasswordPeriodicexpiry is not read back here.
        /// </summary>
        public EnterpriseSetting GetClientDetails(int ClientId)
        {
            EnterpriseSetting MySettings = new EnterpriseSetting();
            PI_EnterpriseSettings dlSettings = this._dlEnterpriseSettings.GetSettingsbyClientID(ClientId);

            if (dlSettings != null)
            {
                MySettings.ID = dlSettings.ID;
                MySettings.HomeScreen = dlSettings.HomeScreen;
                MySettings.TimeZone = dlSettings.TimeZone;
                MySettings.Culture = dlSettings.Culture;
                MySettings.IsBackToList = dlSettings.IsBackToList==null? false: (bool)dlSettings.IsBackToList;
                MySettings.EnableObjectGroup = dlSettings.EnableObjectGroup == null ? false : (bool)dlSettings.EnableObjectGroup;
                MySettings.EnableGEOFencing = dlSettings.EnableGEOFencing == null ? false : (bool)dlSettings.EnableGEOFencing;
                MySettings.EnableOBJLVLChecklist = dlSettings.EnableOBJLVLChecklist == null ? false : (bool)dlSettings.EnableOBJLVLChecklist;
                MySettings.Radius = dlSettings.Radius;
                MySettings.EnableBPM = dlSettings.EnableBPM == null ? false : (bool)dlSettings.EnableBPM;
                MySettings.BackupImage = dlSettings.BackupImage == null ? false : (bool)dlSettings.BackupImage;
                MySettings.EnableNestedObject = dlSettings.EnableNestedObject == null ? false : (bool)dlSettings.EnableNestedObject;
                MySettings.EnableProductEntity = dlSettings.EnableProductEntity == null ? false : (bool)dlSettings.EnableProductEntity;
                MySettings.IsEnableImageSave = dlSettings.IsEnableImageSave == null ? false : (bool)dlSettings.IsEnableImageSave;
                MySettings.IsEnableOnlyCamera = dlSettings.IsEnableOnlyCamera == null ? false : (bool)dlSettings.IsEnableOnlyCamera;
                MySettings.IsEnableDefaultQuickAccess = dlSettings.IsDefaultQuickAccess == null ? false : (bool)dlSettings.IsDefaultQuickAccess;
                MySettings.ObjectGeoFencing = dlSettings.ObjectGeoFencing == null ? false : (bool)dlSettings.ObjectGeoFencing;
                MySettings.EntityGeoFencing = dlSettings.EntityGeoFencing == null ? false : (bool)dlSettings.EntityGeoFencing;
                MySettings.DefaultListView = dlSettings.DefaultListView;

                MySettings.DefaultLayout = dlSettings.DefaultLayout;
            }

            return MySettings;
        }
        #endregion
    }
}
