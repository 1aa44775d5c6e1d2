/*
 * Links one client address to one region through two required integer keys, each paired with a
 * navigation reference. It also keeps optional creator and modifier user IDs with their
 * timestamps.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CompanyAddressRegion
    {
        public long ID { get; set; }
        public int ClientAddressId_CH_tblClientAddress { get; set; }
        public int RegionId_CH_tblMastRegions { get; set; }
        public Nullable<int> CreatedUser { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUser { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblClientAddress CH_tblClientAddress { get; set; }
        public virtual CH_tblMastRegions CH_tblMastRegions { get; set; }
    }
    
}
