/*
 * Holds a user group id and a service type id as plain ints, with nullable audit fields and no
 * navigation objects.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_UserGroupProduct
    {
        public long ID { get; set; }
        public int ID_PI_UserGroup { get; set; }
        public int PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
