/*
 * Holds one result description for a service type: the result type, the text shown for it, a
 * colour string, audit fields, and nullable flags about validity dates and cloning.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ResultDescription
    {
        public long ID { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
        public string ResultType { get; set; }
        public string DisplayValue { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Each flag is a nullable bool, so null, false and true are three distinct stored states.
        /// </summary>
        public Nullable<bool> EnableValidityDate { get; set; }
        public Nullable<bool> MandatoryValidityDate { get; set; }
        public Nullable<bool> RemoveValidityDateFromObject { get; set; }
        public string Color { get; set; }
        public Nullable<bool> AllowToCloneInspection { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
    }
    
}
