/*
 * Records one move between locations or rigs, with IDs and display names for each side, the
 * transaction date and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class Transfers
    {
        public long ID { get; set; }
        public long EstablishmentID { get; set; }
        /// <summary>
        /// LocationFromID is nullable but LocationToID is not, so an unset source stays null while
        /// an unset target reads 0.
        /// </summary>
        public long? LocationFromID { get; set; }
        public long LocationToID { get; set; }
        public int? ProjectObjectID { get; set; }
        public long? ID_RigMaster_From { get; set; }
        public long? ID_RigMaster_To { get; set; }
        public String LocationFrom { get; set; }
        public String FromRig { get; set; }
        public String LocationTo { get; set; }
        public String ToRig { get; set; }
        public DateTime TransactionDate { get; set; }
        public String CreatedUser { get; set; }
        public String ModifiedUser { get; set; }
        public int? CreatedUserID { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedUserID { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool? isCurrentLocation { get; set; }
    }
}
