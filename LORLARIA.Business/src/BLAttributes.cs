/*
 * Turns the attribute family and column type enum values into one- or two-letter codes before each
 * query reaches the attribute data layer, and hands back the data layer's result unchanged. All
 * four public query methods take the same path: both enums are converted by AttributeCode and
 * AttributeColumnType, every other argument is passed through, and exceptions are sorted into two
 * catch branches. The data layer instance is created once in the constructor and held for the
 * object's lifetime, so no other state is shared between calls.
 */
#region

using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using static LORLARIA.Data.BaseData;
using Attribute = LORLARIA.Entity.Attribute;
using AttributeFamily = LORLARIA.Data.BaseData.AttributeFamily;

#endregion

namespace LORLARIA.Business
{
    /// <summary>
    /// Business front to the attribute data layer; each call maps the enum arguments to the short
    /// codes the data layer expects and wraps unexpected errors as service faults.
    /// </summary>
    public class BLAttributes
    {
        /// <summary>
        /// Assigned only in the constructor and read by every query method.
        /// </summary>
        private readonly IDLAttributes _dlAttribute;

        /// <summary>
        /// The concrete DLAttributes is created here, so callers cannot supply a different data
        /// layer.
        /// </summary>
        public BLAttributes()
        {
            _dlAttribute = new DLAttributes();
        }

        /// <summary>
        /// The optional arguments default to 0, 0 and true and are forwarded unchanged along with
        /// the two converted codes.
        /// </summary>
        public AttributeList GetAttributeList(int clientId, int languageId, int verticalId, AttributeFamily attFamily, AttributeColumnType attColumnType, long attributesFamilyId = 0, int objectGroupID = 0,bool isApplyTranslation=true)
        {
            try
            {
                // Example: AttributeFamily.Object with AttributeColumnType.Static reaches the data
                // layer as "O" and "S".
                return _dlAttribute.GetAttributeList(clientId, languageId, verticalId, AttributeCode(attFamily), AttributeColumnType(attColumnType), attributesFamilyId, objectGroupID, isApplyTranslation);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // A fault already of this type is rethrown as it is rather than wrapped a second
                // time; this catch has to stay above the general one, since C# rejects a specific
                // catch that follows a catch for Exception.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is given to PIException with the method name, and the result
                // is what gets thrown.
                throw ExceptionContainer.PIException(ex, "GetAttributeList");
            }
        }

        /// <summary>
        /// Unlike GetAttributeList, the family id must be given here, and no object group or
        /// translation flag is passed on.
        /// </summary>
        public List<Attribute> GetAttributeDetails(int clientId, int languageId, int verticalId, AttributeFamily attFamily, AttributeColumnType attColumnType,long attributesFamilyId)
        {
            try
            {
                return _dlAttribute.GetAttributesDetails(clientId, languageId, verticalId, AttributeCode(attFamily), AttributeColumnType(attColumnType), attributesFamilyId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAttributeDetails");
            }
        }

        /// <summary>
        /// Only the client, language, vertical and the two converted codes are sent; there is no
        /// family id or group filter.
        /// </summary>
        public AttributeList GetMassUpdateAttributeList(int clientId, int languageId, int verticalId, AttributeFamily attFamily, AttributeColumnType attColumnType)
        {
            try
            {
                return _dlAttribute.GetMassUpdateAttributeList(clientId, languageId, verticalId, AttributeCode(attFamily), AttributeColumnType(attColumnType));
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMassUpdateAttributeList");
            }
        }

        /// <summary>
        /// No language id is used; the attribute name is passed through as given.
        /// </summary>
        public ATTRIBUTE IsAttributeMandatory(int clientId, int verticalId, AttributeFamily attFamily,string attributeName,AttributeColumnType attColumnType)
        {
            try
            {
                return _dlAttribute.IsAttributeMandatory(clientId, verticalId, AttributeCode(attFamily),attributeName, AttributeColumnType(attColumnType));
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "IsAttributeMandatory");
            }
        }

        /// <summary>
        /// Families not listed here map to an empty code, which the data layer receives as is.
        /// </summary>
        public string AttributeCode(AttributeFamily attFamily)
        {
            string attributeCode = "";
            // All thirteen listed families map to distinct codes, for example CommonAction to "CA"
            // and INTERNAL_OBJECTS to "IO".
            switch (attFamily)
            {
                case AttributeFamily.Entity:
                    attributeCode = "E";
                    break;
                case AttributeFamily.Object:
                    attributeCode = "O";
                    break;
                case AttributeFamily.EquipmentPool:
                    attributeCode = "P";
                    break;
                case AttributeFamily.POOBJECT:
                    attributeCode = "PO";
                    break;
                case AttributeFamily.PersonStaticData:
                    attributeCode = "S";
                    break;
                case AttributeFamily.PersonCommonData:
                    attributeCode = "C";
                    break;
                case AttributeFamily.Action:
                    attributeCode = "A";
                    break;
                case AttributeFamily.CommonAction:
                    attributeCode = "CA";
                    break;
                case AttributeFamily.TEMPLATE_MANAGEMENT:
                    attributeCode = "TM";
                    break;
                case AttributeFamily.T_D_MANAGEMENT:
                    attributeCode = "TD";
                    break;
                case AttributeFamily.STATIC_DATA_ACTIONS:
                    attributeCode = "ST";
                    break;
                case AttributeFamily.INTERNAL_ENTITIES:
                    attributeCode = "IE";
                    break;
                case AttributeFamily.INTERNAL_OBJECTS:
                    attributeCode = "IO";
                    break;
            }
            return attributeCode;
        }
        /// <summary>
        /// Any column type other than STATIC or DYNAMIC maps to an empty string.
        /// </summary>
        private string AttributeColumnType(AttributeColumnType attColumnType)
        {
            string attributeColumnType = "";
            // The enum is qualified with BaseData because, inside this class, the bare name
            // AttributeColumnType refers to this method.
            if (attColumnType == BaseData.AttributeColumnType.Static)
            {
                attributeColumnType = "S";
            }
            else if (attColumnType == BaseData.AttributeColumnType.Dynamic)
            {
                attributeColumnType = "D";
            }
            return attributeColumnType;
        }

      
    }
}
