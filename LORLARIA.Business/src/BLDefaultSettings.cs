/*
 * Reads default settings for a client, vertical and component, and reads and saves per-user
 * settings, through one data-layer object created in the constructor. GetDefaultSettings also
 * turns the stored logo name into a URL, using the report utilities' file-path lookup and the
 * inherited GetFileURL. GetUserSettings replaces a missing row with an empty settings object. Each
 * method rethrows WebFaultException<ExceptionContainer> unchanged and wraps any other exception
 * with its method name.
 */
using System;
using LORLARIA.Data;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using CH.Business;
using CH.Data;
using System.Drawing.Imaging;

namespace LORLARIA.Business
{
    public class BLDefaultSettings : BaseBusiness
    {
        #region Declarations

        private readonly IDLDefaultSettings _IDLDefaultSettings;

        #endregion Declarations

        #region Constructor

        public BLDefaultSettings()
        {
            _IDLDefaultSettings = new DLDefaultSettings();
        }

        #endregion

        #region Default Settings

        public DefaultSettings GetDefaultSettings(int clientId, long verticalId,int ComponentId)
        {
            try
            {
                DefaultSettings Data = new DefaultSettings();
                Data = _IDLDefaultSettings.GetDefaultSettings(clientId, verticalId, ComponentId);

                // The logo path is resolved from the UploadSettingsLogo file type and the stored
                // LogoName. LogoPath is set only when that path is non-empty; otherwise it keeps
                // the value the data layer returned.
                var NameOfFile = LORLARIA.WordReport.Utilities.GetFilePath(LORLARIA.WordReport.Utilities.FileType.UploadSettingsLogo, Data.LogoName);
                if (!String.IsNullOrEmpty(NameOfFile))
                {
                    Data.LogoPath = GetFileURL(NameOfFile);
                }                

                return Data;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDefaultSettings");
            }
        }

        #endregion Default Settings

        #region User Settings

        public UserSettingsDetails GetUserSettings(int clientId, long verticalId, int userId)
        {
            try
            {
                UserSettingsDetails Data = new UserSettingsDetails();
                // The data-layer result replaces the instance created above. A null result is
                // swapped for a fresh empty object, so callers get an object whose properties they
                // can read without a null check.
                Data = _IDLDefaultSettings.GetUserSettings(clientId, verticalId, userId);
                if (Data == null)
                {
                    Data = new UserSettingsDetails();
                }
                return Data;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUserSettings");
            }
        }

        public long SaveUserSettings(UserSettingsDetails objData)
        {
            try
            {
                // Returns the data layer's long unchanged; no validation happens in this method.
                return _IDLDefaultSettings.SaveUserSettings(objData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserSettings");
            }
        }

        #endregion User Settings
    }
}
