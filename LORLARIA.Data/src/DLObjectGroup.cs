/*
 * Reads and writes object groups and their mapping tables, opening a fresh pidevEntities context
 * in each method, while inserts and updates go through the inherited Repository Add and Update.
 * The two lookup methods left-join a full candidate list (object-family attributes, or a client's
 * CH_tblMastNatureza rows) against the group's saved mappings, so each candidate carries an Active
 * flag. SaveAttributesObjectGroupbyID replaces those mappings by deleting the group's rows and
 * then adding new ones. The paging method loads every group into memory, then filters, sorts,
 * counts and slices. The duplicate and dependency checks query CH_tblMastNatureza,
 * CH_tblProjectObjects and PI_Establishment, not the group table.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace LORLARIA.Data
{
    public class DLObjectGroup : Repository<PI_ObjectsGroup>, IDLObjectGroup
    {
        /// <summary>
        /// Get ObjectGroup Data by ID
        /// </summary>
        /// <param name="ID">object group id</param>
        /// <returns>object group</returns>
        public PI_ObjectsGroup GetObjectGroupbyID(long ID)
        {
            using (var context = new pidevEntities())
            {
                // FirstOrDefault yields null when no group has this ID.
                return context.PI_ObjectsGroup.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get all Attributes with Map data
        /// </summary>
        /// <param name="ID">object Group Id</param>
        /// <returns>attributes with map data</returns>
        public List<ObjectGroupAttributes> GetAttributesObjectGroupbyID(long ID)
        {
            using (var context = new pidevEntities())
            {
                // Candidates are all attributes whose family TYPE is "O". These queries are not
                // executed until the ToList below, so the three compose into one database query.
                var Attributes = (from A in context.ATTRIBUTES
                                  join AF in context.ATTRIBUTESFAMILies on A.ID_ATTRIBUTESFAMILY equals AF.ID
                                  where AF.TYPE == "O"
                                  select (A));

                // Only mappings of this group whose attribute has ATT_TYPE "C" count as selected;
                // a mapped attribute of another type still appears as a candidate with Active
                // false.
                var OGAAttributes = (from A in context.ATTRIBUTES
                                     join OGA in context.PI_ObjectGroupAttributes on A.ID equals OGA.ID_ATTRIBUTES
                                     where OGA.ID_PI_ObjectGroup == ID && A.ATT_TYPE == "C"
                                     select (OGA));

                // The group join with DefaultIfEmpty is a left join: each candidate appears once
                // per matching mapping row, or once with no mapping. Two mapping rows for the same
                // attribute would therefore give two entries.
                var Data = (from D1 in Attributes
                            join D2 in OGAAttributes on D1.ID equals D2.ID_ATTRIBUTES into OGAAtt
                            from lstOGAAtt in OGAAtt.DefaultIfEmpty()
                            select new ObjectGroupAttributes
                            {
                                ID = D1.ID,
                                Description = D1.TRANSLATIONS_KEY,
                                Active = lstOGAAtt.ID_ATTRIBUTES == null ? false : true,
                                ATT_TYPE = D1.ATT_TYPE
                            }).ToList();


                return Data;
            }
        }


        /// <summary>
        /// Get Object Type Based on ClientID and Object Id
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public List<ObjectGroupAttributes> GetObjectTypeObjectGroupbyID(int clientID, long ID)
        {
            using (var context = new pidevEntities())
            {
                // Candidates are restricted to the client, but the group's mappings on the next
                // query are filtered by group only.
                var Attributes = (from x in context.CH_tblMastNatureza
                                  where (x.ClientID == clientID )
                                  select x);

                var OGAAttributes = (from x in context.PI_ObjectGroupObjectTypes
                                     where x.ID_PI_ObjectGroup == ID
                                     select x);

                // Same left-join pattern as the attribute lookup. ATT_TYPE is left unset in these
                // results.
                var Data = (from D1 in Attributes
                            join D2 in OGAAttributes on D1.NaturezaId equals D2.ID_CH_tblMastNatureza into OGAAtt
                            from lstOGAAtt in OGAAtt.DefaultIfEmpty()
                            select new ObjectGroupAttributes
                            {
                                ID = D1.NaturezaId,
                                Description = D1.Description,
                                Active = lstOGAAtt.ID_CH_tblMastNatureza == null ? false : true
                            }).ToList();


                return Data;
            }
        }


        /// <summary>
        ///  Get Object Group Data
        /// </summary>
        /// <param name="ClientID">client id</param>
        /// <param name="Search">search name</param>
        /// <param name="jtStartIndex">starting index</param>
        /// <param name="jtPageSize">size of page</param>
        /// <param name="jtSorting">sorting options</param>
        /// <param name="RecordCount">count of records</param>
        /// <returns>List of object group</returns>
        public List<PI_ObjectsGroup> GetAllObjectGroupPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                List<PI_ObjectsGroup> lstObjGrparam = context.PI_ObjectsGroup.OrderBy(a => a.Description).ToList();

                //filtro
                if (Search.Trim() != string.Empty)
                {
                    // The match is case-insensitive, but Search is trimmed only for the emptiness
                    // test, so a search of "abc " still needs the trailing space to match.
                    lstObjGrparam = lstObjGrparam.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();

                }

                // Only the exact, case-sensitive strings "Description ASC" and "Description DESC"
                // are recognised. Any other value, null included, falls to the ascending default.
                switch (jtSorting)
                {
                    case "Description ASC":
                        {
                            lstObjGrparam = lstObjGrparam.OrderBy(a => a.Description).ToList();
                            break;
                        }
                    case "Description DESC":
                        {
                            lstObjGrparam = lstObjGrparam.OrderByDescending(a => a.Description).ToList();
                            break;
                        }
                    default:
                        {
                            lstObjGrparam = lstObjGrparam.OrderBy(a => a.Description).ToList();
                            break;
                        }
                }



                // RecordCount is taken after filtering and before paging. For example, 45 matches
                // with jtStartIndex 40 and jtPageSize 10 give RecordCount 45 and a page of 5 rows.
                RecordCount = lstObjGrparam.Count();
                return lstObjGrparam.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }

        }


        /// <summary>
        /// Returns false without touching the database when ID is 0 or less, and true otherwise. A
        /// null list leaves that mapping table untouched, while an empty list clears it for the
        /// group.
        /// </summary>
        public bool SaveAttributesObjectGroupbyID(List<ObjectGroupAttributes> objAttributeData, List<ObjectGroupAttributes> objObjectTypeData, int ID)

        {

            if (ID > 0)
            {
                using (var context = new pidevEntities())
                {
                    if (objAttributeData!=null) {
                        List<PI_ObjectGroupAttributes> lstOGAAttributesData = context.PI_ObjectGroupAttributes.Where(y => y.ID_PI_ObjectGroup == ID).ToList();

                        // The delete is committed by its own SaveChanges, so an exception while
                        // adding the new rows leaves the group with no attribute mappings.
                        context.PI_ObjectGroupAttributes.RemoveRange(lstOGAAttributesData);
                        context.SaveChanges();

                        foreach (var item in objAttributeData)
                        {
                            PI_ObjectGroupAttributes objOGAAtt = new PI_ObjectGroupAttributes();
                            // The entry's ID_ATTRIBUTES value is stored, not its ID.
                            objOGAAtt.ID_ATTRIBUTES = item.ID_ATTRIBUTES;
                            objOGAAtt.ID_PI_ObjectGroup = ID;
                            context.PI_ObjectGroupAttributes.Add(objOGAAtt);
                        }

                        // Besides the chosen attributes, each one's ID_ATTRIBUTES value is also
                        // added as a mapping, once per distinct value. A value that is already a
                        // chosen ID is skipped.
                        var idattribs = objAttributeData.Select(y => y.ID_ATTRIBUTES);
                        // idattribs is used twice: inside the database query as an IN list, and
                        // after AsEnumerable in memory. Example: chosen values 5 and 7 whose
                        // attribute rows have ID_ATTRIBUTES 3 and 5 add a mapping for 3 only.
                        foreach (var itemc in context.ATTRIBUTES.Where(x => idattribs.Contains(x.ID)).Select(y => y.ID_ATTRIBUTES).Distinct().AsEnumerable().Where(p => !idattribs.Any(c => c == p)))
                        {
                            PI_ObjectGroupAttributes objOGAAtt = new PI_ObjectGroupAttributes();
                            objOGAAtt.ID_ATTRIBUTES = itemc;
                            objOGAAtt.ID_PI_ObjectGroup = ID;
                            context.PI_ObjectGroupAttributes.Add(objOGAAtt);
                        }

                        // One save commits both the chosen and the derived mappings.
                        context.SaveChanges();
                    }

                    if (objObjectTypeData!=null) {
                        // Object types follow the same delete-then-add replacement, storing each
                        // entry's ID_CH_tblMastNatureza.
                        List<PI_ObjectGroupObjectTypes> lstOGAObjectData = context.PI_ObjectGroupObjectTypes.Where(y => y.ID_PI_ObjectGroup == ID).ToList();

                        context.PI_ObjectGroupObjectTypes.RemoveRange(lstOGAObjectData);
                        context.SaveChanges();

                        foreach (var item in objObjectTypeData)
                        {
                            PI_ObjectGroupObjectTypes objOGAObj = new PI_ObjectGroupObjectTypes();
                            objOGAObj.ID_CH_tblMastNatureza = item.ID_CH_tblMastNatureza;
                            objOGAObj.ID_PI_ObjectGroup = ID;
                            context.PI_ObjectGroupObjectTypes.Add(objOGAObj);
                        }
                        context.SaveChanges();
                    }
                    
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Insert new Data
        /// </summary>
        /// <param name="objectGroup">object group</param>
        /// <returns>returns object id</returns>
        public long InsertData(PI_ObjectsGroup objectGroup)
        {
            // The return value is whatever ID the entity holds after the inherited Add.
            Add(objectGroup);
            return objectGroup.ID;
        }

        /// <summary>
        /// update object group
        /// </summary>
        /// <param name="objectGroup">objct group</param>
        /// <returns>object group id</returns>
        public long UpdateData(PI_ObjectsGroup objectGroup)
        {
            Update(objectGroup);
            return objectGroup.ID;
        }

        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (var context = new pidevEntities())
            {
                // Counts the client's natureza rows with the same description, ignoring case and
                // excluding the row whose NaturezaId equals ID, so an edited row is not counted
                // against itself. Any result above zero means a duplicate.
                return context.CH_tblMastNatureza.Where(a => a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.NaturezaId != ID).Count();
            }
        }

        public int CheckDependencyRecords(int ID)
        {
            using (var context = new pidevEntities())
            {
                int cnt = 0;
                // Returns the first nonzero count rather than a total. With 2 project objects and
                // 3 establishments referencing the ID, the result is 2. Establishments are counted
                // only when no project object refers to it.
                cnt = context.CH_tblProjectObjects.Where(a => a.NaturezaId == ID).Count();
                if(cnt > 0)
                {
                    return cnt;
                }

                cnt = context.PI_Establishment.Where(a => a.NaturezaId_CH_tblMastNatureza == ID).Count();
                return cnt;

            }
        }
    }
}
