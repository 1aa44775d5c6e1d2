using CH.Business;
using LORLARIA.Data;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// The configuration parameters that the schedule checks read for a client and product.
    /// </summary>
    public class BLConfigurationParameters : BLProductSettings
    {
        /// <summary>
        /// The parameters of the client (the schedule-date check is set per client, for all its
        /// products), or null when the client is unknown. The vertical, product and user ids narrow
        /// nothing the data holds.
        /// </summary>
        public BLConfigurationParameters GetConfigurationParameters(int clientId, int verticalId, int productId, int userId)
        {
            try
            {
                CH_tblClientBasic client = new DLClient().GetEnterprisebyId(clientId);
                if (client == null) return null;
                BLConfigurationParameters loData = new BLConfigurationParameters();
                loData.dbValidateSchduleDate = client.ValidateScheduleDate;
                return loData;
            }
            catch (WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetConfigurationParameters");
            }
        }
    }
}
