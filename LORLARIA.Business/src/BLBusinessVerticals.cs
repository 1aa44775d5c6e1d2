using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using LORLARIA.Entity;
using PI.Utilities;
using LORLARIA.Data;


namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer for per-client verticals, covering licence key and type, active flag, scanner
    /// options, portal link and the feedback module.
    /// </summary>
    public class BLBusinessVerticals : BaseBusiness
    {
        # region Declarations

        private readonly IDLBusinessVerticals _IDLBusinessVerticals;
        # endregion

        /// <summary>
        /// Initializing Processing Layer
        /// </summary>
        public BLBusinessVerticals()
        {
            _IDLBusinessVerticals = new DLBusinessVerticals();
        }

        /// <summary>
        /// To get Business Vertical ID by client ID and vertical ID
        /// </summary>
        /// <param name="clientId">System Client ID</param>
        /// <returns>Business Vertical ID</returns>
        public long GetBusinessVerticalId(int clientId, long verticalId)
        {
            return _IDLBusinessVerticals.GetBusinessVerticalId(clientId, verticalId);
        }

        public long SaveBusinessVerticals(int clientId, long verticalId, string vertical, int userId, bool active, int? licenseType, string LicenseKey)
        {
            //To insert new vertical when the verticals don't exist.
            BLVerticals objvertical = new BLVerticals();
            // The vertical is resolved, or created from its name, before lookup. verticalId is
            // replaced by the resolved value.
            verticalId = objvertical.CheckVerticalExists(verticalId, vertical, userId);

            BUSINESSVERTICAL objBusinessVertical = _IDLBusinessVerticals.GetBusinessVertical(clientId, verticalId);
            // There is one business vertical per client and vertical pair. It is updated if found
            // and inserted otherwise.
            if (objBusinessVertical == null)
            {
                objBusinessVertical = new BUSINESSVERTICAL();
            }

            objBusinessVertical.LicenseKey = LicenseKey;
            objBusinessVertical.IsActive = active;
            objBusinessVertical.LicenseType = licenseType;

            // Client and vertical IDs are only set on insert, so an update never moves a record to
            // another client or vertical.
            if (objBusinessVertical.ID > 0)
            {
                objBusinessVertical.MODIFIEDUSER = userId;
                objBusinessVertical.MODIFIEDDATE = GetCurrentDateTime();
                _IDLBusinessVerticals.Update(objBusinessVertical);
            }
            else
            {
                objBusinessVertical.ID_CLIENTBASIC = clientId;
                objBusinessVertical.ID_VERTICALS = verticalId;
                objBusinessVertical.CREATEDUSER = userId;
                objBusinessVertical.CREATIONDATE = GetCurrentDateTime();
                _IDLBusinessVerticals.Add(objBusinessVertical);
            }
            return objBusinessVertical.ID;
        }

        public long GetVerticalId(int clientId)
        {
            return _IDLBusinessVerticals.GetVerticalId(clientId);
        }

        /// <summary>
        /// Update Scanner Details
        /// </summary>
        /// <param name="clientID">Client Id</param>
        /// <param name="IsScannerEnabled">Is Enabled Scanner</param>
        /// <param name="QRScanner">Enable QR Scanner</param>
        /// <param name="LPRScanner">Enable LPR Scanner</param>
        
        /// <param name="EnableFeedbackModule">Enable Only Feedback Module DataBase</param>
        /// <param name="FeedbackGUIDKey">Get Key</param>
        /// <returns>Updated Record Id</returns>
        public long UpdateScannerDetails(int clientID, int verticalId, bool QRScanner, bool LPRScanner, bool IsScannerEnabled, bool EnableFeedbackModule, string FeedbackGUIDKey, string PortalLoginLink)
        {
            // If no business vertical exists, 0 is returned and nothing is saved, including the
            // feedback module settings.
            var objBusinessVertical = _IDLBusinessVerticals.GetBusinessVertical(clientID, verticalId); // Get BusinessVertical

            if (objBusinessVertical != null)
            {
                objBusinessVertical.IsScannerEnable = IsScannerEnabled;
                objBusinessVertical.QRScanner = QRScanner;
                objBusinessVertical.LPRScanner = LPRScanner;
                objBusinessVertical.PortalLink = PortalLoginLink;


                //To Save And Check Feedback CheckList Enable True/False DataBase
                DLADOConnection connection = new DLADOConnection();
                // The feedback module is written through a separate ADO connection before the
                // entity update, not as part of it.
                connection.UpdateFeedbackModule(clientID, verticalId, EnableFeedbackModule, FeedbackGUIDKey);

                _IDLBusinessVerticals.Update(objBusinessVertical);
                           
                return objBusinessVertical.ID;
            }

            return 0;
        }

        /// <summary>
        /// To get Business Vertical By ID
        /// </summary>
        /// <returns>Business Verticals List</returns>
        public BusinessVerticals GetBusinessVerticalsById(int clientId, int verticalId)
        {
            return _IDLBusinessVerticals.GetBusinessVerticalsByID(clientId, verticalId);
        }

        /// <summary>
        /// To get Client ID by License Key for SSO
        /// </summary>
        /// <param name="licenseKey">License Key</param>
        /// <returns>Client Id</returns>
        public long GetClientIdByLicenseKey(string licenseKey)
        {
            return _IDLBusinessVerticals.GetClientIdByLicenseKey(licenseKey);
        }

        /// <summary>
        /// To get Business Vertical feedback checklist value By client Id and Vertical ID
        /// </summary>
        /// <returns>Business Verticals List</returns>
        public BusinessVerticals GetBusinessVerticalsByIDFeedbackModule(int clientId, int verticalId)
        {
            DLADOConnection ADO = new DLADOConnection();

            // Only the first row is used. Null is returned when none exists, and IsFeedbackEnable
            // may itself be null.
            return ADO.GetFeedbackModule(clientId, verticalId).AsEnumerable().Select(item => new BusinessVerticals()
            {
                IsFeedbackEnable = item.Field<bool?>("IsFeedbackEnable"),
                FeedbackModuleKey = item.Field<string>("FeedbackModuleKey"),
            }).FirstOrDefault();
        }

    }
}
