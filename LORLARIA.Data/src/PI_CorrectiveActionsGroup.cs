/*
 * Group of corrective actions with an int ID, a nullable int Code, a description, GroupType text
 * and an Id_Product key, which owns the actions it groups.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CorrectiveActionsGroup
    {
        public PI_CorrectiveActionsGroup()
        {
            this.PI_TblCorrectiveActions = new HashSet<PI_TblCorrectiveActions>();
        }
    
        public int ID { get; set; }
        public Nullable<int> Code { get; set; }
        public string Description { get; set; }
        public string GroupType { get; set; }
        /// <summary>
        /// An int key that is set apart from the PI_TblMasterServiceType navigation.
        /// </summary>
        public Nullable<int> Id_Product { get; set; }
    
        public virtual ICollection<PI_TblCorrectiveActions> PI_TblCorrectiveActions { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
