/*
 * Links an entity to a service type, with an optional contract key, an IsDefault flag and audit
 * fields. The entity and service-type keys have reference properties, but ID_PI_ContractMaster is
 * a bare key with no reference here.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EntityProduct
    {
        public long ID { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_ContractMaster { get; set; }
    
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
