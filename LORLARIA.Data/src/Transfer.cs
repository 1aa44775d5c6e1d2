/*
 * Holds a move record with the same fields as Transaction plus optional source and destination rig
 * ids. Locations, rigs and the project object each appear both as an id field and as a reference.
 * There are two references each of type LocationMaster and RigMaster.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class Transfer
    {
        public long ID { get; set; }
        public long ID_Establsihment { get; set; }
        public Nullable<long> ID_LocationMaster_From { get; set; }
        public long ID_LocationMaster_To { get; set; }
        public Nullable<int> ProjectObjectId_CH_tblProjectObjects { get; set; }
        public System.DateTime TransactionDate { get; set; }
        public Nullable<bool> CurrentLocation { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Both rig ids are nullable. A transfer may have one, both or neither rig id filled in,
        /// apart from its location ids.
        /// </summary>
        public Nullable<long> ID_RigMaster_From { get; set; }
        public Nullable<long> ID_RigMaster_To { get; set; }
    
        public virtual LocationMaster LocationMaster { get; set; }
        public virtual LocationMaster LocationMaster1 { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual RigMaster RigMaster { get; set; }
        public virtual RigMaster RigMaster1 { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
    }
}
