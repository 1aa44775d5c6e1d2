using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    /// <summary>
    /// Values start at 0x01, so 0 is not a defined member and a default-valued field matches none
    /// of them.
    /// </summary>
    public enum NotificationType
    {
        NoNotification = 0x01,    //No Notification is required 
        WhenCreated = 0x02,       // When the date is set/created
        WhenStatusChanged = 0x03,   // When Status of the record is changed
        WhenAnythingChanges = 0x04, // When the status is changed, user is changed , when the issue date or expiry date is changed etc
        WhenCreatedAndAnythingChanged = 0x05, // When the record is created and any properties of the record is changed
    } 
}
