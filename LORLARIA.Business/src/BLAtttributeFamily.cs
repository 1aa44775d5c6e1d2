/*
 * Fetches the settings of one attribute family from the attribute family data layer and copies
 * them, field by field, from the data record into an entity model object. GetAttributefamilyID is
 * a direct pass-through. GetAttributeFamily chooses the family's short code in its own switch,
 * fetches the settings record, and then either returns the filled model or raises a translated
 * message when the lookup gives null. Both methods share the data layer instance that the
 * constructor creates.
 */
#region Using directives

using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Text;

#endregion

namespace LORLARIA.Business
{
    /// <summary>
    /// Loads attribute family settings and copies them into the entity model.
    /// </summary>
    public class BLAtttributeFamily
    {
        /// <summary>
        /// Created once in the constructor and used by both methods.
        /// </summary>
        private readonly IDLAttributeFamily _dlAttributeFamily;
        public BLAtttributeFamily()
        {
            _dlAttributeFamily = new DLAttributeFamily();
        }

        /// <summary>
        /// This method has no try block, so errors from the data layer reach the caller without
        /// being wrapped, unlike in GetAttributeFamily.
        /// </summary>
        public long GetAttributefamilyID(int clientId, long verticalId, string Description)
        {
            return _dlAttributeFamily.GetAttributefamilyID(clientId, verticalId, Description);
        }

        /// <summary>
        /// Only the families listed in the switch are looked up; any other family leaves the new
        /// empty record in place, so it is returned with default values instead of raising the
        /// configuration message.
        /// </summary>
        public AttributeFamily GetAttributeFamily(int ClientID, long languageId, long VerticalID, BaseData.AttributeFamily attFamily, long attributesFamilyId, int objectGroupID)
        {
            try
            {
                // The record starts out non-null, and only a lookup can replace it; a null result
                // from the data layer is what leads to the configuration message.
                ATTRIBUTESFAMILY _attributeFamily = new ATTRIBUTESFAMILY();
                AttributeFamily AttributeFamily = new AttributeFamily();
                // The seven codes used here match those in BLAttributes.AttributeCode;
                // PersonCommonData, Action, CommonAction, T_D_MANAGEMENT and the two internal
                // families get no lookup.
                switch (attFamily)
                {
                    case BaseData.AttributeFamily.Entity:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "E", attributesFamilyId, objectGroupID);
                        break;
                    case BaseData.AttributeFamily.Object:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "O", attributesFamilyId, objectGroupID);
                        break;
                    case BaseData.AttributeFamily.EquipmentPool:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "P", attributesFamilyId, objectGroupID);
                        break;
                    case BaseData.AttributeFamily.POOBJECT:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "PO", attributesFamilyId, objectGroupID);
                        break;
                    case BaseData.AttributeFamily.PersonStaticData:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "S", attributesFamilyId, objectGroupID);
                        break;
                    case BaseData.AttributeFamily.TEMPLATE_MANAGEMENT:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "TM", attributesFamilyId, objectGroupID);
                        break;
                    case BaseData.AttributeFamily.STATIC_DATA_ACTIONS:
                        _attributeFamily = _dlAttributeFamily.GetAttributeFamilySettings(ClientID, languageId, VerticalID, "ST", attributesFamilyId, objectGroupID);
                        break;
                }
                // A lookup returned a record, or no lookup ran and the empty record is still in
                // place.
                if (_attributeFamily != null)
                {
                    AttributeFamily.ATT_FAM_DESC_L = _attributeFamily.ATT_FAM_DESC_L;
                    AttributeFamily.ATT_FAM_DESC_S = _attributeFamily.ATT_FAM_DESC_S;
                    AttributeFamily.ATT_FAM_ORIGIN = _attributeFamily.ATT_FAM_ORIGIN;
                    // The data record's ID_CLIENTBASIC and ID_VERTICALS become ClientID and
                    // VerticalID on the model; the other fields keep matching names.
                    AttributeFamily.ClientID = _attributeFamily.ID_CLIENTBASIC;
                    AttributeFamily.CreatedUser = _attributeFamily.CREATEDUSER;
                    AttributeFamily.CreationDate = _attributeFamily.CREATIONDATE;
                    AttributeFamily.ID = _attributeFamily.ID;
                    AttributeFamily.Type = _attributeFamily.TYPE;
                    AttributeFamily.VerticalID = _attributeFamily.ID_VERTICALS;
                    // The two flags are copied as they are, so the model shows the same location
                    // and contact requirements as the stored settings.
                    AttributeFamily.LocationRequired = _attributeFamily.LOCATION_REQUIRED;
                    AttributeFamily.ContactRequired = _attributeFamily.CONTACT_REQUIRED;

                    return AttributeFamily;
                }
                else
                {
                    // Raised when the data layer finds no settings, but the catch below wraps it
                    // again under GetAttributeFamily.
                    throw ExceptionContainer.PIException(Translation.GetString(ClientID, VerticalID, languageId, "msg_CheckAttributeFamily", "Please Configure attribute family "), "GetAttributeFamily");
                }
            }
            catch (Exception ex)
            {
                // Every failure leaves through this catch with the method name attached, including
                // data layer faults and the message raised above.
                throw ExceptionContainer.PIException(ex, "GetAttributeFamily");
            }
        }
    }
}
