/*
 * Thin business layer over address PIN storage: it creates its own data-layer object, passes the
 * PIN and device ID straight through and returns that call's result.
 */
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLAddressDetails
    {
        private readonly IDLAddressDetails _IDLAddressDetails;
        public BLAddressDetails()
        {
            _IDLAddressDetails = new DLAddressDetails();
        }

        #region Upload AddressPin
        public bool SaveAddressPINDetails(string PIN, string DeviceID)
        {
            return _IDLAddressDetails.SaveAddressPINDetails(PIN, DeviceID);
        }
        #endregion

    }

}
