/*
 * Holds a location row with a code, description and audit fields, plus collections of the rigs,
 * transactions, transfers and project objects related to it.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class LocationMaster
    {
        public LocationMaster()
        {
            // Each collection starts empty so related items can be added without null checks.
            this.RigMasters = new HashSet<RigMaster>();
            this.Transactions = new HashSet<Transaction>();
            // Transactions and Transactions1 are separate collections of the same type, as are
            // Transfers and Transfers1, so each pair stands for two distinct relations to this
            // location.
            this.Transactions1 = new HashSet<Transaction>();
            this.Transfers = new HashSet<Transfer>();
            this.Transfers1 = new HashSet<Transfer>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }

        public virtual ICollection<RigMaster> RigMasters { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<Transaction> Transactions1 { get; set; }
        public virtual ICollection<Transfer> Transfers { get; set; }
        public virtual ICollection<Transfer> Transfers1 { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}
