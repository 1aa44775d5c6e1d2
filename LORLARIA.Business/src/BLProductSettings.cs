using System;

namespace LORLARIA.Business
{
    /// <summary>
    /// The scheduling settings of a client's product.
    /// </summary>
    public class BLProductSettings
    {
        /// <summary>
        /// When true, a technician's appointments on a day may not overlap.
        /// </summary>
        public Nullable<bool> dbValidateSchduleDate { get; set; }
    }
}
