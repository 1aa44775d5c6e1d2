/*
 * Brand record with creation and modification stamps, nullable keys to a client, a business
 * vertical and an entity, and three virtual navigation references. Each scalar key and its
 * navigation object are separate auto-properties, so setting one leaves the other as it was.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Brand
    {
        public long ID { get; set; }
        /// <summary>
        /// Nullable, so null means no client is set, which is not the same as 0.
        /// </summary>
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
    }
}
