/*
 * Passes dynamic attribute configuration calls to its data layer and adds rules for deleting and
 * saving. Deletion depends on the stored attribute's Type: Type "C" is deleted alone, while any
 * other type has its child controls deleted first and then itself. Saving branches on ID: zero
 * inserts a new row, while any other ID loads the stored row, refuses the edit when a stored Type
 * "L" attribute has dependency records, copies the incoming fields onto it and hands it to
 * UpdateData. Both save paths clear DataType for Type "L" attributes.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    /// <summary>
    /// Class with dynamic attribute related Business methods
    /// </summary>
    public class BLDynamicAttributeConfig
    {
        #region Variable Declaration

        /// <summary>
        /// The DL dynamic attribute
        /// </summary>
        private readonly IDLDynamicAttributeConfig _IDLDynamicAttribute;

        /// <summary>
        /// The Object Data Layer object
        /// </summary>
        private readonly IDLObject _dlObject;

        #endregion Variable Declaration

        #region Constructor

        /// <summary>
        /// Creates the two data-layer objects this instance holds for its lifetime.
        /// </summary>
        public BLDynamicAttributeConfig()
        {
            _IDLDynamicAttribute = new DLDynamicAttributesConfig();
            _dlObject = new DLObject();
        }

        #endregion Constructor

        /// <summary>
        /// Method to Get All Dynamic Attribute Configuration Paging
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="VerticalID"></param>
        /// <param name="LanguageId"></param>
        /// <param name="ObjectTypeID"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<DynamicAttributeConfig> GetAllDynamicAttributePaging(int ClientID, int VerticalID, int LanguageId, int ObjectTypeID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            // Client, vertical, language and object type go straight to the data layer with no
            // business-vertical lookup first, and RecordCount is filled by the data call.
            return _IDLDynamicAttribute.GetAllDynamicAttributePaging(ClientID, VerticalID, LanguageId, ObjectTypeID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
        }


        //Method to Get All Attribute Configuration by ClientId, VerticalId, LanguageId and ObjectTypeId
        public List<DynamicAttributeConfig> GetAllAttributeConfiguration(int clientId, int verticalId, int languageId, int ObjectTypeID)
        {
            return _IDLDynamicAttribute.GetAttributeList(clientId, verticalId, languageId, ObjectTypeID);
        }

        public PI_DynamicAttributes GetDynamicAttribute(long ID)
        {
            return _IDLDynamicAttribute.GetDynamicAttribute(ID);
        }

        public bool DeleteDynamicAttribute(int clientId, int verticalId, int languageId, long ID)
        {
            // The stored row is fetched only to read its Type. Type "C" rows are removed directly,
            // and the data layer's result is returned.
            if (GetDynamicAttribute(ID).Type == "C")
            {
                return _IDLDynamicAttribute.DeleteDynamicAttribute(ID);
            }
            else
            {
                var _attrlist = new List<PI_DynamicAttributes>();
                // For any other Type, the child controls are looked up; a null or empty list falls
                // through to deleting the row alone.
                _attrlist = _IDLDynamicAttribute.GetChildControls(ID);
                if (_attrlist != null && _attrlist.Count > 0)
                {
                    // Children are deleted first and the parent last, and this branch then returns
                    // true.
                    foreach (var _attr in _attrlist)
                    {
                        _IDLDynamicAttribute.DeleteDynamicAttribute(_attr.ID);
                    }

                    _IDLDynamicAttribute.DeleteDynamicAttribute(ID);

                    return true;
                }
                else
                {
                    return _IDLDynamicAttribute.DeleteDynamicAttribute(ID);
                }
            }
        }


        #region Action Methods

        /// <summary>
        /// Method to Insert data
        /// </summary>
        /// <param name="objDynamicAttribute"></param>
        /// <returns></returns>
        public long InsertData(int clientId, int verticalId, int languageId, PI_DynamicAttributes objDynamicAttribute)
        {
            // ID 0 marks a new attribute. The creation date is stamped, DataType is blanked for
            // Type "L", and the data layer's insert result is returned.
            if (objDynamicAttribute.ID == 0)
            {
                objDynamicAttribute.CreatedDate = System.DateTime.Now;
                if (objDynamicAttribute.Type == "L")
                {
                    objDynamicAttribute.DataType = "";
                }

                return _IDLDynamicAttribute.InsertData(objDynamicAttribute);
            }
            else
            {
                // Edits start from the stored row, so fields not copied below, such as the
                // creation data, keep their stored values.
                var _getObj = GetDynamicAttribute(objDynamicAttribute.ID);
                // The dependency check reads the stored Type before the incoming Type overwrites
                // it below. An attribute that is "L" in storage and has dependency records
                // therefore cannot be saved at all, even to change its type.
                if (_getObj.Type == "L")
                {
                    if (CheckDependencyAttribute(_getObj.ID))
                    {
                        throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_DependencyUpdateRecords", "Dependency records found.. Unable to Save"), "InsertData");
                    }
                }
                _getObj.Description = objDynamicAttribute.Description;
                _getObj.AttributeDescription = objDynamicAttribute.AttributeDescription;
                _getObj.Type = objDynamicAttribute.Type;
                _getObj.ID_DYNAMICATTRIBUTES = objDynamicAttribute.ID_DYNAMICATTRIBUTES;
                _getObj.TranslationKey = objDynamicAttribute.TranslationKey;
                // DataType follows the incoming Type: an attribute saved as "L" gets an empty
                // DataType whatever was sent, and any other type takes the sent value.
                if (_getObj.Type == "L")
                {
                    _getObj.DataType = "";
                }
                else
                {
                    _getObj.DataType = objDynamicAttribute.DataType;
                }
                _getObj.IsMandatory = objDynamicAttribute.IsMandatory;
                _getObj.IsActive = objDynamicAttribute.IsActive;
                _getObj.ID_INTERNALTABLE = objDynamicAttribute.ID_INTERNALTABLE;
                _getObj.Orders = objDynamicAttribute.Orders;
                _getObj.MaxLength = objDynamicAttribute.MaxLength;
                _getObj.IsUnique = objDynamicAttribute.IsUnique;
                _getObj.DDL_Operation = objDynamicAttribute.DDL_Operation;
                _getObj.ModifiedUserId = objDynamicAttribute.ModifiedUserId;
                _getObj.ModifiedDate = System.DateTime.Now;

                // Edits go through UpdateData, so the data layer's update result is what this
                // method returns on this path.
                return UpdateData(_getObj);
            }
        }

        /// <summary>
        /// Method to Update data
        /// </summary>
        /// <param name="objDynamicAttribute"></param>
        /// <returns></returns>
        public long UpdateData(PI_DynamicAttributes objDynamicAttribute)
        {
            return _IDLDynamicAttribute.UpdateData(objDynamicAttribute);
        }


        /// <summary>
        /// Method to Check Duplicate Attribute
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="ObjectTypeId"></param>
        /// <param name="Attribute"></param>
        /// <returns></returns>
        public bool CheckDuplicateAttribute(long Id, int ObjectTypeId, string Attribute)
        {
            return _IDLDynamicAttribute.CheckDuplicateAttribute(Id, ObjectTypeId, Attribute);
        }

        /// <summary>
        /// Method to Check Dependency Records
        /// </summary>
        /// <param name="PanelId"></param>
        /// <returns></returns>
        public bool CheckDependencyAttribute(long PanelId)
        {
            // PanelId receives an attribute ID when called from InsertData; a true result there
            // blocks the save.
            return _IDLDynamicAttribute.CheckDependencyAttribute(PanelId);
        }

        #endregion Action Methods
    }
}
