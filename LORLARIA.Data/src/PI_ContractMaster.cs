/*
 * Contract header with a name, numbers and references, status, description, observations, two
 * document URLs, an e-mail, signature and validity dates, and audit stamps. Nullable keys point to
 * a business vertical, a contract type, owner and producer entities, a planning master and a
 * client. It holds collections of service communications and contract assets, both started empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ContractMaster
    {
        /// <summary>
        /// The empty sets let a new contract take assets and communications through Add; the
        /// setters can still replace them.
        /// </summary>
        public PI_ContractMaster()
        {
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
            this.PI_ContractAssets = new HashSet<PI_ContractAssets>();
        }
    
        public long ID { get; set; }
        public Nullable<bool> Active { get; set; }
        public string ContractName { get; set; }
        public string ContractStatus { get; set; }
        public Nullable<System.DateTime> ContractValidTo { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public string Description { get; set; }
        public string DocumentUrl { get; set; }
        public string DocumentUrl1 { get; set; }
        public string Email { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<long> ID_PI_ContractType { get; set; }
        /// <summary>
        /// Owner and producer both key into PI_Entity, and there are two navigations, PI_Entity and
        /// PI_Entity1. This class does not state which navigation belongs to which key.
        /// </summary>
        public Nullable<long> ID_PI_Entity_Owner { get; set; }
        public Nullable<long> ID_PI_Entity_Producer { get; set; }
        public string InternalContractNumber { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string Observations { get; set; }
        public Nullable<System.DateTime> Signature_Date { get; set; }
        public string UserContractReference { get; set; }
        public Nullable<long> ID_PI_PlanningMaster { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> DateTo { get; set; }
        /// <summary>
        /// SignatureDate and Signature_Date are two distinct properties; a value written to one
        /// does not show up in the other.
        /// </summary>
        public Nullable<System.DateTime> SignatureDate { get; set; }
        public string ContractNumber { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Entity PI_Entity1 { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual ICollection<PI_ContractAssets> PI_ContractAssets { get; set; }
        public virtual PI_PlanningMaster PI_PlanningMaster { get; set; }
    }
}
