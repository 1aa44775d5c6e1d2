/*
 * Thin wrapper over an IDLDocNoProductMapping data object created in the constructor; each method
 * forwards its arguments and returns the data layer's result with no validation or exception
 * wrapping. BLDocumentNoManager uses it to read a document number setting's product IDs and to
 * replace them on save.
 */
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLDocNumberProductMapping
    {
        private readonly IDLDocNoProductMapping _IDLDocNoProductMap;

        public BLDocNumberProductMapping()
        {
            _IDLDocNoProductMap = new DLDocNumberProductMapping();
        }
        public List<int> GetAllDocNoProductMappingByDocNoId(long docId)
        {
            return _IDLDocNoProductMap.GetAllDocNoProductMappingByDocNoId(docId);
        }

        public bool InsertDocNoProductMappingBasedOnClient(long id, List<DOCNO_PRODUCTMAPPING> lstDocProduct)
        {
            return _IDLDocNoProductMap.InsertDocNoProductMapping(id, lstDocProduct);
        }

        public bool DeleteDocNoProductMappingByDocNoIdBasedOnClient(long id, int userID)
        {
            return _IDLDocNoProductMap.DeleteDocNoProductMappingByDocNoId(id, userID);
        }
    }
}
