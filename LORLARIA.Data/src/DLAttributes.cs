/*
 * Reads attribute definitions for a client, vertical and family type by joining ATTRIBUTES to
 * ATTRIBUTESFAMILies, turns them into Entity.Attribute objects ordered by ATT_ORDER, and fills
 * DisplayText through TranslationLayer.Translation. GetAttributeList builds on
 * GetAttributesDetails and can narrow custom attributes to one object group.
 * GetMassUpdateAttributeList walks a tree of list-type ("L") attributes depth-first through the
 * recursive AddMassUpdateSubLevels. That walk appends into the instance field lstAttribute, so the
 * field is reset before the walk and read after it. The other methods are single lookups: one
 * attribute by description, an existence test, and per-client project defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PI.TranslationLayer;

namespace LORLARIA.Data
{
    public class DLAttributes : Repository<DLAttributes>, IDLAttributes
    {
        /// <summary>
        /// Collects the mass-update result. AddMassUpdateSubLevels appends to it at every level of
        /// recursion, and GetMassUpdateAttributeList clears it at the start and returns it at the
        /// end.
        /// </summary>
        List<LORLARIA.Entity.Attribute> lstAttribute = new List<Entity.Attribute>();
        #region Attributes

        public List<LORLARIA.Entity.Attribute> GetAttributesDetails(int clientId, int languageId, long verticalId, string attributeCode, string attColumnType, long attributesFamilyId)
        {
            LORLARIA.Entity.AttributeList lstAttList = new Entity.AttributeList();
            List<LORLARIA.Entity.Attribute> attributeList = new List<Entity.Attribute>();


            using (pidevEntities entities = new pidevEntities())
            {
                // A family matches when its ID equals attributesFamilyId, or when
                // attributesFamilyId is 0 and IsDynamicUI is null or false. With 0 the call
                // returns every non-dynamic family of this client, vertical and type. With 5 it
                // returns family 5 only, and only if that family also has the same client,
                // vertical and type. ColumnName joins ID and ATT_DESC, so ID 42 with "Color" gives
                // "42_Color".
                IQueryable<LORLARIA.Entity.Attribute> attributes = entities.ATTRIBUTES.Join(entities.ATTRIBUTESFAMILies, AT => AT.ID_ATTRIBUTESFAMILY, AF => AF.ID, (AT, AF) => new { AT, AF }).Where(h => h.AF.ID_CLIENTBASIC == clientId && h.AF.ID_VERTICALS == verticalId && h.AF.TYPE == attributeCode && (h.AF.ID == attributesFamilyId || ((h.AF.IsDynamicUI == null || h.AF.IsDynamicUI == false) && attributesFamilyId == 0))).OrderBy(h => h.AT.ATT_ORDER).Select(h => new Entity.Attribute
                {
                    ID = h.AT.ID,
                    ColumnName = h.AT.ID + "_" + h.AT.ATT_DESC,
                    ColumnName_Text = h.AT.ATT_DESC,
                    ColumnType = h.AT.ATT_TYPE,
                    TranslationKey = h.AT.TRANSLATIONS_KEY,
                    DataType = h.AT.ATT_DATATYPE.Trim(),
                    Mandatory = h.AT.ATT_MANDATORY,
                    ID_Parent = h.AT.ID_ATTRIBUTES,
                    Id_Internaltable = h.AT.ID_INTERNALTABLE,
                    Column_Type = h.AT.COLUMN_TYPE,
                    Static_LookUpCode = h.AT.STATIC_LOOKUPCODE,
                    Order = h.AT.ATT_ORDER,
                    MaxLength = h.AT.MaxLength,
                    ATT_PRESENT_BO=h.AT.ATT_PRESENT_BO,
                    UniqueValue = h.AT.UNIQUEVALUE,
                    WebUrl = h.AT.WebUrl,
                    ReadOnly = h.AT.ReadOnly,
                    Class=h.AT.Class
                });

                // A null or empty attColumnType adds no filter. The extra Where is still part of
                // the query, so it runs in the database when ToList is called.
                if (!string.IsNullOrEmpty(attColumnType))
                {
                    attributes = attributes.Where(a => a.Column_Type == attColumnType);
                }
                attributeList = attributes.ToList();

                foreach (var attribute in attributeList)
                {
                    // Translation runs in memory after the query. It passes the translation key in
                    // both of the last two arguments of GetString.
                    attribute.DisplayText = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, attribute.TranslationKey, attribute.TranslationKey);
                }
                return attributeList;
            }
        }

        /// <summary>
        /// The attributes of GetAttributesDetails as an AttributeList. For an object group
        /// (objectGroupID above zero) the custom attributes (ATT_TYPE "C") are only those mapped to
        /// the group; without translation DisplayText is the translation key.
        /// </summary>
        public LORLARIA.Entity.AttributeList GetAttributeList(int clientId, int languageId, long verticalId, string attributeCode, string attColumnType, long attributesFamilyId, int objectGroupID, bool isApplyTranslation = true)
        {
            LORLARIA.Entity.AttributeList attList = new LORLARIA.Entity.AttributeList();
            List<LORLARIA.Entity.Attribute> attributeList = GetAttributesDetails(clientId, languageId, verticalId, attributeCode, attColumnType, attributesFamilyId);
            if (objectGroupID > 0)
            {
                using (pidevEntities entities = new pidevEntities())
                {
                    // These are the attribute IDs mapped to the object group. If no rows are
                    // mapped, the list is empty and every "C" attribute is dropped below.
                    List<long?> groupAttributes = entities.PI_ObjectGroupAttributes.Where(OGA => OGA.ID_PI_ObjectGroup == objectGroupID).Select(OGA => OGA.ID_ATTRIBUTES).ToList();
                    // Attributes whose ColumnType is not "C" are always kept. Custom ones stay
                    // only if their ID is in the group's mapping.
                    attributeList = attributeList.Where(a => a.ColumnType != "C" || groupAttributes.Contains(a.ID)).ToList();
                }
            }
            if (!isApplyTranslation)
            {
                // This overwrites the translated text that GetAttributesDetails already set, so
                // the translation lookups still run before it.
                attributeList.ForEach(a => a.DisplayText = a.TranslationKey);
            }
            attList.lstAttribute = attributeList;
            return attList;
        }

        public LORLARIA.Entity.AttributeList GetMassUpdateAttributeList(int clientId, int languageId, long verticalId, string attributeCode, string attColumnType)
        {
            LORLARIA.Entity.AttributeList attList = new LORLARIA.Entity.AttributeList();
            // The field must be cleared before the recursive walk; otherwise results from an
            // earlier call on this instance would remain in the returned list.
            lstAttribute = new List<Entity.Attribute>();
            List<LORLARIA.Entity.Attribute> attributeList = new List<Entity.Attribute>();
            
            using (pidevEntities entities = new pidevEntities())
            {
                // The top level takes every attribute with ATT_TYPE "L" in the matching families,
                // whatever its parent. There is no family-ID filter here, and unlike the
                // sub-levels, UNIQUEVALUE is not checked.
                IQueryable<LORLARIA.Entity.Attribute> attributes = entities.ATTRIBUTES.Join(entities.ATTRIBUTESFAMILies, AT => AT.ID_ATTRIBUTESFAMILY, AF => AF.ID, (AT, AF) => new { AT, AF }).Where(h => h.AT.ATT_TYPE == "L" && h.AF.ID_CLIENTBASIC == clientId && h.AF.ID_VERTICALS == verticalId && h.AF.TYPE == attributeCode).OrderBy(h => h.AT.ATT_ORDER).Select(h => new Entity.Attribute
                {
                    ID = h.AT.ID,
                    ColumnName = h.AT.ID + "_" + h.AT.ATT_DESC,
                    ColumnName_Text = h.AT.ATT_DESC,
                    ColumnType = h.AT.ATT_TYPE,
                    TranslationKey = h.AT.TRANSLATIONS_KEY,
                    DataType = h.AT.ATT_DATATYPE.Trim(),
                    Mandatory = h.AT.ATT_MANDATORY,
                    ID_Parent = h.AT.ID_ATTRIBUTES,
                    Id_Internaltable = h.AT.ID_INTERNALTABLE,
                    Column_Type = h.AT.COLUMN_TYPE,
                    Static_LookUpCode = h.AT.STATIC_LOOKUPCODE,
                    Order = h.AT.ATT_ORDER,
                    MaxLength = h.AT.MaxLength,
                    ATT_PRESENT_BO = h.AT.ATT_PRESENT_BO,
                    UniqueValue = h.AT.UNIQUEVALUE,
                    WebUrl = h.AT.WebUrl,
                    ReadOnly = h.AT.ReadOnly,
                    Class = h.AT.Class
                });

                if (!string.IsNullOrEmpty(attColumnType))
                {
                    attributes = attributes.Where(a => a.Column_Type == attColumnType);
                }
                attributeList = attributes.ToList();

                // Fills lstAttribute from attributeList and its descendants. The local
                // attributeList is not returned itself.
                AddMassUpdateSubLevels(clientId, languageId, verticalId, attributeCode, attColumnType, attributeList);
            }


            // Translation happens once, over the whole flattened list, after the recursion has
            // finished.
            foreach (var attribute in lstAttribute)
            {
                attribute.DisplayText = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, attribute.TranslationKey, attribute.TranslationKey);
            }

            attList.lstAttribute = lstAttribute;
            return attList;
        }

        /// <summary>
        /// Adds each attribute to lstAttribute in input order. After each "L" attribute it queries
        /// that attribute's children and recurses into them before moving to the next sibling,
        /// which gives a depth-first pre-order list. Example: L1 with children A and L2, where L2
        /// has child B, yields L1, A, L2, B. An "L" attribute that is also a child of another
        /// top-level "L" attribute is added once from the top-level list and again beneath its
        /// parent.
        /// </summary>
        private void AddMassUpdateSubLevels(int clientId, int languageId, long verticalId, string attributeCode,
            string attColumnType, List<LORLARIA.Entity.Attribute> lstAttrib)
        {
            pidevEntities entities = new pidevEntities();

            foreach (var attrib in lstAttrib)
            {
                // Only list attributes are expanded; any other type is added as a leaf.
                if (attrib.ColumnType == "L")
                {
                     lstAttribute.Add(attrib);

                    IQueryable<LORLARIA.Entity.Attribute> attributes =
                        entities.ATTRIBUTES.Join(entities.ATTRIBUTESFAMILies, AT => AT.ID_ATTRIBUTESFAMILY, AF => AF.ID,
                            (AT, AF) => new {AT, AF})
                            .Where(
                                h =>
                                    h.AF.ID_CLIENTBASIC == clientId && h.AF.ID_VERTICALS == verticalId &&
                                    h.AF.TYPE == attributeCode && h.AT.ID_ATTRIBUTES == attrib.ID &&(h.AT.UNIQUEVALUE==false || h.AT.UNIQUEVALUE==null))
                            .OrderBy(h => h.AT.ATT_ORDER)
                            .Select(h => new Entity.Attribute
                            {
                                ID = h.AT.ID,
                                ColumnName = h.AT.ID + "_" + h.AT.ATT_DESC,
                                ColumnName_Text = h.AT.ATT_DESC,
                                ColumnType = h.AT.ATT_TYPE,
                                TranslationKey = h.AT.TRANSLATIONS_KEY,
                                DataType = h.AT.ATT_DATATYPE.Trim(),
                                Mandatory = h.AT.ATT_MANDATORY,
                                ID_Parent = h.AT.ID_ATTRIBUTES,
                                Id_Internaltable = h.AT.ID_INTERNALTABLE,
                                Column_Type = h.AT.COLUMN_TYPE,
                                Static_LookUpCode = h.AT.STATIC_LOOKUPCODE,
                                Order = h.AT.ATT_ORDER,
                                MaxLength = h.AT.MaxLength,
                                ATT_PRESENT_BO = h.AT.ATT_PRESENT_BO,
                                UniqueValue = h.AT.UNIQUEVALUE,
                                WebUrl = h.AT.WebUrl,
                                ReadOnly = h.AT.ReadOnly,
                                Class = h.AT.Class
                            });

                    // The same column-type filter as the top level is applied at every depth, so
                    // children of another column type, and their descendants, are left out.
                    if (!string.IsNullOrEmpty(attColumnType))
                    {
                        attributes = attributes.Where(a => a.Column_Type == attColumnType);
                    }
                    List<LORLARIA.Entity.Attribute> attributeList = attributes.ToList();
                    
                    AddMassUpdateSubLevels(clientId, languageId, verticalId, attributeCode, attColumnType, attributeList);
                }
                else
                {
                    lstAttribute.Add(attrib);
                }
            }

        }

        /// <summary>
        /// Returns the full ATTRIBUTE row whose ATT_DESC equals attributeName within the client,
        /// vertical and family type, optionally also filtered by COLUMN_TYPE. It returns null when
        /// nothing matches. With several matches it returns the first, and no ordering is applied.
        /// </summary>
        public ATTRIBUTE IsAttributeMandatory(int clientId, int verticalId, string attributeCode,
            string attributeName, string attColumnType)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                IQueryable<ATTRIBUTE> attributes =
                    entities.ATTRIBUTES.Join(entities.ATTRIBUTESFAMILies, AT => AT.ID_ATTRIBUTESFAMILY, AF => AF.ID,
                        (AT, AF) => new {AT, AF}).Where(h => h.AF.ID_CLIENTBASIC == clientId && h.AF.ID_VERTICALS == verticalId && h.AF.TYPE == attributeCode && h.AT.ATT_DESC == attributeName).Select(h => h.AT);

                if (!string.IsNullOrEmpty(attColumnType))
                {
                    attributes = attributes.Where(a => a.COLUMN_TYPE == attColumnType);
                }
                return attributes.FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns false when any attribute in the matching families has ATT_DESC equal to the
        /// given description, and true when none does.
        /// </summary>
        public static bool CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(int clientId, int verticalId,
            string type, string productGasTypeChecklistDescription)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                if (
                    entities.ATTRIBUTESFAMILies.Join(entities.ATTRIBUTES, AF => AF.ID, A => A.ID_ATTRIBUTESFAMILY,
                        (AF, A) => new {AF, A})
                        .Where(
                            h =>
                                h.AF.ID_CLIENTBASIC == clientId && h.AF.ID_VERTICALS == verticalId && h.AF.TYPE == type &&
                                h.A.ATT_DESC == productGasTypeChecklistDescription).Select(h => h.A).Count() > 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Like the four methods below, this reads one column of the client's
        /// PI_ProjectDefaultValues row. It returns null when the client has no row or the column is
        /// null. No ordering is applied if the client has several rows.
        /// </summary>
        public int? GetDefaultProductIdForProject(int clientId)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                return
                    entities.PI_ProjectDefaultValues.Where(a => a.ClientID_CH_tblClientBasic == clientId)
                        .Select(a => a.PIServiceTypeId_PI_tblMasterServiceType)
                        .FirstOrDefault();
            }
        }

        public long? GetDefaultGasTypeIdForProject(int clientId)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                return
                    entities.PI_ProjectDefaultValues.Where(a => a.ClientID_CH_tblClientBasic == clientId)
                        .Select(a => a.ID_PI_GasType)
                        .FirstOrDefault();
            }
        }

        public int? GetDefaultChecklistIdForProject(int clientId)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                return
                    entities.PI_ProjectDefaultValues.Where(a => a.ClientID_CH_tblClientBasic == clientId)
                        .Select(a => a.ServiceTypeId_CH_tblMastServiceType)
                        .FirstOrDefault();
            }
        }
        public long? GetDefaultInspectionTypeForProject(int clientId)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                return
                    entities.PI_ProjectDefaultValues.Where(a => a.ClientID_CH_tblClientBasic == clientId)
                        .Select(a => a.ID_PI_RequestType)
                        .FirstOrDefault();
            }
        }

        public int? GetDefaultInstallationTypeForProject(int clientId)
        {
            using (pidevEntities entities = new pidevEntities())
            {
                return
                    entities.PI_ProjectDefaultValues.Where(a => a.ClientID_CH_tblClientBasic == clientId)
                        .Select(a => a.NaturezaId_CH_tblMastNatureza)
                        .FirstOrDefault();
            }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Same query and translation as GetAttributesDetails, with the same family rule, except
        /// that only attributes with ATT_MANDATORY true are returned and languageId is a long.
        /// </summary>
        public List<LORLARIA.Entity.Attribute> GetAttributeslistdetails(int clientId, long languageId, long verticalId, string attributeCode, string attColumnType, long attributesFamilyId)
        {
            LORLARIA.Entity.AttributeList lstAttList = new Entity.AttributeList();
            List<LORLARIA.Entity.Attribute> attributeList = new List<Entity.Attribute>();

            using (pidevEntities entities = new pidevEntities())
            {
                // ATT_MANDATORY == true leaves out both false and null.
                IQueryable<LORLARIA.Entity.Attribute> attributes = entities.ATTRIBUTES.Join(entities.ATTRIBUTESFAMILies, AT => AT.ID_ATTRIBUTESFAMILY, AF => AF.ID, (AT, AF) => new { AT, AF }).Where(h => h.AF.ID_CLIENTBASIC == clientId && h.AF.ID_VERTICALS == verticalId && h.AF.TYPE == attributeCode && (h.AF.ID == attributesFamilyId || ((h.AF.IsDynamicUI == null || h.AF.IsDynamicUI == false) && attributesFamilyId == 0)) && h.AT.ATT_MANDATORY== true).OrderBy(h => h.AT.ATT_ORDER).Select(h => new Entity.Attribute
                {
                    ID = h.AT.ID,
                    ColumnName = h.AT.ID + "_" + h.AT.ATT_DESC,
                    ColumnName_Text = h.AT.ATT_DESC,
                    ColumnType = h.AT.ATT_TYPE,
                    TranslationKey = h.AT.TRANSLATIONS_KEY,
                    DataType = h.AT.ATT_DATATYPE.Trim(),
                    Mandatory = h.AT.ATT_MANDATORY,
                    ID_Parent = h.AT.ID_ATTRIBUTES,
                    Id_Internaltable = h.AT.ID_INTERNALTABLE,
                    Column_Type = h.AT.COLUMN_TYPE,
                    Static_LookUpCode = h.AT.STATIC_LOOKUPCODE,
                    Order = h.AT.ATT_ORDER,
                    MaxLength = h.AT.MaxLength,
                    ATT_PRESENT_BO = h.AT.ATT_PRESENT_BO,
                    UniqueValue = h.AT.UNIQUEVALUE,
                    WebUrl = h.AT.WebUrl,
                    ReadOnly = h.AT.ReadOnly,
                    Class = h.AT.Class
                });

                if (!string.IsNullOrEmpty(attColumnType))
                {
                    attributes = attributes.Where(a => a.Column_Type == attColumnType);
                }
                attributeList = attributes.ToList();

                foreach (var attribute in attributeList)
                {
                    attribute.DisplayText = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, attribute.TranslationKey, attribute.TranslationKey);
                }
                return attributeList;
            }
        }

        #endregion
    }
}
