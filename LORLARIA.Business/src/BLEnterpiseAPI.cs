/*
 * Reads and updates a client's enterprise API settings through the enterprise data layer, while
 * one DataTable query goes through DLADOConnection instead. GetEnterpriseValues copies a stored
 * record into the entity. UpdateEnterpriseApi loads the record by ID, overwrites its connection
 * fields and saves it. Only GetEnterpriseAPI wraps non-service exceptions through PIException.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLEnterpiseAPI : BaseBusiness
    {
        private readonly LORLARIA.Data.IDLEnterpriseAPI _dlEnterpriseEntity;
        /// <summary>
        /// BL Constructor
        /// </summary>
        public BLEnterpiseAPI()
        {
            this._dlEnterpriseEntity = new LORLARIA.Data.EnterpriseAPI();
        }

        /// <summary>
        /// Returns the raw DataTable from a new DLADOConnection rather than going through
        /// _dlEnterpriseEntity, with no exception wrapping.
        /// </summary>
        public DataTable GetEnterpriseAPIDetails(int clientId)
        {
             return new LORLARIA.Data.DLADOConnection().GetEnterpriseAPI(clientId); 
        }

        public List<EnterpriseAPI> GetEnterpriseAPI(int clientId)
        {
            try
            {
                return _dlEnterpriseEntity.GetEnterpriseAPI(clientId);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exInfo)
            {
                throw exInfo;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetEnterpriseAPI");
            }
        }

        public EnterpriseAPI GetEnterpriseValues(long enterpriseId)
        {
            EnterpriseAPI enterprise = new EnterpriseAPI();
            LORLARIA.Data.PI_EnterpriseAPI enterpriseAPI = _dlEnterpriseEntity.GetEnterpriseValues(enterpriseId);
            // When no record is found, an empty entity with default field values is returned
            // instead of null.
            if (enterpriseAPI != null)
            {
                enterprise.ID = enterpriseAPI.ID;
                enterprise.APIName = enterpriseAPI.APIName;
                enterprise.APIBaseUri = enterpriseAPI.APIBaseUri;
                enterprise.APIMethod = enterpriseAPI.APIMethod;
                enterprise.UrlUid = enterpriseAPI.UrlUid;
                enterprise.UrlPassword = enterpriseAPI.UrlPassword;
                enterprise.VendorCode = enterpriseAPI.VendorCode;
                enterprise.MethodKey = enterpriseAPI.MethodKey;
            }
            return enterprise;
        }

        public string UpdateEnterpriseApi(EnterpriseAPI enterprise)
        {
            long result = 0;
            // Only positive IDs are updated, and APIName is left as stored. The return is the data
            // layer's long result as a string, or "0" when the ID is not positive.
            if (enterprise.ID > 0)
            {
                var entId = enterprise.ID;
                LORLARIA.Data.PI_EnterpriseAPI enterpriseAPI = _dlEnterpriseEntity.GetEnterpriseValues(entId);
                enterpriseAPI.APIBaseUri = enterprise.APIBaseUri;
                enterpriseAPI.APIMethod = enterprise.APIMethod;
                enterpriseAPI.UrlUid = enterprise.UrlUid;
                enterpriseAPI.UrlPassword = enterprise.UrlPassword;
                enterpriseAPI.VendorCode = enterprise.VendorCode;
                enterpriseAPI.MethodKey = enterprise.MethodKey;
                result = _dlEnterpriseEntity.UpdateEnterpriseApi(enterpriseAPI);
            }
            return Convert.ToString(result);
        }
    }
}
