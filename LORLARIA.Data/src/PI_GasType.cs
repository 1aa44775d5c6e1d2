/*
 * Gas type with a description, active flag, optional client and audit stamps, linked to many
 * projects through a set that starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_GasType
    {
        public PI_GasType()
        {
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
        }
    
        public long ID { get; set; }
        public Nullable<int> ClientID { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset value is DateTime.MinValue (year 1) rather than null.
        /// </summary>
        public System.DateTime CreationDate { get; set; }
        public int CreatorUserId { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
    }
}
