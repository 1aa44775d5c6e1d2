/*
 * Holds one movement record for a project object within an establishment: a required destination
 * location id and date, an optional source location id, and creation and modification stamps. Its
 * fields match Transfer's without the rig ids.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class Transaction
    {
        public long ID { get; set; }
        public long ID_Establsihment { get; set; }
        /// <summary>
        /// The source is nullable and the destination on the next line is not. A row may lack a
        /// source, but it always carries a destination id, which is 0 if never set.
        /// </summary>
        public Nullable<long> ID_LocationMaster_From { get; set; }
        public long ID_LocationMaster_To { get; set; }
        public Nullable<int> ProjectObjectId_CH_tblProjectObjects { get; set; }
        public System.DateTime TransactionDate { get; set; }
        public Nullable<bool> CurrentLocation { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual LocationMaster LocationMaster { get; set; }
        public virtual LocationMaster LocationMaster1 { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
    }
}
