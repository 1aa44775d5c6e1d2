/*
 * Holds one named and described record per client, keyed by ID and ClientId, with optional creator
 * and modifier IDs and dates.
 */
using System;

namespace LORLARIA.Entity
{
    public class TransparencyData
    {
        public long ID { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? CreatedUserId { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
