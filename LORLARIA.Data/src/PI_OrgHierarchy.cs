/*
 * Organisation node entity holding an OrgName for a client and a vertical, plus a nullable
 * ID_PI_OrgHierarchy_Parent that holds the id of a parent node. It also has collections of
 * employees and PI_EmployeeOrgHierarchy rows linked to the node.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_OrgHierarchy
    {
        /// <summary>
        /// Both collections start as empty HashSets, so members can be added to a new node
        /// directly.
        /// </summary>
        public PI_OrgHierarchy()
        {
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
            this.PI_EmployeeOrgHierarchy = new HashSet<PI_EmployeeOrgHierarchy>();
        }
    
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<long> ID_PI_OrgHierarchy_Parent { get; set; }
        public string OrgName { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        public virtual ICollection<PI_EmployeeOrgHierarchy> PI_EmployeeOrgHierarchy { get; set; }
    }
}
