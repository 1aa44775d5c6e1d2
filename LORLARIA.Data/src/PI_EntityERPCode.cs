/*
 * Ties one ERP code to an entity for one client through the non-nullable EntityId_PI_Entity and
 * ClientId keys, with audit fields and an optional IsDefault flag. The class has no reference
 * properties, and nothing here limits how many rows carry IsDefault true.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EntityERPCode
    {
        public long ID { get; set; }
        public long EntityId_PI_Entity { get; set; }
        public string ERPCode { get; set; }
        public int ClientId_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<bool> IsDefault { get; set; }
    }
}
