/*
 * Describes configurable attributes. AttributeList wraps a list of Attribute entries, each with
 * column names, types, display and translation text, ordering and validation flags.
 * AttributeFamily is a separate record with descriptions, origin, type, client and vertical IDs
 * and two requirement flags, and no property here links it to Attribute.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class AttributeList
    {
        /// <summary>
        /// lstAttribute stays null until assigned, so check it before iterating.
        /// </summary>
        public List<Attribute> lstAttribute { get; set; }
    }

    /// <summary>
    /// Inside LORLARIA.Entity this name binds to this class rather than System.Attribute. Code in
    /// another namespace that imports both System and LORLARIA.Entity gets an ambiguous reference
    /// and must qualify the name.
    /// </summary>
    public class Attribute
    {
        public long ID { get; set; }
        public string ColumnName { get; set; }
        public string ColumnType { get; set; }
        public string DisplayText { get; set; }
        public string TranslationKey { get; set; }
        public string DataType { get; set; }
        public bool Mandatory { get; set; }
        public long? ID_Parent { get; set; }
        public int? Order { get; set; }
        public long? Id_Internaltable { get; set; }
        /// <summary>
        /// Column_Type and ColumnType are two separate strings. Setting one leaves the other
        /// unchanged.
        /// </summary>
        public string Column_Type { get; set; }
        public int? Static_LookUpCode { get; set; }
        public int? MaxLength { get; set; }
        public string ColumnName_Text { get; set; }
        public bool ATT_PRESENT_BO { get; set; }
        public bool? UniqueValue { get; set; }
        public bool? WebUrl { get; set; }
        public bool? ReadOnly { get; set; }
        public string Class { get; set; }
        public bool? Editable { get; set; }
    }

    public class AttributeFamily
    {
        public long ID { get; set; }
        public string ATT_FAM_DESC_S { get; set; }
        public string ATT_FAM_DESC_L { get; set; }
        public string ATT_FAM_ORIGIN { get; set; }
        public int? CreatedUser { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string Type { get; set; }
        public long VerticalID { get; set; }
        public int ClientID { get; set; }
        public bool LocationRequired { get; set; }
        public bool ContactRequired { get; set; }
    }
}
