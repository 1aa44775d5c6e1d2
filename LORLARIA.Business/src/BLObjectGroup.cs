/*
 * Wraps the object group data layer for paging, single-record reads and attribute assignment,
 * mapping data rows into entity objects. Reads either project through LINQ or copy fields inside
 * loops. The attribute and object-type readers return an empty list, and the single reader returns
 * an empty entity, when the ID is zero or less, so callers always get a non-null result. Saving
 * attribute assignments passes straight through to the data layer. Each method uses the same
 * pattern: a WebFaultException<ExceptionContainer> is rethrown, and any other exception is wrapped
 * with PIException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Entity;
using PI.TranslationLayer;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    public class BLObjectGroup
    {
        /// <summary>
        /// Single data-access instance shared by all methods of this object.
        /// </summary>
        private readonly IDLObjectGroup _IDLObjectGroup;
        public BLObjectGroup()
        {
            _IDLObjectGroup = new DLObjectGroup();
        }

        public List<LORLARIA.Entity.ObjectGroup> GetAllObjectGroupPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // The data layer fills RecordCount through the ref parameter with the total match
                // count used for paging, while the returned list holds only the requested page.
                return _IDLObjectGroup.GetAllObjectGroupPaging(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new LORLARIA.Entity.ObjectGroup()
                {
                    ID = a.ID,
                    Code = a.Code,
                    Description = a.Description,
                    ID_BUSINESSVERTICALS = Convert.ToInt64(a.ID_BUSINESSVERTICALS)

                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllObjectGroupPaging");
            }
        }
        public LORLARIA.Entity.ObjectGroup GetObjectGroupbyID(int ID)
        {
            try
            {
                // Built before the ID check, so an ID of zero or less returns this empty entity
                // (ID 0, other fields at defaults) rather than throwing.
                LORLARIA.Entity.ObjectGroup objOBject = new LORLARIA.Entity.ObjectGroup();
                if (ID > 0)
                {
                    LORLARIA.Data.PI_ObjectsGroup obj = _IDLObjectGroup.GetObjectGroupbyID(ID);

                    objOBject.ID = obj.ID;
                    objOBject.Code = obj.Code;
                    objOBject.Description = obj.Description;
                    objOBject.ID_BUSINESSVERTICALS = Convert.ToInt64(obj.ID_BUSINESSVERTICALS);
                    return objOBject;
                }
                return objOBject;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectGroupbyID");
            }
        }

        public List<LORLARIA.Entity.ObjectGroupAttributes> GetObjectTypeObjectGroupbyID(int clientID, int ID)
        {
            try
            {
                List<LORLARIA.Entity.ObjectGroupAttributes> ObjectGroup = new List<ObjectGroupAttributes>();
                if (ID > 0)
                {
                    // The data layer already returns entity objects. Each one is copied into a new
                    // instance holding only ID, Active and Description, so other fields are left
                    // at their defaults.
                    foreach (LORLARIA.Entity.ObjectGroupAttributes obj in _IDLObjectGroup.GetObjectTypeObjectGroupbyID(clientID, ID))
                    {
                        LORLARIA.Entity.ObjectGroupAttributes objOBject = new LORLARIA.Entity.ObjectGroupAttributes();

                        objOBject.ID = obj.ID;
                        objOBject.Active = obj.Active;
                        objOBject.Description = obj.Description;

                        ObjectGroup.Add(objOBject);
                    }
                    return ObjectGroup;
                }
                // Reached when ID is zero or less; the caller gets an empty list.
                return ObjectGroup;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectTypeObjectGroupbyID");
            }
        }
        public List<LORLARIA.Entity.ObjectGroupAttributes> GetAttributesObjectGroupbyID(int ID)
        {
            try
            {
                List<LORLARIA.Entity.ObjectGroupAttributes> ObjectGroup = new List<ObjectGroupAttributes>();
                if (ID > 0)
                {
                    // Same copy pattern as the object-type reader, but ATT_TYPE is kept as well,
                    // because attributes carry a type.
                    foreach (LORLARIA.Entity.ObjectGroupAttributes obj in _IDLObjectGroup.GetAttributesObjectGroupbyID(ID))
                    {
                        LORLARIA.Entity.ObjectGroupAttributes objOBject = new LORLARIA.Entity.ObjectGroupAttributes();

                        objOBject.ID = obj.ID;
                        objOBject.Active = obj.Active;
                        objOBject.Description = obj.Description;
                        objOBject.ATT_TYPE = obj.ATT_TYPE;

                        ObjectGroup.Add(objOBject);
                    }
                    return ObjectGroup;
                }
                return ObjectGroup;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAttributesObjectGroupbyID");
            }
        }
        public bool SaveAttributesObjectGroupbyID(List<LORLARIA.Entity.ObjectGroupAttributes> objAttributeData, List<LORLARIA.Entity.ObjectGroupAttributes> objObjectTypeData, int ID)
        {
            try
            {
                // Both lists and the group ID go to the data layer unchanged; no validation or
                // mapping happens here, and the data layer's boolean is returned as is.
                return _IDLObjectGroup.SaveAttributesObjectGroupbyID(objAttributeData, objObjectTypeData, ID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveAttributesObjectGroupbyID");
            }
        }
    }
}
