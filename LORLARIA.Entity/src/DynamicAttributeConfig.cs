/*
 * Configures one dynamic attribute for an optional client, vertical and Natureza key. It records
 * the description, target column, type and data type, panel, translation key, display text,
 * validation settings and order, with audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class DynamicAttributeConfig
    {
        public long ID { get; set; }
        public Nullable<int> ID_CLIENTBASIC { get; set; }
        public Nullable<long> ID_VERTICALS { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
        public string Description { get; set; }
        public string ColumnName { get; set; }
        public string Type { get; set; }
        public string TypeDesciption { get; set; }
        public string PanelName { get; set; }
        public Nullable<long> ID_DYNAMICATTRIBUTES { get; set; }
        public string TranslationKey { get; set; }
        public string DisplayText { get; set; }
        public string DataType { get; set; }
        /// <summary>
        /// IsMandatory, IsActive and IsUnique are nullable bools, so each can be true, false or
        /// unset, and a reader must choose how to treat null.
        /// </summary>
        public Nullable<bool> IsMandatory { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<long> ID_INTERNALTABLE { get; set; }
        public Nullable<int> Orders { get; set; }
        /// <summary>
        /// Null and 0 are different values here, so code that reads MaxLength as a limit must
        /// handle null on its own.
        /// </summary>
        public Nullable<int> MaxLength { get; set; }
        public Nullable<bool> IsUnique { get; set; }
        public string DDL_Operation { get; set; }

        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
