/*
 * Reads and saves a mobility theme for one business vertical and component. Both methods first
 * turn the client and vertical pair into a business vertical ID through BLBusinessVerticals. Reads
 * look the theme up by that ID and the component, while saves look it up by the theme's own ID and
 * store the vertical ID on it. On read, the logo name is also turned into an iPad file path
 * through Utilities.GetFilePath.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using LORLARIA.WordReport;
using System;

namespace LORLARIA.Business
{
    public class BLMobilityThemeConfiguration : BaseBusiness
    {
        private readonly IDLMobilityThemeConfiguration _IDLMobilityThemeConfiguration;

        public BLMobilityThemeConfiguration()
        {
            _IDLMobilityThemeConfiguration = new DLMobilityThemeConfiguration();
        }

        /// <summary>
        /// When no theme exists for the vertical and component, an empty MobilityThemeConfiguration
        /// is returned instead of null. This method has no try block, so errors reach the caller
        /// unwrapped.
        /// </summary>
        public MobilityThemeConfiguration GetMobilityTheme(int ClientID, int VerticalId, int ComponentId)
        {
            BLBusinessVerticals objBLBusinessVerticals = new BLBusinessVerticals();
            long BusinessVerticalId = objBLBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
            PI_MobilityThemeConfiguration objThemeConfiguration = _IDLMobilityThemeConfiguration.GetMobilityThemeByBussinessId(BusinessVerticalId, ComponentId);
            MobilityThemeConfiguration objModel = new MobilityThemeConfiguration();
            if (objThemeConfiguration != null)
            {
                objModel.ID = objThemeConfiguration.ID;
                objModel.ThemeName = objThemeConfiguration.ThemeName;
                objModel.LogoName = objThemeConfiguration.LogoName;
                objModel.ImageFileUrl = Utilities.GetFilePath(Utilities.FileType.IPad, objThemeConfiguration.LogoName);
                objModel.ID_PI_ComponenetId = objThemeConfiguration.ID_PI_ComponentType;
            }
            return objModel;
        }

        /// <summary>
        /// Updates when the theme ID is positive and inserts otherwise. The business vertical is
        /// resolved from the arguments on every save and overwrites the stored one, so an update
        /// can move a theme to another vertical.
        /// </summary>
        public long SaveMobilityTheme(int ClientID, int VerticalId, MobilityThemeConfiguration objTheme)
        {
            try
            {
                PI_MobilityThemeConfiguration objData = _IDLMobilityThemeConfiguration.GetMobilityThemebyID(objTheme.ID);
                if (objData == null)
                    objData = new PI_MobilityThemeConfiguration();
                BLBusinessVerticals objBLBusinessVerticals = new BLBusinessVerticals();
                long BusinessVerticalId = objBLBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
                objData.ID = objTheme.ID;
                objData.ThemeName = objTheme.ThemeName;
                objData.ID_BusinessVerticals = BusinessVerticalId;
                objData.LogoName = objTheme.LogoName;
                objData.ID_PI_ComponentType = objTheme.ID_PI_ComponenetId;
                if (objData.ID > 0)
                {
                    objData.ModifiedDate = DateTime.Now;
                    objData.ModifiedUserId = objTheme.ModifiedUserId;
                    _IDLMobilityThemeConfiguration.Update(objData);
                }
                else
                {
                    objData.CreatedDate = DateTime.Now;
                    objData.CreatedUserId = objTheme.CreatedUserId;
                    _IDLMobilityThemeConfiguration.Add(objData);
                }
                return objData.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveIPadTheme");
            }
        }
    }
}
