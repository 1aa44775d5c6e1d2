/*
 * Holds one contract: nullable links to business vertical, contract type and the producer and
 * owner entities, with their display names alongside. It also carries numbers, name, status,
 * dates, audit fields, document URLs, an observation and a contact email.
 */
using System;

namespace LORLARIA.Entity
{
    public class Contracts
    {
        public long ID { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<long> ID_PI_ContractType { get; set; }
        /// <summary>
        /// Producer and owner both point to entity IDs, and each has a matching name string below
        /// that is not kept in step here.
        /// </summary>
        public Nullable<long> ID_PI_Entity_Producer { get; set; }
        public Nullable<long> ID_PI_Entity_Owner { get; set; }
        public string EntityProducer { get; set; }
        public string EntityOwner { get; set; }
        public string ContractType { get; set; }
        public string InternalContractNumber { get; set; }
        public string UserContractReference { get; set; }
        public string ContractName { get; set; }
        public string Description { get; set; }
        public string ContractStatus { get; set; }
        public Nullable<System.DateTime> Signature_Date { get; set; }
        public Nullable<System.DateTime> ContractValidTo { get; set; }
        /// <summary>
        /// Nullable, so null is a third state beside true and false.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string DocumentUrl { get; set; }
        public string Observation { get; set; }
        public string DocumentUrl1 { get; set; }
        public string Email { get; set; }
    }
}
