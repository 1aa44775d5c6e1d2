/*
 * Describes an entity type record that a client may own, and is the parent side of six collections
 * of related objects, such as email templates, entities and completed jobs. The constructor fills
 * every collection with an empty HashSet, so callers can add items at once without a null check.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_EntityType
    {
        /// <summary>
        /// Adding an item that a HashSet already holds has no effect, judged by the type's
        /// equality. These declarations have no Equals override, so that is reference equality, and
        /// two distinct objects with the same ID both stay in the set.
        /// </summary>
        public PI_EntityType()
        {
            this.PI_EmailTemplates = new HashSet<PI_EmailTemplates>();
            this.PI_Entity = new HashSet<PI_Entity>();
            this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();
            this.PI_ObjectAssociatedEntities = new HashSet<PI_ObjectAssociatedEntities>();
            this.PI_ProductEntity = new HashSet<PI_ProductEntity>();
            this.PI_ServiceCommunicationTemplate = new HashSet<PI_ServiceCommunicationTemplate>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        public string EntityType { get; set; }
        /// <summary>
        /// This field is non-nullable, so a new instance holds 0 here and DateTime.MinValue in
        /// CreationDate until they are set.
        /// </summary>
        public int CreatorUserId { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ClientID { get; set; }
        public Nullable<bool> DefaultObject { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<PI_EmailTemplates> PI_EmailTemplates { get; set; }
        public virtual ICollection<PI_Entity> PI_Entity { get; set; }
        public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
        public virtual ICollection<PI_ObjectAssociatedEntities> PI_ObjectAssociatedEntities { get; set; }
        public virtual ICollection<PI_ProductEntity> PI_ProductEntity { get; set; }
        public virtual ICollection<PI_ServiceCommunicationTemplate> PI_ServiceCommunicationTemplate { get; set; }
    }
}
