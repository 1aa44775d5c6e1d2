/*
 * Declares the data-layer contract for PI_DynamicAttributes records scoped by client, vertical,
 * language and object type, with lookup, paging, insert, update, delete, child lookup and bool
 * checks.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLDynamicAttributeConfig : IRepository<PI_DynamicAttributes>
    {
        PI_DynamicAttributes GetDynamicAttribute(long ID);
        List<DynamicAttributeConfig> GetAllDynamicAttributePaging(int ClientID,int VerticalID,int LanguageId,int ObjectTypeID ,string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_DynamicAttributes objDynamicAttribute);
        long UpdateData(PI_DynamicAttributes objDynamicAttribute);
        /// <summary>
        /// Returns bool, unlike the void deletes in other interfaces here.
        /// </summary>
        bool DeleteDynamicAttribute(long ID);
        List<DynamicAttributeConfig> GetAttributeList(int clientId,long verticalId,int languageId,int ObjectTypeID);
        /// <summary>
        /// Returns the PI_DynamicAttributes records found for the given parent ID.
        /// </summary>
        List<PI_DynamicAttributes> GetChildControls(long ID);
        bool CheckDuplicateAttribute(long Id, int ObjectTypeId, string Attribute);
        /// <summary>
        /// Takes a PanelId and returns bool.
        /// </summary>
        bool CheckDependencyAttribute(long PanelId);
    }
}
