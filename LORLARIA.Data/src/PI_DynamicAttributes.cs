/*
 * Defines one configurable attribute: its scope through the client, vertical and
 * NaturezaId_CH_tblMastNatureza keys, its descriptions and translation key, data type, order,
 * length and flags. All links are plain keys with no reference properties. No rule here enforces
 * IsMandatory, IsUnique or MaxLength on any value.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_DynamicAttributes
    {
        public long ID { get; set; }
        public Nullable<int> ID_CLIENTBASIC { get; set; }
        public Nullable<long> ID_VERTICALS { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// A nullable key named after this same type, with no reference property in the class to
        /// follow it.
        /// </summary>
        public Nullable<long> ID_DYNAMICATTRIBUTES { get; set; }
        public string TranslationKey { get; set; }
        public string DataType { get; set; }
        public Nullable<bool> IsMandatory { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<long> ID_INTERNALTABLE { get; set; }
        public Nullable<int> Orders { get; set; }
        public Nullable<int> MaxLength { get; set; }
        public Nullable<bool> IsUnique { get; set; }
        public string DDL_Operation { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string AttributeDescription { get; set; }
    }
}
