/*
 * Holds one economic activity as a code and description, and exposes the rows that point to it:
 * checklists, reference values, entities, establishments and project objects. The constructor
 * fills every collection with an empty HashSet, so a new instance can be added to without null
 * checks.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class PI_EconomicActivities
    {
        public PI_EconomicActivities()
        {
            this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();
            this.PI_EACReferenceValue = new HashSet<PI_EACReferenceValue>();
            this.PI_Entity = new HashSet<PI_Entity>();
            this.PI_Entity1 = new HashSet<PI_Entity>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
    
        public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual ICollection<PI_EACReferenceValue> PI_EACReferenceValue { get; set; }
        public virtual ICollection<PI_Entity> PI_Entity { get; set; }
        /// <summary>
        /// PI_Entity keeps two keys and two references of this type, and these two collections are
        /// their reverse sides, but nothing here says which collection follows which key. PI_Entity
        /// does not override Equals, so the set treats two instances with the same ID as different
        /// members.
        /// </summary>
        public virtual ICollection<PI_Entity> PI_Entity1 { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}
