/*
 * Single-method contract that stores a PIN against a device id and reports the outcome as a bool;
 * unlike its siblings it does not extend IRepository.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;


namespace LORLARIA.Data
{
    public interface IDLAddressDetails
    {
        bool SaveAddressPINDetails(string PIN, string DeviceID);
    }
}
