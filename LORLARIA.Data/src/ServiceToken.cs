/*
 * A token stored with a user name and an IP address, along with its created and modified dates.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class ServiceToken
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string IpAddress { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Token { get; set; }
        public string UserName { get; set; }
    }
}
