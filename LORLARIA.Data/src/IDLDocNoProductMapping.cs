namespace LORLARIA.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Contains functions which deal with saving,deleting,updating DocNo Product Mapping
    /// </summary>
    public interface IDLDocNoProductMapping : IRepository<DOCNO_PRODUCTMAPPING>
    {
        /// <summary>
        /// Deleting mappings for a document number also takes the acting user.
        /// </summary>
        bool DeleteDocNoProductMappingByDocNoId(long id, int UserID);
        /// <summary>
        /// Inserts the given list under document-number id.
        /// </summary>
        bool InsertDocNoProductMapping(long id, List<DOCNO_PRODUCTMAPPING> lstDocProduct);
        List<int> GetAllDocNoProductMappingByDocNoId(long docNoId);
    }
}
