namespace LORLARIA.Entity
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An immediate supervisor mapped to an entity, with the users (auditors) under them.
    /// </summary>
    public class ImmediateSupervisors
    {
        public long ID { get; set; }
        public int ImmediateSupervisorID { get; set; }
        public string ImmediateSupervisorName { get; set; }
        public int ID_PI_Entity { get; set; }
        public string EntityName { get; set; }
        public int NoofAuditors { get; set; }
        public string Auditors { get; set; }
        /// <summary>
        /// Employee ids of the users mapped to the supervisor.
        /// </summary>
        public List<int> Users { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
