/*
 * Carries one attribute row with its value for a project object. Only GoAttributeId is required,
 * every other id may be null, and the value is plain text.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvProjectGOAttributesAndValues
    {
        public int GoAttributeId { get; set; }
        public string Description { get; set; }
        public Nullable<int> ProjectObjectAttributeId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public string Project_Go_ObjectType { get; set; }
        public Nullable<int> ProjectAttributeId { get; set; }
        public Nullable<int> ObjectAttributeId { get; set; }
        public string AttributeValue { get; set; }
    }
}
