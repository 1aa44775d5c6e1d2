/*
 * Pass cutoff entity for a business vertical and a product, holding a Description, a MinScore, a
 * SortOrder and audit stamps. It also holds the PI_ChecklistConfiguration and
 * PI_ChecklistExecutionResult rows linked to it and a PI_TblMasterServiceType navigation.
 * PI_PassCutoffConfigurationDetails rows hold its id in ID_PI_PassCutoffConfiguration.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PassCutoffConfiguration
    {
        /// <summary>
        /// Starts both collections empty so a new configuration can gather linked rows without null
        /// checks.
        /// </summary>
        public PI_PassCutoffConfiguration()
        {
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
            this.PI_ChecklistExecutionResult = new HashSet<PI_ChecklistExecutionResult>();
        }
    
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<int> Id_Product { get; set; }
        /// <summary>
        /// MinScore and SortOrder are nullable ints; nothing in this class compares against them.
        /// </summary>
        public Nullable<int> MinScore { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<int> SortOrder { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
        public virtual ICollection<PI_ChecklistExecutionResult> PI_ChecklistExecutionResult { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
