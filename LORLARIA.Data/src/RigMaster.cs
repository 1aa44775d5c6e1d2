/*
 * A rig, named by its code and description, placed at one LocationMaster. ID_LocationMaster is not
 * nullable, so every rig has a location. Project objects and two sets of transfers refer to it
 * through the collections.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class RigMaster
    {
        /// <summary>
        /// All three collections start as empty HashSets, so related rows can be added to a new rig
        /// without a null check.
        /// </summary>
        public RigMaster()
        {
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
            this.Transfer = new HashSet<Transfer>();
            this.Transfer1 = new HashSet<Transfer>();
        }
    
        public long ID { get; set; }
        public string Code { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public string Description { get; set; }
        public long ID_LocationMaster { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
    
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
        public virtual LocationMaster LocationMaster { get; set; }
        /// <summary>
        /// Transfer and Transfer1 both hold Transfer rows, so a transfer can refer to a rig in two
        /// different roles. The property names alone do not tell which role is which.
        /// </summary>
        public virtual ICollection<Transfer> Transfer { get; set; }
        public virtual ICollection<Transfer> Transfer1 { get; set; }
    }
}
