/*
 * Holds project, product, access and creator values as plain auto-properties with no logic; the
 * nullable ones may be absent.
 */
using System;

namespace LORLARIA.Entity
{
    public class AuditRedirect
    {
        public int ProjectId { get; set; }
        public Nullable<long> productId { get; set; }
        public string productName { get; set; }
        public int access { get; set; }
        public Nullable<int> createdUserId { get; set; }
    }
}
