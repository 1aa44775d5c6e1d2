/*
 * Holds one project object attribute with its description and value. The ids are nullable except
 * ObjectAttributeId, which is a plain int and so is zero on a new instance.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;

    public partial class CH_dvProjectObjectAttributesAndValues
    {
        public string Description { get; set; }
        public Nullable<int> ProjectObjectAttributeId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public string Project_Go_ObjectType { get; set; }
        public Nullable<int> ProjectAttributeId { get; set; }
        public Nullable<int> GoAttributeId { get; set; }
        public int ObjectAttributeId { get; set; }
        public string AttributeValue { get; set; }
    }
}
