/*
 * Describes one attribute record as plain settable properties: scalar columns, nullable key, order
 * and audit values, and references to other ATTRIBUTE objects, a family, an internal table and
 * object-group links. Callers read and assign the properties directly; the class itself holds no
 * behaviour beyond creating its two collections.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class ATTRIBUTE
    {
        public ATTRIBUTE()
        {
            // Both collections start empty rather than null, so code can add related attributes or
            // group links to a new instance without a null check.
            this.ATTRIBUTES1 = new HashSet<ATTRIBUTE>();
            this.PI_ObjectGroupAttributes = new HashSet<PI_ObjectGroupAttributes>();
        }
    
        public long ID { get; set; }
        public long ID_ATTRIBUTESFAMILY { get; set; }
        public string ATT_DESC { get; set; }
        public string ATT_TYPE { get; set; }
        public Nullable<long> ID_ATTRIBUTES { get; set; }
        public string ATT_ORIGIN { get; set; }
        public string TRANSLATIONS_KEY { get; set; }
        /// <summary>
        /// These three non-nullable flags default to false on a new instance, unlike the nullable
        /// flags further down, which default to null.
        /// </summary>
        public bool ATT_PRESENT_BO { get; set; }
        public bool ATT_PRESENT_TAB { get; set; }
        public bool ATT_PRESENT_PO { get; set; }
        public string ATT_DATATYPE { get; set; }
        public bool ATT_MANDATORY { get; set; }
        public Nullable<long> ID_INTERNALTABLE { get; set; }
        public string SCHEMA_CHANGE_TYPE { get; set; }
        public Nullable<int> ATT_ORDER { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        public string COLUMN_TYPE { get; set; }
        public Nullable<int> STATIC_LOOKUPCODE { get; set; }
        public Nullable<int> MaxLength { get; set; }
        public Nullable<bool> UNIQUEVALUE { get; set; }
        public Nullable<bool> WebUrl { get; set; }
        public string Class { get; set; }
        public Nullable<bool> ReadOnly { get; set; }
    
        /// <summary>
        /// ATTRIBUTES1 and ATTRIBUTE1 are both typed ATTRIBUTE, so one attribute can hold a set of
        /// other attributes and a single attribute reference at once.
        /// </summary>
        public virtual ICollection<ATTRIBUTE> ATTRIBUTES1 { get; set; }
        public virtual ATTRIBUTE ATTRIBUTE1 { get; set; }
        public virtual ATTRIBUTESFAMILY ATTRIBUTESFAMILY { get; set; }
        public virtual INTERNALTABLE INTERNALTABLE { get; set; }
        public virtual ICollection<PI_ObjectGroupAttributes> PI_ObjectGroupAttributes { get; set; }
    }
}
