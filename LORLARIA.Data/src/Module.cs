/*
 * Holds a module row with a code and description, always tied to a client.
 */
using System;

namespace LORLARIA.Data
{
    public class Module
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Only the client ID is required; the creator and modifier IDs are nullable longs.
        /// </summary>
        public int ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
