/*
 * Partial class holding one row's display, menu, link and type fields, a nullable long parent id
 * and four navigation collections that the constructor fills with empty sets.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class WELMERIA_UI
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so callers can add or enumerate without a
        /// null check.
        /// </summary>
        public WELMERIA_UI()
        {
            this.BUSINESSVERTICALUSER = new HashSet<BUSINESSVERTICALUSER>();
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
            this.CompanyUser = new HashSet<CompanyUser>();
            this.Enterprise_UI = new HashSet<Enterprise_UI>();
        }
    
        public long ID { get; set; }
        public string Controller { get; set; }
        public string DisplayName { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDynamicMenu { get; set; }
        public Nullable<bool> IsHomeScreen { get; set; }
        public string MenuCode { get; set; }
        public int OrderNo { get; set; }
        public Nullable<long> ParentId_WELMERIA_UI { get; set; }
        public string UI_Link { get; set; }
        public string UI_Name { get; set; }
        public string UI_Type { get; set; }
        public Nullable<bool> isMenu { get; set; }
    
        /// <summary>
        /// Virtual collections let Entity Framework override them for lazy loading; a setter can
        /// replace the constructor's empty set.
        /// </summary>
        public virtual ICollection<BUSINESSVERTICALUSER> BUSINESSVERTICALUSER { get; set; }
        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
        public virtual ICollection<CompanyUser> CompanyUser { get; set; }
        public virtual ICollection<Enterprise_UI> Enterprise_UI { get; set; }
    }
}
