namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class WELMERIA_UI_AccessLevels
    {
        public long ID { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> GroupID_CH_tblAccessLevel { get; set; }
        public Nullable<long> ID_WELMERIA_UI { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string PermissionAdd { get; set; }
        public string PermissionDelete { get; set; }
        public string PermissionEdit { get; set; }
        public string PermissionView { get; set; }
    
        public virtual CH_tblAccessLevel CH_tblAccessLevel { get; set; }
    }
}
