/*
 * Reads and maintains dynamic attribute rows for the admin side through the pidevEntities context,
 * while inserts, updates and deletes go through the inherited repository methods. GetAttributeList
 * loads the active top-level attributes of a client, vertical and object type. AddSubLevels then
 * walks the children of each "L" row recursively and appends every row to the shared lstAttribute
 * field, so the result is a flattened depth-first tree. That field is reset at the start of
 * GetAttributeList and is filled only during that call. GetAllDynamicAttributePaging loads every
 * matching row, then translates, filters, sorts and pages it in memory. The other methods are
 * single lookups and existence checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PI.TranslationLayer;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Purpose : To get DynamicAttribute Table(Table For admin side control).
    /// </summary>    
    public class DLDynamicAttributesConfig : Repository<PI_DynamicAttributes>, IDLDynamicAttributeConfig
    {
        /// <summary>
        /// Method Name : DeleteDynamicAttribute() For Deleting.
        /// Purpose : DeleteDynamicAttribute From PI_DynamicAttribute Table.
        /// Parameters : ID.
        /// </summary>

        public bool DeleteDynamicAttribute(long ID)
        {
            try
            {
                using (pidevEntities Context = new pidevEntities())
                {
                    // FirstOrDefault yields null when no row has this ID, and that value is passed
                    // to Remove as it is.
                    var ObjDelete = Context.PI_DynamicAttributes.Where(a => a.ID == ID).Select(a => a).FirstOrDefault();
                    this.Remove(ObjDelete);
                    // The method returns true whenever Remove returns without throwing; any
                    // exception goes back to the caller, so false is never returned.
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }      
        /// <summary>
        /// Method Name : GetAttributeList() to get attribute feed in the checklist. 
        /// Purpose : GetFlexKeys into PI_DynamicAttributes Table.
        /// Parameters : ClientId, LanguageId.
        /// </summary>
        private List<DynamicAttributeConfig> lstAttribute = new List<DynamicAttributeConfig>();      
        /// <summary>
        /// Returns the active attributes of the client, vertical and object type, with each "L" row
        /// followed directly by its descendants and every row's DisplayText filled in the requested
        /// language.
        /// </summary>
        public List<DynamicAttributeConfig> GetAttributeList(int clientId, long verticalId, int languageId, int ObjectTypeID)
        {
            var result = new DynamicAttributeConfig();
            // The shared field is reset first because AddSubLevels only appends to it; without
            // this, a second call on the same instance would also return the rows of the previous
            // call.
            lstAttribute = new List<DynamicAttributeConfig>();
            List<DynamicAttributeConfig> data = new List<DynamicAttributeConfig>();
            // Only rows with no parent (ID_DYNAMICATTRIBUTES null) form the starting level, sorted
            // by Orders; ColumnName joins ID and description, so ID 12 with "Color" gives
            // "12_Color".
            using (pidevEntities context = new pidevEntities())
            {
                //get dada
                data = context.PI_DynamicAttributes.Where(a => a.ID_CLIENTBASIC == clientId && a.ID_VERTICALS == verticalId && a.NaturezaId_CH_tblMastNatureza == ObjectTypeID && a.IsActive == true && a.ID_DYNAMICATTRIBUTES == null)
                    .Select(a => new DynamicAttributeConfig
                    {
                        ID = a.ID,
                        ColumnName = a.ID + "_" + a.Description,
                        Description = a.Description,
                        TranslationKey = a.TranslationKey,
                        DataType = a.DataType.Trim(),
                        IsMandatory = a.IsMandatory,
                        ID_DYNAMICATTRIBUTES = a.ID_DYNAMICATTRIBUTES,
                        ID_INTERNALTABLE = a.ID_INTERNALTABLE,
                        Type = a.Type,
                        Orders = a.Orders,
                        MaxLength = a.MaxLength,
                        IsUnique = a.IsUnique,
                        DDL_Operation = a.DDL_Operation
                    }).OrderBy(a => a.Orders).AsQueryable().ToList();
                //get data with nestedlevel
                AddSubLevels(clientId, verticalId, ObjectTypeID, data);
            }
            // Translation runs after the context is disposed and covers the whole flattened list,
            // so child rows get display text too; the translation key is passed both as the key
            // and as the last argument.
            foreach (DynamicAttributeConfig lo in lstAttribute)
            {
                lo.DisplayText = PI.TranslationLayer.Translation.GetString(clientId, verticalId, languageId, lo.TranslationKey, lo.TranslationKey);
            }
            return lstAttribute;
        }
        /// <summary>
        /// Method Name : AddSubLevels() To Attach Childnodes.
        /// Purpose : AttachChildNodes to ParentNodes.
        /// Parameters : clientId, verticalId, ObjectTypeID, lstAttrib.
        /// </summary>
        private void AddSubLevels(int clientId, long verticalId, int ObjectTypeID, List<DynamicAttributeConfig> lstAttrib)
        {
            // This context serves the child queries of this level only; each recursive call
            // creates its own.
            pidevEntities Context = new pidevEntities();
            // Example: top-level A (Orders 1, Type "L") with children A1 and A2, then B (Orders
            // 2), yields A, A1, A2, B, because each child list is fully walked before the loop
            // moves on.
            foreach (DynamicAttributeConfig lo in lstAttrib)
            {
                // Only rows of type "L" are searched for children; the parent is added before the
                // query, so it precedes its own children in the output.
                if (lo.Type == "L")
                {
                    lstAttribute.Add(lo);//add to the list

                    // Children are matched by a parent link equal to lo.ID, under the same client,
                    // vertical, object type and active filters; an inactive child is skipped along
                    // with its whole subtree, since its children are never queried.
                    var data = Context.PI_DynamicAttributes.Where(a => a.ID_CLIENTBASIC == clientId && a.ID_VERTICALS == verticalId && a.NaturezaId_CH_tblMastNatureza == ObjectTypeID && a.IsActive == true && a.ID_DYNAMICATTRIBUTES == lo.ID)
                        .Select(a => new DynamicAttributeConfig
                        {
                            ID = a.ID,
                            ColumnName = a.ID + "_" + a.Description,
                            Description = a.Description,
                            TranslationKey = a.TranslationKey,
                            DataType = a.DataType.Trim(),
                            IsMandatory = a.IsMandatory,
                            ID_DYNAMICATTRIBUTES = a.ID_DYNAMICATTRIBUTES,
                            ID_INTERNALTABLE = a.ID_INTERNALTABLE,
                            Type = a.Type,
                            Orders = a.Orders,
                            MaxLength = a.MaxLength,
                            IsUnique = a.IsUnique,
                            DDL_Operation = a.DDL_Operation
                        }).OrderBy(a => a.Orders).AsQueryable().ToList();
                    //go to nested child
                    AddSubLevels(clientId, verticalId, ObjectTypeID, data);
                }
                else
                {
                    lstAttribute.Add(lo);//add to the list
                }
            }
        }
        /// <summary>
        /// Returns one page of all attributes of the object type, active or inactive. The whole set
        /// is filtered, sorted and paged in memory. RecordCount is the number of rows after search
        /// filtering and before paging: with 45 matches, start 40 and page size 10, it returns 5
        /// rows and RecordCount is 45.
        /// </summary>
        public List<DynamicAttributeConfig> GetAllDynamicAttributePaging(int ClientID, int VerticalID, int LanguageId, int ObjectTypeID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            List<DynamicAttributeConfig> lstResult = new List<DynamicAttributeConfig>();
            using (pidevEntities context = new pidevEntities())
            {
                // Active and inactive attributes of the object type; a panel's children carry the
                // panel's description as PanelName.
                lstResult = (from a in context.PI_DynamicAttributes
                             where a.ID_CLIENTBASIC == ClientID && a.ID_VERTICALS == VerticalID && a.NaturezaId_CH_tblMastNatureza == ObjectTypeID
                             join p in context.PI_DynamicAttributes on a.ID_DYNAMICATTRIBUTES equals p.ID into panels
                             from p in panels.DefaultIfEmpty()
                             orderby a.Orders
                             select new DynamicAttributeConfig
                             {
                                 ID = a.ID,
                                 ID_CLIENTBASIC = a.ID_CLIENTBASIC,
                                 ID_VERTICALS = a.ID_VERTICALS,
                                 NaturezaId_CH_tblMastNatureza = a.NaturezaId_CH_tblMastNatureza,
                                 ColumnName = a.ID + "_" + a.Description,
                                 Description = a.Description,
                                 TranslationKey = a.TranslationKey,
                                 DataType = a.DataType.Trim(),
                                 IsMandatory = a.IsMandatory,
                                 IsActive = a.IsActive,
                                 ID_DYNAMICATTRIBUTES = a.ID_DYNAMICATTRIBUTES,
                                 ID_INTERNALTABLE = a.ID_INTERNALTABLE,
                                 PanelName = p.Description,
                                 Type = a.Type,
                                 Orders = a.Orders,
                                 MaxLength = a.MaxLength,
                                 IsUnique = a.IsUnique,
                                 DDL_Operation = a.DDL_Operation
                             }).ToList();
            }
            // Display text must be filled before the search step because the search also matches
            // DisplayText.
            foreach (DynamicAttributeConfig lo in lstResult)
            {
                lo.DisplayText = PI.TranslationLayer.Translation.GetString(ClientID, VerticalID, LanguageId, lo.TranslationKey, lo.TranslationKey);
            }
            // To filter data based on search text.
            if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
            {
                // A search of only whitespace skips filtering. Both the search text and each field
                // are lower-cased, so matching ignores case. A null field simply doesn't match.
                string strSearch = Search.Trim().ToLower();
                lstResult = lstResult.Where(a => (a.Description != null && a.Description.ToLower().Contains(strSearch)) ||
                                                 (a.DisplayText != null && a.DisplayText.ToLower().Contains(strSearch)) ||
                                                 (a.DataType != null && a.DataType.ToLower().Contains(strSearch)) ||
                                                 (a.PanelName != null && a.PanelName.ToLower().Contains(strSearch))).ToList();
            }
            //sorting by the selected column
            switch (jtSorting)
            {
                // jtSorting must equal one of these strings exactly; any other value, including
                // null, falls to the default order by Orders. The LINQ sorts are stable, so rows
                // with equal keys keep their Orders sequence.
                case "Description ASC":
                    lstResult = lstResult.OrderBy(a => a.Description).ToList();
                    break;
                case "Description DESC":
                    lstResult = lstResult.OrderByDescending(a => a.Description).ToList();
                    break;
                case "DisplayText ASC":
                    lstResult = lstResult.OrderBy(a => a.DisplayText).ToList();
                    break;
                case "DisplayText DESC":
                    lstResult = lstResult.OrderByDescending(a => a.DisplayText).ToList();
                    break;
                case "DataType ASC":
                    lstResult = lstResult.OrderBy(a => a.DataType).ToList();
                    break;
                case "DataType DESC":
                    lstResult = lstResult.OrderByDescending(a => a.DataType).ToList();
                    break;
                case "PanelName ASC":
                    lstResult = lstResult.OrderBy(a => a.PanelName).ToList();
                    break;
                case "PanelName DESC":
                    lstResult = lstResult.OrderByDescending(a => a.PanelName).ToList();
                    break;
                default:
                    lstResult = lstResult.OrderBy(a => a.Orders).ToList();
                    break;
            }
            // To get total count.
            RecordCount = lstResult.Count();
            // To get data as per pagination.
            return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
        }
        /// <summary>
        /// Method Name : GetDynamicAttribute() To Get DynamicAttribute.
        /// Purpose : To Get DynamicAttribute
        /// Parameter : long
        /// </summary>
        public PI_DynamicAttributes GetDynamicAttribute(long ID)
        {
            using (pidevEntities Context = new pidevEntities())
            {
                // Returns null when no row has this ID.
                return Context.PI_DynamicAttributes.Where(a => a.ID == ID).FirstOrDefault();
            }
        }       

        /// <summary>
        /// Method Name : InsertData() To Insert DynamicAttribute.
        /// Purpose : To Insert DynamicAttribute
        /// Parameter : objDynamicAttribute
        /// </summary>
        public long InsertData(PI_DynamicAttributes objDynamicAttribute)
        {
            // The returned ID is whatever value the entity holds after Add returns.
            Add(objDynamicAttribute);
            return objDynamicAttribute.ID;
        }
        /// <summary>
        /// Method Name : UpdateData() To Update DynamicAttribute.
        /// Purpose : To Update DynamicAttribute
        /// Parameter : objDynamicAttribute
        /// </summary>
        public long UpdateData(PI_DynamicAttributes objDynamicAttribute)
        {
            // The returned ID is the one the caller put in the entity.
            Update(objDynamicAttribute);
            return objDynamicAttribute.ID;
        }
        /// <summary>
        /// Method Name : GetChildControls() To Get ChildControls For Full Processing.
        /// Purpose : To Get DynamicAttribute
        /// Parameter : long
        /// </summary>
        public List<PI_DynamicAttributes> GetChildControls(long ID)
        {
            using (pidevEntities Context = new pidevEntities())
            {
                // Returns only direct children, active or not, with no client, vertical or object
                // type filter.
                return Context.PI_DynamicAttributes.Where(a => a.ID_DYNAMICATTRIBUTES == ID).ToList();
            }
        }
        /// <summary>
        /// Method Name : CheckDuplicateAttribute() To check duplicate attributes
        /// Purpose : To check duplicate attributes
        /// Parameter : Id,ObjectTypeId,attribute
        /// </summary>
        public bool CheckDuplicateAttribute(long Id, int ObjectTypeId, string Attribute)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                //check if the attribute description has already been added for the object type
                bool isDuplicated = false;
                // A positive Id means an existing row is being edited, so that row is excluded and
                // keeping its own description isn't flagged; zero or a negative Id means a new
                // row, so any match counts.
                if (Id > 0)
                {
                    // The check is whether the given text equals a stored description.
                    // It is scoped by object type only, not by client or vertical.
                    isDuplicated = objEntity.PI_DynamicAttributes.Any(a => a.NaturezaId_CH_tblMastNatureza == ObjectTypeId && a.Description == Attribute && a.ID != Id);
                }
                else
                {
                    isDuplicated = objEntity.PI_DynamicAttributes.Any(a => a.NaturezaId_CH_tblMastNatureza == ObjectTypeId && a.Description == Attribute);
                }
                return isDuplicated;
            }
        }
        /// <summary>
        /// Method Name : CheckDependencyAttribute() To check dependent attributes
        /// Purpose : To check dependent attributes
        /// Parameter : PanelId
        /// </summary>
        public bool CheckDependencyAttribute(long PanelId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // True when at least one row, active or not, names PanelId as its parent.
                return (objEntity.PI_DynamicAttributes.Where(a => a.ID_DYNAMICATTRIBUTES == PanelId).Count()) > 0;
            }
        }
    }
}
