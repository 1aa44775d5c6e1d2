using System.Collections.Generic;

namespace LORLARIA.Entity
{
    /// <summary>
    /// A user who may work on an entity's product.
    /// </summary>
    public class EntityProductUsers
    {
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
    }

    /// <summary>
    /// The users of an entity's product grouped under one role.
    /// </summary>
    public class EntityProductUsersList
    {
        public int RoleId { get; set; }
        public string Role { get; set; }
        public List<EntityProductUsers> Users { get; set; }
    }
}
