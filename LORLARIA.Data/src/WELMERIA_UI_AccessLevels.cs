/*
 * Grants one access-level group view, add, edit and delete rights on one WELMERIA_UI entry, with
 * audit stamps. Both keys are nullable.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class WELMERIA_UI_AccessLevels
    {
        public long ID { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> GroupID_CH_tblAccessLevel { get; set; }
        public Nullable<long> ID_WELMERIA_UI { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        /// <summary>
        /// Each permission is a nullable bool, so null is neither a grant nor a denial here, and
        /// readers must decide how to treat it.
        /// </summary>
        public Nullable<bool> PermissionAdd { get; set; }
        public Nullable<bool> PermissionDelete { get; set; }
        public Nullable<bool> PermissionEdit { get; set; }
        public Nullable<bool> PermissionView { get; set; }
    
        public virtual CH_tblAccessLevel CH_tblAccessLevel { get; set; }
        public virtual WELMERIA_UI WELMERIA_UI { get; set; }
    }
}
