/*
 * Reads client-level settings through the client-basics data layer. Most methods pass the client
 * id straight through and return the data layer's answer unchanged. GetEnterpriseInfo also maps
 * the stored PI_EnterpriseSettings row into an Enterprise object and adds the client name from a
 * separate BLClient lookup.
 */
#region

using System;
using System.Collections.Generic;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using Enterprise = LORLARIA.Entity.Enterprise;

#endregion

namespace LORLARIA.Business
{
    public class BLClientBasics : BaseBusiness
    {
        /// <summary>
        /// Assigned once in the constructor, so every method of an instance uses the same
        /// data-layer object.
        /// </summary>
        readonly IDLClientBasics _IDLClientBasics = null;
        public BLClientBasics()
        {
            _IDLClientBasics = new DLClientBasics();
        }

        public string GetClientTimeZonebyClientID(int ClientID)
        {
            return _IDLClientBasics.GetClientTimeZonebyClientID(ClientID);
        }

        public string GetClientCodebyClientID(int ClientID)
        {
            return _IDLClientBasics.GetClientCodebyClientID(ClientID);
        }

        public string GetClientCulturebyClientID(int ClientID)
        {
            return _IDLClientBasics.GetClientCulturebyClientID(ClientID);
        }
        public bool CheckNifValidationExists(int clientId)
        {
            return _IDLClientBasics.CheckNifValidationExists(clientId);
        }
        public Enterprise GetEnterpriseInfo(int clientId)
        {
            try
            {
                // The new entity is replaced at once by the data layer's result, which may be
                // null.
                PI_EnterpriseSettings entity = new PI_EnterpriseSettings();
                entity = _IDLClientBasics.GetEnterpriseInfo(clientId);
                // When no settings row exists, an Enterprise with default property values is
                // returned instead of null, so callers get an object in both cases.
                if (entity != null)
                {
                    return new Enterprise()
                    {
                        Culture = entity.Culture,
                        TimeZone = entity.TimeZone,
                        EnableBackToList = entity.IsBackToList,
                        EnableObjectGroup = entity.EnableObjectGroup,
                        EnableOBJLVLChecklist = entity.EnableOBJLVLChecklist,
                        EnableNestedObject = entity.EnableNestedObject,
                        DefaultListView = entity.DefaultListView,
                        EnableActivityDateUpdation = entity.EnableActivityDateUpdation,
                        ClientName = (new BLClient()).GetEnterprisebyId(clientId).ClientName,
                        DefaultLayout = entity.DefaultLayout
                    };
                }
                else
                {
                    return new Enterprise();
                }
            }
            catch (Exception Ex)
            {
                // Any failure, from either lookup or the mapping, is rethrown to the caller
                // without being translated.
                throw Ex;
            }
        }

        /// <summary>
        /// Get All Enterprises
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="EmployeeID"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<EnterpriseDetails> GetAllEnterprise(int UserID, int EmployeeID, ref long RecordCount)
        {
            try
            {
                // RecordCount is passed by ref, so the data layer sets the total count while
                // returning the list.
                return _IDLClientBasics.GetEnterpriseDetails(UserID, EmployeeID, ref RecordCount);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
