/*
 * Holds one project object attribute row. Every id is a non-nullable int, so each row needs all of
 * them, and only the type string and the value may be null.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    public partial class CH_dvProjectObjectAttributes
    {
        public int ProjectObjectAttributeId { get; set; }
        public int ProjectId { get; set; }
        public int ProjectObjectId { get; set; }
        public string Project_Go_ObjectType { get; set; }
        public int ProjectAttributeId { get; set; }
        public int GoAttributeId { get; set; }
        public int ObjectAttributeId { get; set; }
        public string AttributeValue { get; set; }
    }
}
