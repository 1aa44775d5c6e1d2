/*
 * Contract type with a code, description, active flag, optional business vertical and audit
 * stamps, which owns a BM_Configuration collection.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ContractType
    {
        /// <summary>
        /// Creates BM_Configuration as an empty HashSet, so items can be added to a new contract
        /// type without a null check; the setter can still replace it.
        /// </summary>
        public PI_ContractType()
        {
            this.BM_Configuration = new HashSet<BM_Configuration>();
        }
    
        public long ID { get; set; }
        public Nullable<bool> Active { get; set; }
        public string Code { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
    
        public virtual ICollection<BM_Configuration> BM_Configuration { get; set; }
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}
