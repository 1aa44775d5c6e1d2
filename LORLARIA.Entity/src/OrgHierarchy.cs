/*
 * Represents one node of an organisation tree. It holds identity, name, type and parent fields,
 * client and audit data, codes, a user count, an API response string and a Check flag. A Children
 * list of the same type builds the tree, and address fields follow.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class OrgHierarchy
    {
        public long ID { get; set; }
        public string OrgName { get; set; }
        public string OrgDesc { get; set; }
        public int OrgHierarchyTypeId { get; set; }
        public string OrgHierarchyType { get; set; }
        /// <summary>
        /// A null parent ID marks a node with no parent; OrgHierarchyParentName carries the
        /// parent's text beside it.
        /// </summary>
        public Nullable<long> OrgHierarchyParentId { get; set; }
        public string OrgHierarchyParentName { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string PI_EntityERPCode { get; set; }
        public Nullable<int> userCount { get; set; }
        public string OrgCode { get; set; }
        public string APIResponse { get; set; }
        /// <summary>
        /// Null until assigned, so building a tree means creating this list on each parent before
        /// adding child nodes, and nesting can go to any depth.
        /// </summary>
        public List<OrgHierarchy> Children { get; set; }
        public bool Check { get; set; }
        /// <summary>
        /// Main address of the organisation unit.
        /// </summary>
        public Nullable<bool> IsMainAddress { get; set; }
        public string Address { get; set; }
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Localidade { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigpoPostal { get; set; }
        public Nullable<int> CountryId { get; set; }
        public Nullable<long> ID_PI_AddressType { get; set; }
        public Nullable<bool> Active { get; set; }
        public string ERP_Code { get; set; }
        public string ContractRefNo { get; set; }
    }
}
