/*
 * Carries one user assignment for an entity: supervisor and employee ints, the entity's long ID,
 * an array of user IDs and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class BPMEntityUsers
    {
        public long Id { get; set; }
        public int ImmediateSupervisorID { get; set; }
        public long ID_PI_Entity { get; set; }
        /// <summary>
        /// Stays null, not an empty array, until it is set.
        /// </summary>
        public int[] EntityUsers { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<int> IsInsert { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
