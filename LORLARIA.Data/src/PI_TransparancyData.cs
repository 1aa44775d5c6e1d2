/*
 * Holds an ID, a name and a description, with nullable client and audit fields that stay null
 * rather than zero when unset.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_TransparancyData
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientId { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
