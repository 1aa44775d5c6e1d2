/*
 * Entity record for one login event, holding the user id and name, an IP address, an AccessFrom
 * string and a nullable timestamp, with a navigation to CH_tblClientBasic.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_LoginLog
    {
        public long ID { get; set; }
        public string AccessFrom { get; set; }
        /// <summary>
        /// Because this property is named DateTime, an unqualified DateTime inside this class
        /// refers to the property, not the type; writing System.DateTime keeps the type reference
        /// clear.
        /// </summary>
        public Nullable<System.DateTime> DateTime { get; set; }
        public string IPAddress { get; set; }
        public Nullable<int> UserId { get; set; }
        public string UserName { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}
