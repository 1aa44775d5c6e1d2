/*
 * Implements IDLAddressDetails with a PIN save method that always returns true.
 */
using LORLARIA.Data;

namespace LORLARIA.Data
{
public class DLAddressDetails : IDLAddressDetails
{
    public bool SaveAddressPINDetails(string PIN, string DeviceID)
    {
        return true;
    }
}
}
